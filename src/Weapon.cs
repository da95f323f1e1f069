/*
 * Holds static int counters and bool flags shared game-wide; the tests read bulletCounter.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
	public static int bulletCounter, ShootedBullet, bottleCounter1, hitBottle, missBulletCounter;
	public static bool isAnimatorStop, GunReload;
}
