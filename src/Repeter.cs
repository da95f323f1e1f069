/*
 * Holds one static bool, isINtantiate, shared by every script that reads it.
 */
using UnityEngine;

public class Repeter : MonoBehaviour
{
	public static bool isINtantiate;
}
