/*
 * Shows the selected song's title and high score on a tile. It also publishes the title to the
 * PianoManager singleton and loads that song's start speed and speed step from a fixed table into
 * PianoManager's SongList, copying the start speed to SpeedSong. SetSongInfo is the entry point:
 * it stores the title in PianoManager.Instance.Name before calling SetSongSpeed, which looks up
 * that stored name rather than its own argument. Separately, FixedUpdate pulses the Lingting
 * transform's scale between about 0.6 and 1.2 on every physics step.
 */
namespace Caltevia.TileMaster
{
    using System.Collections.Generic;
    using UnityEngine;

    public class InfoTile : MonoBehaviour
    {
        /// <summary>
        /// Both labels are written by SetSongInfo without a null check, so they must be assigned in
        /// the scene.
        /// </summary>
        public UILabel lbSongTitle;
        public UILabel lbHighScore;
        public Transform Lingting;

        /// <summary>
        /// Starts at the lower bound with IsShrinking false, so the first physics step grows the
        /// pulse.
        /// </summary>
        private float pulseScale = 0.6f;
        private bool IsShrinking = false;

        // song name -> { start speed, speed step }
        private static readonly Dictionary<string, float[]> SongSpeeds = new Dictionary<string, float[]>
        {
            { "Cat waltz", new[] { 1.55f, 0.02f } },
            { "小星星", new[] { 1.4f, 0.025f } },
            { "我们祝你圣诞快乐", new[] { 1.15f, 0.016f } },
            { "The beginning", new[] { 1.2f, 0.018f } },
            { "The spirit tree", new[] { 1.2f, 0.015f } },
            { "Canon in D", new[] { 1.3f, 0.016f } },
            { "The entertainer", new[] { 1.4f, 0.017f } },
            { "Katyusha", new[] { 1.2f, 0.013f } },
            { "流淌在你身体里的河", new[] { 1.3f, 0.016f } },
            { "雨的印记", new[] { 1.2f, 0.014f } },
            { "小步舞曲", new[] { 1.2f, 0.014f } },
            { "Howl's moving castle", new[] { 1.25f, 0.012f } },
            { "匈牙利奏鸣曲", new[] { 1.3f, 0.012f } },
            { "From the begining until now", new[] { 1.3f, 0.011f } },
            { "献给爱丽丝", new[] { 1.45f, 0.014f } },
            { "梦中的婚礼", new[] { 1.35f, 0.014f } },
            { "秋日的私语", new[] { 1.35f, 0.012f } },
            { "天空之城", new[] { 1.02f, 0.01f } },
            { "来自神秘园的歌", new[] { 1.22f, 0.012f } },
            { "Isn’t it beautiful (Suteki da ne)", new[] { 1.25f, 0.013f } },
            { "永远同在", new[] { 1.17f, 0.011f } },
            { "有海景的城镇", new[] { 1.03f, 0.01f } },
            { "生命的名字", new[] { 1.5f, 0.012f } },
            { "土耳其进行曲", new[] { 1.7f, 0.014f } },
            { "白色新娘", new[] { 1.55f, 0.014f } },
            { "生命之风", new[] { 1.25f, 0.012f } },
            { "人间迷走", new[] { 1.1f, 0.01f } },
            { "日晷之梦", new[] { 1.15f, 0.012f } },
            { "我只是…", new[] { 1.1f, 0.012f } },
            { "泪的托卡塔", new[] { 1.27f, 0.012f } },
            { "Mika's song", new[] { 1.0f, 0.01f } },
            { "C大调第16奏鸣曲第一乐章", new[] { 1.8f, 0.015f } },
            { "愛在咫尺", new[] { 1.65f, 0.012f } },
            { "I miss you", new[] { 1.2f, 0.01f } },
            { "生日快乐", new[] { 1.12f, 0.011f } },
            { "时势所逼的英雄", new[] { 1.17f, 0.01f } },
            { "Letter", new[] { 0.96f, 0.01f } },
            { "最终幻想10", new[] { 0.96f, 0.01f } },
            { "C号前奏曲", new[] { 1.6f, 0.012f } },
            { "今夜你是否感到爱", new[] { 1.4f, 0.011f } },
            { "Maybe", new[] { 1.25f, 0.014f } },
            { "超级马里奥主题曲", new[] { 1.55f, 0.011f } },
            { "G大调弦乐小夜曲", new[] { 1.2f, 0.01f } },
            { "狐狸雨", new[] { 1.52f, 0.011f } },
            { "练习曲OP.10 No.5黑色键", new[] { 1.43f, 0.01f } },
            { "Destiny", new[] { 1.22f, 0.01f } },
            { "Bluestone alley", new[] { 1.2f, 0.01f } },
            { "回到我身边", new[] { 1.6f, 0.01f } },
            { "如果", new[] { 1.2f, 0.01f } },
            { "Again", new[] { 1.95f, 0.012f } },
            { "月光奏鸣曲", new[] { 0.95f, 0.01f } },
            { "第五交响乐第一乐章", new[] { 1.55f, 0.012f } },
            { "秋天的故事", new[] { 1.45f, 0.013f } },
            { "创意曲第十三首", new[] { 1.8f, 0.014f } },
            { "悲怆第三章 编号13 - 第3乐章", new[] { 1.85f, 0.016f } },
            { "降E大调夜曲", new[] { 1.3f, 0.01f } },
            { "结婚进行曲", new[] { 1.25f, 0.013f } },
            { "My memories", new[] { 1.2f, 0.014f } },
            { "超能陆战队主题曲", new[] { 1.15f, 0.014f } },
            { "Cold winter", new[] { 1.3f, 0.016f } },
            { "Follow the wind", new[] { 1.3f, 0.016f } },
            { "In love", new[] { 1.3f, 0.016f } },
            { "Moon Viewing Recital", new[] { 1.35f, 0.013f } },
            { "Flower Of Sorrow", new[] { 1.3f, 0.013f } },
            { "友谊地久天长", new[] { 1.2f, 0.014f } },
            { "Canon in d easy", new[] { 0.93f, 0.018f } },
            { "The Beginning 2", new[] { 0.47f, 0.015f } },
        };

