/*
 * Holds one static bool, isRun, shared by every script that reads it.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
	public static bool isRun;
}
