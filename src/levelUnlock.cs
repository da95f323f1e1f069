using UnityEngine;

/// <summary>
/// Holds one static bool, isLevelClear, shared by every script that reads it.
/// </summary>
public class levelUnlock : MonoBehaviour
{
	public static bool isLevelClear;
}
