/*
 * Holds one static bool, collision, shared by every script that reads it.
 */
using UnityEngine;

public class DoorCollision : MonoBehaviour
{
	public static bool collision;
}
