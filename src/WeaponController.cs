/*
 * Keeps exactly one entry of weapons active: Start activates index 0, Update switches on key
 * presses, and GetIndex reports the current choice.
 */
using UnityEngine;
using ControlFreak2;

public class WeaponController : MonoBehaviour 
{
	public GameObject[] weapons;
	private int index;

	private void Start () 
	{
		Select(index);
	}
	
	private void Update () 
	{
		// Number key n takes weapon n in hand.
		for (int i = 0; i < weapons.Length; i++)
		{
			if (CF2Input.GetKeyDown(KeyCode.Alpha1 + i))
				Select(i);
		}
	}

	private void Select(int newIndex)
	{
		index = newIndex;
		// Turns every other entry off, so switching never leaves two weapons showing.
		for (int i = 0; i < weapons.Length; i++)
			weapons[i].SetActive(i == index);
	}

	public int GetIndex()
	{
		return index;
	}
}
