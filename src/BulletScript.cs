/*
 * A bare component whose presence marks a super bullet in Program's counts.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    public bool isSuperBullet;
}
