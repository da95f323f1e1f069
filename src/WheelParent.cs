using UnityEngine;

public class WheelParent : MonoBehaviour
{
	/// <summary>
	/// Holds one static bool, timeScale, shared by every script that reads it.
	/// </summary>
	public static bool timeScale;
}
