/*
 * Drives the player's cannon. It builds seven cannon variants under Player and shows the one
 * GameManager picked, fires normal bullets on a timer, and runs a charged super attack.
 * CreateBullet starts a 2 s charge. Update then sets isDestroyXuli and fires super bullets every
 * 0.1 s for about 2.8 s. The burst ends on that timer, or in LateUpdate once CurrentTotalDestroy
 * reaches zero, and either way CanFire is set back to true. Normal shots drain the GameUI cooldown
 * mask, which refills every frame, and Update also keeps the obstacle counter and boss banner in
 * step with LevelScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Spawn point and aim for both bullet kinds: bullets fly along its forward axis, and the
    /// chongji object appears 1 unit above it.
    /// </summary>
    public Transform ShootPosition;
    /// <summary>
    /// Spawn point and parent of the xuli object created when a charge starts.
    /// </summary>
    public Transform xuliPosition;
    public float ShootDelay;
    public GameObject BulletPrefab;
    public GameObject superBulletPrefab;
    public GameObject chongjiPrefab;
    /// <summary>
    /// Instance made by CreatechongjiObj; it is destroyed when the super burst ends, in Update or
    /// in LateUpdate.
    /// </summary>
    private GameObject chongjiObj;
    public GameObject xuli;
    public GameObject
        ObstacleToDestroy;
    public Text CurrentObstacleToDestroytext; // Needs to be assigned to a UI Text field

    /// <summary>
    /// Set in Awake, so the last PlayerController to wake is the one held here.
    /// </summary>
    public static PlayerController _instance;
    private Vector3 tankPos;
    private GameObject tank;
    private GameObject player;
    private GameObject canvas;
    private GameObject HuoPao;
    private GameObject HuoPao1;
    private GameObject HuoPao2;
    private GameObject HuoPao3;
    private GameObject HuoPao4;
    private GameObject HuoPao5;
    private GameObject HuoPao6;
    private GameObject HuoPao7;
    /// <summary>
    /// Seconds into the current charge; when it reaches xuliEndTime (2 s), Update ends the charge
    /// and the super burst begins.
    /// </summary>
    private float xuliTimer = 0f;
    private float xuliEndTime = 2f;
    /// <summary>
    /// Set by CreateBullet and cleared by Update when the charge ends; while it is true, Update
    /// runs the charge timer and the jolting.
    /// </summary>
    private bool xuliFlag = false;
    private GameObject createdXuli;
    /// <summary>
    /// During a charge douDongCamera is the active camera, and mainCamera is active again once the
    /// charge ends.
    /// </summary>
    private GameObject mainCamera;
    private GameObject douDongCamera;
    /// <summary>
    /// Never read; super shots are counted by time, not by this value.
    /// </summary>
    private float superBulletNum = 12;
    public GameObject choosePlayer;
    public GameObject jianshePrefab;
    public GameObject yanhuaEffect;
    public GameObject suoEffect;
    public GameObject daJiEffect;
    public GameObject xiaXueEffect;
    /// <summary>
    /// Created by createPlatformeff and destroyed by destrPlatformeff.
    /// </summary>
    private GameObject platformEffect;
    private GameObject bossWord;
    public Image TimeImage;
    /// <summary>
    /// Seconds between normal shots; Start sets 0.1 or 0.06 and show sets 0.06, so any Inspector
    /// value is replaced.
    /// </summary>
    public float fireRate;

    /// <summary>
    /// The Time.time after which the next normal shot may fire.
    /// </summary>
    private float nextFire = 0.0f;
    /// <summary>
    /// Speed of normal bullets; super bullets get twice this, so force 20 gives them 40 units per
    /// second.
    /// </summary>
    public float force;

    /// <summary>
    /// timefirfire grows by frame time while normal fire is blocked and stops growing once it
    /// reaches maxTime, which it can pass by at most one frame's time.
    /// </summary>
    public float maxTime;
    public float timefirfire;
    public Transform Player;
    public MovePlayer movePlayer;
    public bool IsMoving;
    public GameObject BossLevel;

    private void Awake()
    {
        _instance = this;
    }

    void getDelaTime()
    {
        // Stamps now as this run's start and stores the time since GameManager.LastEndTime; Start
        // uses that gap to pick the fire rate.
        GameManager.CurStartTime = System.DateTime.Now;
        GameManager.delaTime = GameManager.CurStartTime - GameManager.LastEndTime;
    }

    private void Start()
    {
        // GameObject.Find returns only active objects, so Boss, Main Camera, DouDongCamera, Cube
        // and Player must be active when Start runs; DouDongCamera and Cube are hidden right after
        // they are found.
        bossWord = GameObject.Find("Boss");
        bossWord.GetComponent<Text>().text = "大师\n级别";
        mainCamera = GameObject.Find("Main Camera");
        douDongCamera = GameObject.Find("DouDongCamera");
        douDongCamera.gameObject.SetActive(false);
        tank = GameObject.Find("Cube");
        tank.SetActive(false);
        player = GameObject.Find("Player");
        // Each cannon prefab is loaded from Resources and cloned under Player, and every clone is
        // named choosedPlayer. Only the cube1 clone stays active, so it is the default cannon.
        HuoPao1 = Resources.Load<GameObject>("cube1");
        HuoPao1 = Instantiate(HuoPao1, transform.position, Quaternion.Euler(new Vector3(90, 0, 180)));
        HuoPao1.transform.name = "choosedPlayer";
        HuoPao1.gameObject.transform.SetParent(player.transform);
        HuoPao2 = Resources.Load<GameObject>("cube2");
        // The cube2 clone sits 1.15 units above this object; the other clones start at its
        // position with their own rotations.
        HuoPao2 = Instantiate(HuoPao2,
            new Vector3(transform.position.x, transform.position.y + 1.15f, transform.position.z),
            Quaternion.Euler(new Vector3(270, 0, 0)));
        HuoPao2.transform.name = "choosedPlayer";
        HuoPao2.gameObject.transform.SetParent(player.transform);
        HuoPao2.SetActive(false);
        HuoPao3 = Resources.Load<GameObject>("cube3");
        HuoPao3 = Instantiate(HuoPao3, transform.position, Quaternion.Euler(new Vector3(155, 0, 170)));
        HuoPao3.transform.name = "choosedPlayer";
        HuoPao3.gameObject.transform.SetParent(player.transform);
        HuoPao3.SetActive(false);
        HuoPao5 = Resources.Load<GameObject>("cube5");
        HuoPao5 = Instantiate(HuoPao5, transform.position, Quaternion.Euler(new Vector3(270, 0, 0)));
        HuoPao5.transform.name = "choosedPlayer";
        HuoPao5.gameObject.transform.SetParent(player.transform);
        HuoPao5.SetActive(false);
        HuoPao4 = Resources.Load<GameObject>("cube4");
        HuoPao4 = Instantiate(HuoPao4, transform.position, Quaternion.Euler(new Vector3(270, 0, 0)));
        HuoPao4.transform.name = "choosedPlayer";
        HuoPao4.gameObject.transform.SetParent(player.transform);
        HuoPao4.SetActive(false);
        HuoPao6 = Resources.Load<GameObject>("cube6");
        HuoPao6 = Instantiate(HuoPao6, transform.position, Quaternion.Euler(new Vector3(270, 0, 0)));
        HuoPao6.transform.name = "choosedPlayer";
        HuoPao6.gameObject.transform.SetParent(player.transform);
        HuoPao6.SetActive(false);
        HuoPao7 = Resources.Load<GameObject>("cube7");
        HuoPao7 = Instantiate(HuoPao7, transform.position, Quaternion.Euler(new Vector3(270, 0, 0)));
        HuoPao7.transform.name = "choosedPlayer";
        HuoPao7.gameObject.transform.SetParent(player.transform);
        HuoPao7.SetActive(false);

        canvas = gameObject.transform.Find("Canvas").gameObject;
        if (canvas != null)
        {
            canvas.gameObject.SetActive(false);
        }

        Debug.Log("GameManager.isChoosed" + GameManager.isChoosed);
        if (GameManager.isChoosed)
        {
            // This runs before the Find at the end, so choosePlayer gets the cannon that
            // chooseplayerCube made active.
            chooseplayerCube();
        }

        getDelaTime();
        // A missing WinTime key reads as 0, so WinTime 0 or 1, or a gap of more than 180 s, gives
        // 0.1 s; otherwise the rate is 0.06 s. For example, WinTime 3 with a 120 s gap gives 0.06
        // s, up to about 16 shots a second.
        if (PlayerPrefs.GetInt("WinTime") <= 1)
        {
            fireRate = 0.1f;
        }
        else
        {
            Debug.Log("kkddddddddd" + GameManager.delaTime.TotalSeconds);
            Debug.Log(GameManager.delaTime.TotalSeconds);
            if (GameManager.delaTime.TotalSeconds > 180)
            {
                fireRate = 0.1f;
            }
            else
            {
                fireRate = 0.06f;
            }
        }

        // Hidden clones are skipped, so this resolves to the active cannon, which the tweens in
        // Update then move.
        choosePlayer = GameObject.Find("choosedPlayer");
    }

    /// <summary>
    /// Rebuilds all cannon variants the same way Start does, in place of the set built before, but
    /// always sets the 0.06 s fire rate.
    /// </summary>
    public void show()
    {
        mainCamera = GameObject.Find("Main Camera");
        // Start has hidden the shake camera and Cube, and Find skips hidden objects, so the ones
        // Start found are kept.
        douDongCamera = GameObject.Find("DouDongCamera") ?? douDongCamera;
        if (douDongCamera.gameObject != null)
        {
            douDongCamera.gameObject.SetActive(false);
        }

        tank = GameObject.Find("Cube") ?? tank;
        tank.SetActive(false);
        player = GameObject.Find("Player");
        // The set built before is hidden and destroyed, so only the new set stays under Player and
        // the Find at the end picks the new active cannon.
        foreach (GameObject old in new[] { HuoPao1, HuoPao2, HuoPao3, HuoPao4, HuoPao5, HuoPao6, HuoPao7 })
        {
            old.SetActive(false);
            Destroy(old);
        }

        HuoPao1 = Resources.Load<GameObject>("cube1");
        HuoPao1 = Instantiate(HuoPao1, transform.position, Quaternion.Euler(new Vector3(90, 0, 180)));
        HuoPao1.transform.name = "choosedPlayer";
        HuoPao1.gameObject.transform.SetParent(player.transform);
        HuoPao2 = Resources.Load<GameObject>("cube2");
        HuoPao2 = Instantiate(HuoPao2,
            new Vector3(transform.position.x, transform.position.y + 1.15f, transform.position.z),
            Quaternion.Euler(new Vector3(270, 0, 0)));
        HuoPao2.transform.name = "choosedPlayer";
        HuoPao2.gameObject.transform.SetParent(player.transform);
        HuoPao2.SetActive(false);
        HuoPao3 = Resources.Load<GameObject>("cube3");
        HuoPao3 = Instantiate(HuoPao3, transform.position, Quaternion.Euler(new Vector3(155, 0, 170)));
        HuoPao3.transform.name = "choosedPlayer";
        HuoPao3.gameObject.transform.SetParent(player.transform);
        HuoPao3.SetActive(false);
        HuoPao5 = Resources.Load<GameObject>("cube5");
        HuoPao5 = Instantiate(HuoPao5, transform.position, Quaternion.Euler(new Vector3(270, 0, 0)));
        HuoPao5.transform.name = "choosedPlayer";
        HuoPao5.gameObject.transform.SetParent(player.transform);
        HuoPao5.SetActive(false);
        HuoPao4 = Resources.Load<GameObject>("cube4");
        HuoPao4 = Instantiate(HuoPao4, transform.position, Quaternion.Euler(new Vector3(270, 0, 0)));
        HuoPao4.transform.name = "choosedPlayer";
        HuoPao4.gameObject.transform.SetParent(player.transform);
        HuoPao4.SetActive(false);
        HuoPao6 = Resources.Load<GameObject>("cube6");
        HuoPao6 = Instantiate(HuoPao6, transform.position, Quaternion.Euler(new Vector3(270, 0, 0)));
        HuoPao6.transform.name = "choosedPlayer";
        HuoPao6.gameObject.transform.SetParent(player.transform);
        HuoPao6.SetActive(false);
        HuoPao7 = Resources.Load<GameObject>("cube7");
        HuoPao7 = Instantiate(HuoPao7, transform.position, Quaternion.Euler(new Vector3(270, 0, 0)));
        HuoPao7.transform.name = "choosedPlayer";
        HuoPao7.gameObject.transform.SetParent(player.transform);
        HuoPao7.SetActive(false);
        canvas = gameObject.transform.Find("Canvas").gameObject;
        if (canvas != null)
        {
            canvas.gameObject.SetActive(false);
        }

        if (GameManager.isChoosed)
        {
            chooseplayerCube();
        }

        fireRate = 0.06f;
        choosePlayer = GameObject.Find("choosedPlayer");
    }


    void hidePlayer()
    {
        // Transform.Find searches only Player's direct children and, unlike GameObject.Find, also
        // matches inactive ones, so it returns the first child named choosedPlayer whether that
        // child is shown or not.
        GameObject chosenCannon = player.transform.Find("choosedPlayer").gameObject;
        if (chosenCannon)
        {
            chosenCannon.SetActive(false);
        }
    }

    public void ReActiveStart()
    {
        // Loads the level for the stored WinTime, so WinTime 3 loads Level3 under this path; the
        // scene must be in the build.
        SceneManager.LoadScene("Game/FallBall/Game/Scenes/Level" + PlayerPrefs.GetInt("WinTime"));
    }

    public void chooseplayerCube()
    {
        // itemClick is zero-based, so 0 maps to case 1, which changes nothing and leaves the cube1
        // clone active as Start left it. Values 1 to 6 show only the cube2 to cube7 clone and
        // store it in HuoPao, and any other value matches no case.
        switch (GameManager.itemClick + 1)
        {
            case 1:

                break;
            case 2:
                HuoPao1.SetActive(false);
                HuoPao3.SetActive(false);
                HuoPao4.SetActive(false);
                HuoPao5.SetActive(false);
                HuoPao6.SetActive(false);
                HuoPao7.SetActive(false);
                HuoPao2.SetActive(true);
                HuoPao = HuoPao2;


                break;
            case 3:
                HuoPao1.SetActive(false);
                HuoPao2.SetActive(false);
                HuoPao4.SetActive(false);
                HuoPao5.SetActive(false);
                HuoPao6.SetActive(false);
                HuoPao7.SetActive(false);
                HuoPao3.SetActive(true);
                HuoPao = HuoPao3;


                break;
            case 4:
                HuoPao1.SetActive(false);
                HuoPao2.SetActive(false);
                HuoPao3.SetActive(false);
                HuoPao4.SetActive(false);
                HuoPao5.SetActive(false);
                HuoPao6.SetActive(false);
                HuoPao7.SetActive(false);
                HuoPao4.SetActive(true);
                HuoPao = HuoPao4;

                break;
            case 5:
                HuoPao1.SetActive(false);
                HuoPao2.SetActive(false);
                HuoPao3.SetActive(false);
                HuoPao4.SetActive(false);
                HuoPao5.SetActive(true);
                HuoPao6.SetActive(false);
                HuoPao7.SetActive(false);
                HuoPao = HuoPao5;
                break;
            case 6:
                HuoPao1.SetActive(false);
                HuoPao2.SetActive(false);
                HuoPao3.SetActive(false);
                HuoPao4.SetActive(false);
                HuoPao5.SetActive(false);
                HuoPao7.SetActive(false);
                HuoPao6.SetActive(true);
                HuoPao = HuoPao6;
                break;
            case 7:
                HuoPao1.SetActive(false);
                HuoPao2.SetActive(false);
                HuoPao3.SetActive(false);
                HuoPao4.SetActive(false);
                HuoPao5.SetActive(false);
                HuoPao6.SetActive(false);
                HuoPao7.SetActive(true);
                HuoPao = HuoPao7;
                break;
        }
    }

    public void CreateBullet()
    {
        // Normal fire stays blocked for the whole charge and burst until the burst ends.
        GameManager._gameManager.CanFire = false;
        mainCamera.SetActive(false);
        douDongCamera.SetActive(true);

        // Uses the xuli prefab of the first PrefabManager found, not this class's own xuli field;
        // the clone becomes a child of xuliPosition and follows it.
        createdXuli = Instantiate(FindObjectOfType<PrefabManager>().xuli, xuliPosition.position,
            Quaternion.Euler(new Vector3(90, 0, 0)));
        createdXuli.transform.SetParent(xuliPosition);
        // Update now runs the charge and ends it after xuliEndTime.
        xuliFlag = true;
    }

    public void CreateBullet1()
    {
        GameObject bullet =
            Instantiate(superBulletPrefab, ShootPosition.position, ShootPosition.rotation);
        bullet.GetComponent<Rigidbody>().velocity = force * 2 * ShootPosition.forward;
        bullet.GetComponent<BulletScript>().isSuperBullet = true;
    }

    public void CreatechongjiObj()
    {
        // Built from the PrefabManager's chongjiPrefab; the platform effect follows 0.5 s later.
        chongjiObj = Instantiate(FindObjectOfType<PrefabManager>().chongjiPrefab,
            new Vector3(ShootPosition.position.x, ShootPosition.position.y + 1, ShootPosition.position.z),
            ShootPosition.rotation);
        StartCoroutine(createPlatformeff());
    }

    IEnumerator destrPlatformeff()
    {
        // Resets SuperCollisionType to 1 before removing the effect, so the next burst starts from
        // type 1 unless something sets it again.
        yield return new WaitForSeconds(0.5f);
        GameManager.SuperCollisionType = 1;
        Destroy(platformEffect);
    }

    IEnumerator createPlatformeff()
    {
        yield return new WaitForSeconds(0.5f);
        // Type 1 gives suoEffect and type 2 gives daJiEffect; any other value creates nothing, and
        // platformEffect keeps what it held before.
        if (GameManager.SuperCollisionType == 1)
        {
            platformEffect = Instantiate(FindObjectOfType<PrefabManager>().suoEffect);
        }

        if (GameManager.SuperCollisionType == 2)
        {
            platformEffect = Instantiate(FindObjectOfType<PrefabManager>().daJiEffect);
        }

        // The effect is placed under the current tower, LevelScript.Towers[i], at a fixed height
        // of 0.5.
        Vector3 pos = FindObjectOfType<LevelScript>().Towers[FindObjectOfType<LevelScript>().i].transform.position;
        platformEffect.transform.position = new Vector3(pos.x, 0.5f, pos.z);
    }

    private void createNomalBullet()
    {
        GameObject bullet = Instantiate(BulletPrefab, ShootPosition.position, ShootPosition.rotation);
        bullet.GetComponent<Rigidbody>().velocity = force * ShootPosition.forward;
    }

    private void LateUpdate()
    {
        // LateUpdate runs after every Update in the frame, so it sees the burst flag Update set.
        // It ends the burst early once CurrentTotalDestroy is zero or less, with the same cleanup
        // Update does, and it also stops the BulletFire sound.
        if (GameManager.isPlaySuperBulletEff)
        {
            if (GameManager._gameManager.CurrentTotalDestroy <= 0)
            {
                GameManager.isDestroyXuli = false;
                Debug.Log("LateUpdateLateUpdate");
                Destroy(chongjiObj);
                StartCoroutine(destrPlatformeff());
                GameManager.isPlaySuperBulletEff = false;
                GameManager._gameManager.CanFire = true;
                
                if (SoundManager._soundManager)
                {
                    SoundManager._soundManager.stop("BulletFire");
                }
            }
        }
    }

    /// <summary>
    /// Shared throttle: the charge jolt and the super shots each act at most once per 0.1 s.
    /// </summary>
    private float nextCamMove;



    // Update is called once per frame
    void Update()
    {
        if (xuliFlag)
        {
            // Every 0.1 s of a charge, the chosen cannon moves for 0.025 s to 0.1 behind
            // GameManager.playerPos.z, then for 0.025 s to 0.1 ahead of it.
            xuliTimer += Time.deltaTime;
            if (Time.time > nextCamMove)
            {
                nextCamMove = Time.time + 0.1f;
                LTSeq seq = LeanTween.sequence();
                seq.append(LeanTween.moveLocalZ(choosePlayer, GameManager.playerPos.z - 0.1f, 0.025f).setEaseLinear());
                seq.append(LeanTween.moveLocalZ(choosePlayer, GameManager.playerPos.z + 0.1f, 0.025f).setEaseLinear());
            }

            // The burst starts only if the xuli clone still exists. endCreateBullte is reset to 0
            // so the next block treats its first super shot as the start, and coolDownSpeed 1
            // leaves RotateScript's scaled Y turn at its plain Speed.
            if (xuliTimer >= xuliEndTime)
            {
                xuliTimer = 0;
                xuliFlag = false;
                if (createdXuli != null)
                {
                    Destroy(createdXuli);
                    GameManager.isDestroyXuli = true;
                    endCreateBullte = 0;
                    mainCamera.SetActive(true);
                    douDongCamera.SetActive(false);
                    GameManager.coolDownSpeed = 1f;
                }
            }
        }


        if (GameManager.isDestroyXuli)
        {
            // While this flag is true, LateUpdate treats a burst as running.
            GameManager.isPlaySuperBulletEff = true;

            if (Time.time > nextCamMove)
            {
                nextCamMove = Time.time + 0.1f;
                CreateBullet1();
                // An endCreateBullte near 0 marks the first shot, which sets the end 2.8 s ahead
                // and spawns chongji. For example, with shots 0.1 s apart from t = 10.0, the end
                // is 12.8, and the burst stops at the first tick after 12.8, after about 30 super
                // bullets.
                if (endCreateBullte <= 0.01f)
                {
                    endCreateBullte = Time.time + 2.8f;
                    CreatechongjiObj();
                }

                // This check comes after CreateBullet1, so the tick that ends the burst still
                // fires one bullet.
                if (Time.time > endCreateBullte)
                {
                    GameManager.isDestroyXuli = false;
                    Destroy(chongjiObj);
                    StartCoroutine(destrPlatformeff());
                    GameManager.isPlaySuperBulletEff = false;
                    GameManager._gameManager.CanFire = true;
                }
            }
        }

        // While the cooldown isn't full, the mask climbs 0.1 per frame up to 83; each normal shot
        // takes 4 off, and reaching -5 or less calls cdFull. At 60 fps with a 0.06 s rate, a shot
        // comes every 4 frames, a net -3.6 per shot, so 83 drains to -5 in about 25 shots.
        if (!GameManager.isCdFull)
        {
            GameUI._Instance.mask.y += 0.1f;
            if (GameUI._Instance.mask.y >= 83)
            {
                GameUI._Instance.mask.y = 83;
            }
        }

        // Normal fire needs cdNotfullbtn, a still player, a started game and CanFire, and CanFire
        // is false during the charge and burst.
        if (GameManager.cdNotfullbtn && !IsMoving && GameManager._gameManager.GameStarted &&
            GameManager._gameManager.CanFire)
        {
            if (GameManager.cdNotfullbtn)
            {
                if (Time.time > nextFire)
                {
                    if (!GameManager.isCdFull)
                    {
                        GameUI._Instance.mask.y -= 4;
                    }

                    if (GameUI._Instance.mask.y <= -5 && !GameManager.isCdFull)
                    {
                        GameUI._Instance.cdFull();
                    }

                    nextFire = Time.time + fireRate;
                    // Each shot stores the player's world position in GameManager.playerPos, which
                    // both tweens use as their base z.
                    GameManager.playerPos = player.transform.position;
                    LTSeq seq = LeanTween.sequence();
                    seq.append(LeanTween.moveLocalZ(choosePlayer, GameManager.playerPos.z - 0.1f, 0.03f)
                        .setEaseInSine());
                    seq.append(LeanTween.moveLocalZ(choosePlayer, GameManager.playerPos.z + 0.1f, 0.03f)
                        .setEaseInSine());
                    createNomalBullet();
                }
            }
        }
        else
        {
            if (timefirfire < maxTime)
            {
                timefirfire += Time.deltaTime;
            }
        }

        if (IsMoving)
        {
            // The obstacle panel is the parent of CurrentObstacleToDestroytext.
            CurrentObstacleToDestroytext.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            // The boss banner shows only on the last step, so with StepsInLevel 5 it shows when i
            // is 4.
            if (FindObjectOfType<LevelScript>().i == FindObjectOfType<LevelScript>().StepsInLevel - 1)
            {
                BossLevel.SetActive(true);
            }
            else
            {
                BossLevel.SetActive(false);
            }

            CurrentObstacleToDestroytext.transform.parent.gameObject.SetActive(true);
        }

        // Refreshed every frame, whether the panel is shown or not.
        CurrentObstacleToDestroytext.text = GameManager._gameManager.CurrentObstaclestoDestroy.ToString();
    }

    public Vector3 playerPos;
    /// <summary>
    /// Absolute end time of the running super burst; it is 0 until the first super shot sets it.
    /// </summary>
    private float endCreateBullte = 0;
}
