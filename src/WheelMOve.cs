using UnityEngine;

public class WheelMOve : MonoBehaviour
{
	/// <summary>
	/// Holds one static bool, wheelMove, shared by every script that reads it.
	/// </summary>
	public static bool wheelMove;
}
