/*
 * Holds one static bool, isTrue, shared by every script that reads it.
 */
using UnityEngine;

public class BottleDCollision : MonoBehaviour
{
	public static bool isTrue;
}