        /// <summary>
        /// Labels are written first, then Name is set, and only then is SetSongSpeed called,
        /// because its lookup depends on Name already holding this title.
        /// </summary>
        public void SetSongInfo(string title, int score)
        {
            lbHighScore.text = score.ToString();

            lbSongTitle.text = title;
            PianoManager.Instance.Name = title;

            Debug.Log("当前加载的歌曲是" + title);
            SetSongSpeed(title);
        }


        /// <summary>
        /// The title argument is not read; the key comes from PianoManager.Instance.Name. For "Cat
        /// waltz", SongList becomes [1.55, 0.02] and SpeedSong becomes 1.55.
        /// </summary>
        public void SetSongSpeed(string title)
        {
            // Clearing first keeps SongList to at most two entries, start speed then step, for
            // whichever song was looked up last.
            PianoManager.Instance.SongList.Clear();

            float[] speed;
            string name = PianoManager.Instance.Name;
            // The null check keeps TryGetValue from throwing on a null key, and keys must match
            // exactly, including case and punctuation.
            if (name != null && SongSpeeds.TryGetValue(name, out speed))
            {
                PianoManager.Instance.SongList.Add(speed[0]);
                PianoManager.Instance.SongList.Add(speed[1]);
            }

            // An unlisted name leaves the list empty and the speed as it was.
            if (PianoManager.Instance.SongList.Count > 0)
            {
                PianoManager.Instance.SpeedSong = PianoManager.Instance.SongList[0];
            }
        }

        /// <summary>
        /// Runs on the physics timestep, where Time.deltaTime reads the fixed step length.
        /// </summary>
        private void FixedUpdate()
        {
            // Bounds are checked before the step, so pulseScale can pass a bound by one step
            // before turning.
            if (pulseScale >= 1.2f)
            {
                IsShrinking = true;
            }
            else if (pulseScale <= 0.6f)
            {
                IsShrinking = false;
            }
            if (IsShrinking)
            {
                // Shrinking moves a fixed 0.02 per step, while growing moves by Time.deltaTime.
                // The two directions take equal time only when the fixed timestep is 0.02 s, about
                // 30 steps each across the 0.6 range.
                pulseScale -= 0.02f;
                Lingting.localScale = new Vector3(pulseScale, pulseScale, 1);
            }
            else
            {
                pulseScale += Time.deltaTime;
                Lingting.localScale = new Vector3(pulseScale, pulseScale,1);
            }

        }
    }
}
