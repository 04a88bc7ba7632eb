/*
 * Checks the scene props that are not the cannon: tower rotation by type, the single SoundManager
 * and its named sounds, the broken piece that grows and fades out, and the screenshot key with its
 * numbered files. Each test rebuilds the scene with Level.Build and steps it with Host.Run, as the
 * cannon tests do.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PropTests
{
    [Fact]
    public void TowersTurnByTheirType()
    {
        Level.Build();
        var towers = Object.FindObjectOfType<LevelScript>().Towers.Select(t => t.GetComponent<RotateScript>()).ToArray();
        towers[1].Type = RoataionType.InverseAndStop;
        towers[2].Speed = new Vector3(0, 0, 0);
        // coolDownSpeed 2 is set before the first step. Tower 0 is then expected to turn 54
        // degrees over a 0.9 step, which is 60 per unit of step.
        GameManager.coolDownSpeed = 2;
        Host.Run(0);

        float before = towers[0].transform.rotation.eulerAngles.y;
        Host.Run(0.9f);
        Assert.Equal(before + 54, towers[0].transform.rotation.eulerAngles.y, 0.01f);
        Assert.Equal(0, towers[2].transform.rotation.eulerAngles.y);

        // randdomSpeed: its first speed is drawn at 1 s, and it turns by it alone.
        Host.Run(0.2f);
        before = towers[2].transform.rotation.eulerAngles.y;
        Host.Run(0.5f);
        Assert.InRange(towers[2].Speed.y, 20, 79);
        // The random tower turns by its drawn speed times the step. For example, a speed of 40
        // over 0.5 gives 20 degrees.
        Assert.Equal(before + towers[2].Speed.y * 0.5f, towers[2].transform.rotation.eulerAngles.y, 0.01f);

        // RotateAndStop and InverseAndStop stop, then turn again.
        foreach (var type in new[] { RoataionType.RotateAndStop, RoataionType.InverseAndStop })
        {
            Level.Build();
            var tower = Object.FindObjectOfType<LevelScript>().Towers[0].GetComponent<RotateScript>();
            tower.Type = type;
            Host.Run(0);
            bool stopped = false, turnedAgain = false;
            // Up to 360 zero steps are run to find a step with no turn followed by a step that
            // turns again. The loop exits as soon as that happens.
            for (int n = 0; n < 360 && !turnedAgain; n++)
            {
                var rotation = tower.transform.rotation;
                Host.Run(0);
                bool turned = !rotation.Equals(tower.transform.rotation);
                stopped |= !turned;
                turnedAgain = stopped && turned;
            }

            Assert.True(turnedAgain, type.ToString());
        }
    }

    [Fact]
    public void SoundManagerPlaysNamedSoundsAndKeepsTheFirst()
    {
        Level.Build();
        Host.Run(0);
        var sounds = SoundManager._soundManager;
        var explosion = sounds.sounds[1];
        Assert.Equal((explosion.clip, 0.5f, 1f), (explosion.source.clip, explosion.source.volume, explosion.source.pitch));
        Assert.Same(sounds.gameObject, explosion.source.gameObject);

        sounds.play("BulletFire");
        Assert.True(sounds.sounds[0].source.isPlaying);
        sounds.stop("BulletFire");
        Assert.False(sounds.sounds[0].source.isPlaying);

        var second = new GameObject("SoundManager2").AddComponent<SoundManager>();
        // The second manager gets an empty sound list before its first step. On that step it is
        // destroyed, and the first instance stays the one in _soundManager.
        second.sounds = new Sound[0];
        Host.Run(0);
        Assert.Same(sounds, SoundManager._soundManager);
        // == here is Unity's overloaded equality, which is true for a destroyed object, so this
        // checks that the second manager was destroyed.
        Assert.True(second == null);
    }

    [Fact]
    public void BrokenPieceGrowsFadesAndGoes()
    {
        Level.Build();
        Host.Run(0);
        var tower = GameObject.Find("Tower1");
        var piece = new GameObject("Piece");
        piece.transform.SetParent(tower.transform);
        piece.AddComponent<StopDestroy>();
        var shard = new GameObject("Shard").AddComponent<MeshRenderer>();
        shard.transform.SetParent(piece.transform);

        // On the first step the piece leaves the tower. Its child renderers switch to
        // GameManager's TochangeShader.
        Host.Run(0);
        Assert.Null(piece.transform.parent);
        Assert.Same(GameManager._gameManager.TochangeShader, shard.material.shader);
        // After 0.15 the piece has grown by about a tenth and is half faded, and by 0.35 in total
        // it is destroyed.
        Host.Run(0.15f);
        Assert.InRange(piece.transform.localScale.x, 1.05f, 1.15f);
        Assert.InRange(shard.material.color.a, 0.35f, 0.65f);
        Host.Run(0.2f);
        Assert.True(piece == null);
    }

    [Fact]
    public void ScreenshotKeySavesNumberedFiles()
    {
        // The working directory is pointed at a new temp folder, so the screenshots are written
        // there. The finally block restores it and deletes the folder even if an assert fails.
        string folder = Directory.CreateTempSubdirectory().FullName, start = Environment.CurrentDirectory;
        Environment.CurrentDirectory = folder;
        try
        {
            Level.Build();
            PlayerPrefs.SetInt("number", 0);
            Host.Run(0);
            // Each file name ends with the "number" pref, which starts at 0 and goes up by one per
            // shot. Two presses give files 0 and 1 and leave the pref at 2.
            string name = Application.productName + "_ScreenShot-1280X720-";
            Host.Press(KeyCode.G);
            Host.Run(0);
            Host.Press(KeyCode.G);
            Host.Run(0);
            Assert.True(File.Exists(name + "0.png") && File.Exists(name + "1.png"));
            Assert.Equal(2, PlayerPrefs.GetInt("number"));

            // After the key is rebound to P, G no longer saves a file, and P saves file 2.
            Object.FindObjectOfType<takeScreenShot>().key = KeyCode.P;
            Host.Press(KeyCode.G);
            Host.Run(0);
            Assert.False(File.Exists(name + "2.png"));
            Host.Press(KeyCode.P);
            Host.Run(0);
            Assert.True(File.Exists(name + "2.png"));
        }
        finally
        {
            Environment.CurrentDirectory = start;
            Directory.Delete(folder, true);
        }
    }
}
