/*
 * Holds two statics shared game-wide: a counter, bottleCounter, and a flag, isFinished.
 */
using UnityEngine;

public class CubeCollision : MonoBehaviour
{
	public static int bottleCounter;
	public static bool isFinished;
}
