/*
 * Holds one static bool, isDefence, shared by every script that reads it.
 */
using UnityEngine;

public class FenceDown : MonoBehaviour
{
	public static bool isDefence;
}
