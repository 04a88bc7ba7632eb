using UnityEngine;

/// <summary>
/// Moves the player between steps; its code is not in this repository.
/// </summary>
public class MovePlayer : MonoBehaviour
{
}
