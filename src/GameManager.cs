using System;
using UnityEngine;

/// <summary>
/// Holds the game's shared state: the chosen cannon, the fire and super-shot flags, the level's
/// counts and the multiplier of the towers' rotation.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager _gameManager;
    public static float coolDownSpeed = 1;
    public static DateTime CurStartTime;
    public static DateTime LastEndTime;
    public static TimeSpan delaTime;
    public static bool isChoosed;
    public static int itemClick;
    public static int SuperCollisionType = 1;
    public static bool isPlaySuperBulletEff;
    public static bool isDestroyXuli;
    public static bool isCdFull;

    /// <summary>
    /// Fire is held while this is true and the gauge is not overheated.
    /// </summary>
    public static bool cdNotfullbtn;
    public static Vector3 playerPos;

    public bool CanFire = true;
    public bool GameStarted;
    public int CurrentTotalDestroy;
    public int CurrentObstaclestoDestroy;
    public Shader TochangeShader;

    private void Awake()
    {
        _gameManager = this;
    }

    private void Start()
    {
        GameStarted = true;
    }
}
