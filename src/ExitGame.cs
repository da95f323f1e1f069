/*
 * Holds one static bool, isFireButtonOff, shared by every script that reads it.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{
	public static bool isFireButtonOff;
}
