using UnityEngine;

/// <summary>
/// The level's towers, one for each step; i is the current step.
/// </summary>
public class LevelScript : MonoBehaviour
{
    public GameObject[] Towers;
    public int i;
    public int StepsInLevel;
}
