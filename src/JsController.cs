/*
 * Holds one static bool, isPlayerOFF, which the freeze test sets directly.
 */
using UnityEngine;

public class JsController : MonoBehaviour
{
	public static bool isPlayerOFF;
}
