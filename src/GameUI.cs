using UnityEngine;

/// <summary>
/// The heat gauge: PlayerController drains and refills mask.y; at -5 or below it overheats and
/// fire stops until PlayerController has not fired for maxTime.
/// </summary>
public class GameUI : MonoBehaviour
{
    public static GameUI _Instance;
    public Vector3 mask = new Vector3(0, 83, 0);

    private void Awake()
    {
        _Instance = this;
    }

    public void cdFull()
    {
        GameManager.isCdFull = true;
        GameManager.cdNotfullbtn = false;
        PlayerController._instance.timefirfire = 0;
    }

    private void Update()
    {
        if (GameManager.isCdFull && PlayerController._instance.timefirfire >= PlayerController._instance.maxTime)
        {
            GameManager.isCdFull = false;
        }
    }
}
