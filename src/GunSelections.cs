/*
 * Holds two statics shared game-wide: an int, GunCount, and a bool, gunActive.
 */
using UnityEngine;

public class GunSelections : MonoBehaviour
{
	public static int GunCount;
	public static bool gunActive;
}
