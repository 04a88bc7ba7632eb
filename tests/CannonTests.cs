/*
 * Checks the player's cannon through whole scenes: which cannon it builds and how fast it fires,
 * held fire against the cooldown gauge, the charged super shot, the obstacle and boss HUD, and the
 * retry scene. Each test starts from Level.Build, which empties the scene and resets the
 * GameManager statics, because those statics would otherwise carry over from the last test.
 * Host.Run is called with a time step, and the asserts read the state after each step.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Empties the scene, sets the game's statics as at launch and builds the example's scene.</summary>
public static class Level
{
    /// <summary>
    /// winTime is stored in the "WinTime" pref. Later asserts depend on it: the fire rate read
    /// after LastEndTime with 2, and the scene asked for on retry with 3.
    /// </summary>
    public static PlayerController Build(int winTime = 1)
    {
        Host.Clear();
        (GameManager.isChoosed, GameManager.itemClick, GameManager.coolDownSpeed) = (false, 0, 1);
        (GameManager.isCdFull, GameManager.cdNotfullbtn, GameManager.SuperCollisionType) = (false, false, 1);
        (GameManager.isDestroyXuli, GameManager.isPlaySuperBulletEff) = (false, false);
        PlayerPrefs.SetInt("WinTime", winTime);
        Scene.Build();
        // The player is looked up only after Scene.Build, so a scene without a PlayerController
        // gives null here.
        return Object.FindObjectOfType<PlayerController>();
    }

    // Player's cannons, in the order they are built, with whether each is active.
    public static bool[] Cannons(PlayerController player) => Enumerable.Range(0, player.transform.childCount)
        .Select(player.transform.GetChild).Where(t => t.name == "choosedPlayer").Select(t => t.gameObject.activeSelf).ToArray();

    /// <summary>
    /// A missing BulletScript converts to false through Unity's object-to-bool conversion, so
    /// Bullets(false) counts plain shots (rigidbodies with no BulletScript) and Bullets(true)
    /// counts super shots.
    /// </summary>
    public static int Bullets(bool super) => Object.FindObjectsOfType<Rigidbody>().Count(b => (bool)b.GetComponent<BulletScript>() == super);
}

public class CannonTests
{
    [Fact]
    public void StartBuildsTheChosenCannonAndPicksTheFireRate()
    {
        var player = Level.Build();
        (GameManager.isChoosed, GameManager.itemClick) = (true, 2);
        // The choice is set before the first step, so the player's start-up code reads itemClick
        // 2, and the third child cannon (index 2) is the one left active.
        Host.Run(0);
        Assert.Equal(new[] { false, false, true, false, false, false, false }, Level.Cannons(player));
        Assert.False(player.transform.Find("Canvas").gameObject.activeSelf);
        Assert.Null(GameObject.Find("DouDongCamera"));
        Assert.Null(GameObject.Find("Cube"));
        Assert.Equal("大师\n级别", GameObject.Find("Boss").GetComponent<Text>().text);
        Assert.Equal(0.1f, player.fireRate);

        // With WinTime 2, a last game that ended 10 seconds ago gives the faster rate of 0.06, and
        // one that ended 200 seconds ago keeps 0.1.
        foreach (var (secondsAgo, rate) in new[] { (10, 0.06f), (200, 0.1f) })
        {
            player = Level.Build(2);
            GameManager.LastEndTime = DateTime.Now.AddSeconds(-secondsAgo);
            Host.Run(0);
            Assert.Equal(rate, player.fireRate);
        }
    }

    [Fact]
    public void ShowBuildsTheCannonsAgain()
    {
        var player = Level.Build();
        Host.Run(0);
        (GameManager.isChoosed, GameManager.itemClick) = (true, 4);
        // show() is called after the first step has already built the cannons, so this checks that
        // it rebuilds them from the new choice, itemClick 4, which leaves index 3 active.
        player.show();
        Host.Run(0);
        Assert.Equal(new[] { false, false, false, true, false, false, false }, Level.Cannons(player));
        Assert.True(player.choosePlayer && player.choosePlayer.activeSelf);
        Assert.Equal(0.06f, player.fireRate);
    }

    [Fact]
    public void HeldFireShootsDrainsTheGaugeAndOverheats()
    {
        var player = Level.Build();
        Host.Run(0);
        var gauge = GameUI._Instance;
        GameManager.cdNotfullbtn = true;
        for (int n = 0; n < 30; n++)
        {
            float before = gauge.mask.y;
            int shots = Level.Bullets(false);
            Host.Run(0);
            // Each step refills the gauge by 0.1, capped at 83, and a step that fires also takes
            // 4. For example, 50 becomes 50.1, or 46.1 if a new bullet appeared.
            float refilled = Math.Min(before + 0.1f, 83);
            Assert.Equal(Level.Bullets(false) > shots ? refilled - 4 : refilled, gauge.mask.y, 3);
        }

        Assert.InRange(Level.Bullets(false), 4, 5);
        Assert.All(Object.FindObjectsOfType<Rigidbody>(), b => Assert.Equal(new Vector3(0, 0, 20), b.velocity));
        Assert.Equal(player.transform.position, GameManager.playerPos);
        // A step of 0.1 after firing is expected to leave the cannon's local z near -8, between
        // -8.11 and -7.89.
        Host.Run(0.1f);
        Assert.InRange(player.choosePlayer.transform.localPosition.z, -8.11f, -7.89f);

        // Forcing the gauge to -2 overheats it: the next step sets isCdFull and clears the
        // held-fire flag.
        gauge.mask.y = -2;
        Host.Run(0.15f);
        Assert.True(GameManager.isCdFull);
        Assert.False(GameManager.cdNotfullbtn);
        int count = Level.Bullets(false);
        Host.Run(0.5f);
        Assert.True(GameManager.isCdFull);
        // After 1.25 of steps in total, the overheat clears and the gauge has risen above -5.9, so
        // setting held fire again produces bullets.
        Host.Run(0.6f);
        Assert.False(GameManager.isCdFull);
        Assert.True(gauge.mask.y > -5.9f);
        GameManager.cdNotfullbtn = true;
        Host.Run(0.2f);
        Assert.True(Level.Bullets(false) > count);

        // A moving player blocks firing even when CanFire is true, and CanFire false blocks it for
        // a player that is not moving.
        foreach (var (moving, canFire) in new[] { (true, true), (false, false) })
        {
            (player.IsMoving, GameManager._gameManager.CanFire) = (moving, canFire);
            count = Level.Bullets(false);
            Host.Run(0.3f);
            Assert.Equal(count, Level.Bullets(false));
        }
    }

    [Fact]
    public void SuperShotChargesFiresAndEnds()
    {
        var player = Level.Build();
        Host.Run(0);
        GameManager.cdNotfullbtn = true;
        // CreateBullet starts the charge straight away: the main camera is swapped for the shake
        // camera and the charge effect is spawned, and no plain bullets are fired during it.
        player.CreateBullet();
        Assert.Null(GameObject.Find("Main Camera"));
        Assert.NotNull(GameObject.Find("DouDongCamera"));
        Assert.NotNull(GameObject.Find("Xuli(Clone)"));
        Host.Run(1.9f);
        Assert.Equal(0, Level.Bullets(false));

        // By 2.2 of steps in total, the charge has ended and the main camera is back. One to three
        // super bullets leave at z speed 40, twice the plain 20.
        Host.Run(0.3f);
        Assert.Null(GameObject.Find("Xuli(Clone)"));
        Assert.NotNull(GameObject.Find("Main Camera"));
        Assert.Null(GameObject.Find("DouDongCamera"));
        Assert.NotNull(GameObject.Find("Chongji(Clone)"));
        var supers = Object.FindObjectsOfType<BulletScript>();
        Assert.InRange(supers.Length, 1, 3);
        Assert.All(supers, b => Assert.True(b.isSuperBullet));
        Assert.Equal(new Vector3(0, 0, 40), supers[0].GetComponent<Rigidbody>().velocity);
        Host.Run(0.5f);
        Assert.Equal(new Vector3(0, 0.5f, 10), GameObject.Find("Suo(Clone)").transform.position);
        Assert.InRange(Level.Bullets(true), 6, 8);

        // After another 2.4 the super shot is over: CanFire is back, the effect is gone, and no
        // more super bullets appear.
        Host.Run(2.4f);
        Assert.True(GameManager._gameManager.CanFire);
        Assert.Null(GameObject.Find("Chongji(Clone)"));
        int count = Level.Bullets(true);
        Host.Run(0.5f);
        Assert.Equal(count, Level.Bullets(true));

        // SuperCollisionType 2 makes the super shot spawn DaJi instead of the type 1 result.
        GameManager.SuperCollisionType = 2;
        player.CreateBullet();
        Host.Run(2.7f);
        Assert.NotNull(GameObject.Find("DaJi(Clone)"));
        SoundManager._soundManager.play("BulletFire");
        // With the destroy count at 0 and the fire sound playing, one step ends the super shot
        // early. It restores CanFire, clears the effect flag and stops the sound.
        GameManager._gameManager.CurrentTotalDestroy = 0;
        Host.Run(0);
        Assert.True(GameManager._gameManager.CanFire);
        Assert.False(GameManager.isPlaySuperBulletEff);
        Assert.False(SoundManager._soundManager.sounds[0].source.isPlaying);
        Assert.Null(GameObject.Find("Chongji(Clone)"));
    }

    [Fact]
    public void HudShowsObstaclesAndTheBossOnTheLastStep()
    {
        var player = Level.Build();
        Host.Run(0);
        var text = player.CurrentObstacleToDestroytext;
        GameManager._gameManager.CurrentObstaclestoDestroy = 4;
        Host.Run(0);
        Assert.Equal("4", text.text);
        Assert.True(text.transform.parent.gameObject.activeSelf);
        Assert.False(player.BossLevel.activeSelf);

        // Setting LevelScript.i to 2 is the last step in the level built here, so the boss panel
        // shows.
        Object.FindObjectOfType<LevelScript>().i = 2;
        Host.Run(0);
        Assert.True(player.BossLevel.activeSelf);
        player.IsMoving = true;
        Host.Run(0);
        Assert.False(text.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void RetryAsksForTheLevelOfTheWinTime()
    {
        // ReActiveStart is expected to load the level scene whose number is the stored WinTime.
        Level.Build(3).ReActiveStart();
        Assert.Equal("Game/FallBall/Game/Scenes/Level3", SceneManager.GetActiveScene().name);
    }
}
