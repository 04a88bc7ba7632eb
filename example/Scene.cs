/*
 * Creates the level's objects one by one with new GameObject and AddComponent and fills their
 * fields at once. Host sends Awake and Start only when the next frame is played, so every value
 * set here is in place before any script runs. This is why Program calls Build before its first
 * Host.Run. Program finds many of these objects and labels by name, so renaming one breaks its
 * commands. Private fields are filled by reflection through Set.
 */
using System.Reflection;
using Caltevia.TileMaster;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the level's scene, which is not written: builds in code what it would hold, with
/// the inspector's values set before the first frame. Prefabs are blank, from Resources.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // These bare objects only need to exist under these names; Program's state reports shake
        // when no active Main Camera is found.
        new GameObject("Main Camera");
        new GameObject("DouDongCamera");
        new GameObject("Cube");
        Add<Text>("Boss");

        var player = Add<PlayerController>("Player");
        player.transform.position = new Vector3(0, 1, -8);
        Child("Canvas", player);
        player.ShootPosition = Child("ShootPosition", player).transform;
        // Child keeps the world position, so the new object first sits at local (0, -1, 8) under
        // the player at (0, 1, -8); this line moves it to world (0, 1.5, -7).
        player.ShootPosition.localPosition = new Vector3(0, 0.5f, 1);
        player.xuliPosition = Child("xuliPosition", player).transform;
        // Resources.Load caches by path, so each load of Bullet returns the same blank object
        // outside the scene. Components added to it are copied into each Instantiate'd copy.
        player.BulletPrefab = Prefab("Bullet");
        player.BulletPrefab.AddComponent<Rigidbody>();
        player.superBulletPrefab = Prefab("SuperBullet");
        player.superBulletPrefab.AddComponent<Rigidbody>();
        player.superBulletPrefab.AddComponent<BulletScript>();
        player.force = 20;
        player.maxTime = 1;
        player.CurrentObstacleToDestroytext = Child("ObstaclesText", new GameObject("ObstaclesPanel")).AddComponent<Text>();
        player.BossLevel = new GameObject("BossLevel");

        var prefabs = Add<PrefabManager>("PrefabManager");
        prefabs.xuli = Prefab("Xuli");
        prefabs.chongjiPrefab = Prefab("Chongji");
        prefabs.suoEffect = Prefab("Suo");
        prefabs.daJiEffect = Prefab("DaJi");

        var level = Add<LevelScript>("Level");
        level.StepsInLevel = 3;
        level.Towers = new GameObject[3];
        // There is one tower for each of the three steps, each with its own rotation type and a
        // turn of 30 about y, placed at z 10, 20 and 30.
        var types = new[] { RoataionType.JustRotation, RoataionType.RotateAndStop, RoataionType.randdomSpeed };
        for (int n = 0; n < 3; n++)
        {
            var tower = Add<RotateScript>("Tower" + (n + 1));
            tower.Type = types[n];
            tower.Speed = new Vector3(0, 30, 0);
            tower.transform.position = new Vector3(0, 0, 10 * (n + 1));
            level.Towers[n] = tower.gameObject;
        }

        var game = Add<GameManager>("GameManager");
        game.TochangeShader = new Shader { name = "Transparent" };
        game.CurrentTotalDestroy = 10;
        game.CurrentObstaclestoDestroy = 10;
        game.gameObject.AddComponent<GameUI>();
        game.gameObject.AddComponent<takeScreenShot>();

        // Program's play and stop commands look these sounds up by name.
        Add<SoundManager>("SoundManager").sounds = new[]
        {
            new Sound { name = "BulletFire", clip = new AudioClip(), volume = 1, pitch = 1 },
            new Sound { name = "Explosion", clip = new AudioClip(), volume = 0.5f, pitch = 1 },
        };

        Add<PianoManager>("PianoManager");
        var tile = Add<InfoTile>("InfoTile");
        tile.lbSongTitle = Child("SongTitle", tile).AddComponent<UILabel>();
        tile.lbHighScore = Child("HighScore", tile).AddComponent<UILabel>();
        tile.Lingting = Child("Lingting", tile).transform;

        var last = Add<LastPlayItem>("LastPlayItem");
        // A misspelt field name gives null from GetField, and Set then throws a
        // NullReferenceException.
        Set(last, "lbSongTitle", Child("LastTitle", last).AddComponent<UILabel>());
        Set(last, "imgCDCover", Child("CDCover", last).AddComponent<UISprite>());
        var reward = Add<RewardDetailView>("RewardDetailView");
        Set(reward, "rewardIcon", Child("RewardIcon", reward).AddComponent<UISprite>());
        Set(reward, "lbRewardValue", Child("RewardValue", reward).AddComponent<UILabel>());
    }

    private static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    private static GameObject Prefab(string name) => Resources.Load<GameObject>(name);

    private static GameObject Child(string name, Object parent)
    {
        var child = new GameObject(name);
        // The parent may be a GameObject or any Component; any other Object fails the cast.
        child.transform.SetParent(parent is GameObject g ? g.transform : ((Component)parent).transform);
        return child;
    }

    // Private [SerializeField] fields, set as the engine's loader sets them.
    private static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
