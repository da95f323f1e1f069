using UnityEngine;

public class WheelParent1 : MonoBehaviour
{
	/// <summary>
	/// Holds one static bool, isRun, shared by every script that reads it.
	/// </summary>
	public static bool isRun;
}
