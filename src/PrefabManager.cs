/*
 * Holds Inspector references to prefabs and effects. PlayerController reads xuli, chongjiPrefab,
 * suoEffect and daJiEffect from the first instance FindObjectOfType returns, so one must exist in
 * the scene.
 */
using UnityEngine;

public class PrefabManager : MonoBehaviour
{
    public GameObject suoEffect;
    public GameObject daJiEffect;
    public GameObject xiaXueEffect;
    public GameObject choosePlayer;
    public GameObject jianshePrefab;
    public GameObject yanhuaEffect;
    public Transform ShootPosition;
    public Transform xuliPosition;
    public float ShootDelay;
    public GameObject BulletPrefab;
    public GameObject superBulletPrefab;
    public GameObject chongjiPrefab;
    private GameObject chongjiObj;
    public GameObject xuli;
    public GameObject bingShuangEffect;

}
