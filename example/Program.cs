/*
 * Drives the game's scripts from a console. Main turns the first argument into the chosen cannon,
 * builds the scene with Scene.Build and plays one frame so every script has woken and started. It
 * then reads a command on each input line and passes it to Command. Command acts on the live
 * objects, mostly by setting GameManager's static fields or calling a script, and answers with
 * values read back from the scene. A parse failure prints the help; any other exception is printed
 * whole, and the loop goes on.
 */
using System;
using System.Linq;
using Caltevia.TileMaster;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the host's part: builds the level's scene, plays a frame so the scripts wake and start,
/// then feeds the commands read from standard input to the scripts and prints what they leave.
/// </summary>
public static class Program
{
    private const string Help = "commands: wait S | fire on|off | charge | choose N | move on|off | step I | key K"
        + " | song SCORE TITLE | last TITLE | reward ICON VALUE | play NAME | stop NAME | piece | retry | quit";

    public static void Main(string[] args)
    {
        GameManager.isChoosed = true;
        // Cannons are counted from 1 here and itemClick from 0, so "3" gives 2 and no argument
        // gives 0; a non-numeric argument throws before the loop's handlers and ends the run.
        GameManager.itemClick = (args.Length > 0 ? int.Parse(args[0]) : 1) - 1;
        Scene.Build();
        // Run plays at least one frame, so 0 plays exactly one: Awake, OnEnable and Start reach
        // every built script before the first command.
        Host.Run(0);
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            // The line is split into at most two parts, with empty ones dropped: "song 900 Slow
            // Rain" gives "song" and "900 Slow Rain", and a blank line gives none and prints the
            // help.
            var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                Console.WriteLine(words.Length == 0 ? Help : Command(words[0], words.Length > 1 ? words[1].Trim() : ""));
            }
            catch (FormatException)
            {
                // Bad numbers, a word other than on or off, a missing word and an unknown key all
                // end here.
                Console.WriteLine(Help);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }

    private static string Command(string name, string rest)
    {
        var player = PlayerController._instance;
        var level = Object.FindObjectOfType<LevelScript>();
        switch (name)
        {
            case "wait":
                // Seconds become rounded frames of 1/60 s: "wait 0.5" plays 30 frames, and "wait
                // 0" still plays one.
                Host.Run(float.Parse(rest));
                return State();
            case "fire":
                GameManager.cdNotfullbtn = On(rest);
                return "fire held: " + GameManager.cdNotfullbtn;
            case "charge":
                player.CreateBullet();
                return "charging";
            case "choose":
                GameManager.isChoosed = true;
                GameManager.itemClick = int.Parse(rest) - 1;
                player.show();
                Host.Run(0);
                // Lists the children named choosedPlayer in child order, as on when active and -
                // when not.
                var cannons = Enumerable.Range(0, player.transform.childCount).Select(player.transform.GetChild)
                    .Where(t => t.name == "choosedPlayer").ToList();
                return "cannons: " + string.Join(" ", cannons.Select(t => t.gameObject.activeSelf ? "on" : "-"));
            case "move":
                player.IsMoving = On(rest);
                return "moving: " + player.IsMoving;
            case "step":
                level.i = int.Parse(rest);
                return "step: " + level.i;
            case "key":
                // Case is ignored, so "p" gives KeyCode.P, and a number also parses as the key
                // with that value; anything else throws FormatException.
                Host.Press(Enum.TryParse<KeyCode>(rest, true, out var key) ? key : throw new FormatException());
                // Press arms the key for the next frame only, and Run(0) plays exactly that frame,
                // so GetKeyDown is true once; number reads 0 if it was never stored.
                Host.Run(0);
                return "screenshots: " + PlayerPrefs.GetInt("number");
            case "song":
                // Word 0 is the score and word 1 is everything after it, which SetSongInfo takes
                // in the other order: "song 900 Slow Rain" passes "Slow Rain" and 900.
                Object.FindObjectOfType<InfoTile>().SetSongInfo(Word(rest, 1), int.Parse(Word(rest, 0)));
                var piano = PianoManager.Instance;
                return $"title: {Label("SongTitle")}, score: {Label("HighScore")}, speed: {piano.SpeedSong}, speeds: {string.Join(" ", piano.SongList)}";
            case "last":
                Object.FindObjectOfType<LastPlayItem>().Model = new SongDataModel { name = rest };
                return "last played: " + Label("LastTitle");
            case "reward":
                Object.FindObjectOfType<RewardDetailView>().SetReward(Word(rest, 0), Word(rest, 1));
                return $"reward: {GameObject.Find("RewardIcon").GetComponent<UISprite>().spriteName} {Label("RewardValue")}";
            case "play":
            case "stop":
                if (name == "play") SoundManager._soundManager.play(rest);
                else SoundManager._soundManager.stop(rest);
                // For an unknown name, Array.Find gives null, so reading source throws and the
                // loop prints the exception.
                return rest + " playing: " + Array.Find(SoundManager._soundManager.sounds, s => s.name == rest).source.isPlaying;
            case "piece":
                // Builds a Piece with StopDestroy and two Shard children, each with a
                // MeshRenderer, under the current tower; an i outside Towers throws.
                var piece = new GameObject("Piece");
                piece.transform.SetParent(level.Towers[level.i].transform);
                piece.AddComponent<StopDestroy>();
                for (int n = 0; n < 2; n++) new GameObject("Shard").AddComponent<MeshRenderer>().transform.SetParent(piece.transform);
                return "piece under " + level.Towers[level.i].name;
            case "retry":
                player.ReActiveStart();
                return "scene: " + SceneManager.GetActiveScene().name;
        }

        return Help;
    }

    // The first word (index 0) or all after it (index 1); a missing one is a format error.
    private static string Word(string rest, int index)
    {
        var words = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        return words.Length > index ? words[index] : throw new FormatException();
    }

    /// <summary>
    /// Only the exact lower-case words are accepted; "On" or a blank throws FormatException.
    /// </summary>
    private static bool On(string word) => word == "on" ? true : word == "off" ? false : throw new FormatException();

    private static string Label(string name) => GameObject.Find(name).GetComponent<UILabel>().text;

    private static string State()
    {
        // Only Rigidbodies on active objects in the scene are counted, so prefabs loaded from
        // Resources are left out; those with a BulletScript count as super and the rest as plain
        // bullets.
        var bullets = Object.FindObjectsOfType<Rigidbody>();
        int super = bullets.Count(b => b.GetComponent<BulletScript>());
        var towers = Object.FindObjectOfType<LevelScript>().Towers.Select(t => t.transform.rotation.eulerAngles.y.ToString("F0"));
        var text = PlayerController._instance.CurrentObstacleToDestroytext;
        // camera reads main while an active object named Main Camera exists and shake otherwise;
        // obstacles gets (hidden) when the text's parent panel is inactive.
        return $"t={Time.time:F2} gauge={GameUI._Instance.mask.y:F1} overheated={GameManager.isCdFull}"
            + $" bullets={bullets.Length - super} super={super} camera={(GameObject.Find("Main Camera") ? "main" : "shake")}"
            + $" fireRate={PlayerController._instance.fireRate} towers={string.Join("/", towers)}"
            + $" lingting={Object.FindObjectOfType<InfoTile>().Lingting.localScale} pieces={Object.FindObjectsOfType<StopDestroy>().Length}"
            + $" obstacles={text.text}{(text.transform.parent.gameObject.activeSelf ? "" : " (hidden)")}"
            + $" boss={(PlayerController._instance.BossLevel.activeSelf ? "shown" : "hidden")}";
    }
}
