using UnityEngine;
using ControlFreak2;

public class PlayerSpawner : MonoBehaviour
{
	public GameObject prefab;
	
	private void Start()
	{
		//create player if a prefab is set
		if(prefab)
			Instantiate(prefab);

		//locking cursor
		CFScreen.lockCursor = true;

	}


	private void Update()
	{
		// Any left click locks the cursor again if it was released.
		if (CF2Input.GetMouseButtonDown (0)) 
		{
			CFScreen.lockCursor = true;
			
		}
	}
	
}
