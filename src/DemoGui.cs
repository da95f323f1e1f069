/*
 * Each frame, shows the name and description of the weapon the player's WeaponController reports
 * as current. Font sizes scale with screen width, and releasing Escape loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ControlFreak2;

public class DemoGui : MonoBehaviour 
{
	
	//Weapon Controller
	private WeaponController controller;
	private int index;

	//GUIText Objects(markers)
	public GUIText weapon;
	public GUIText description;
	public GUIText animText;
	
	private void Start () 
	{
		// Integer division, so a width of 1280 gives 4 and a weapon font of 32, while widths under
		// 320 give 0.
		int fontScale =(Screen.width / 320);

		controller=GameObject.FindGameObjectWithTag("Player").GetComponent<WeaponController>();
		
		animText.text = Strings.animNote;

		weapon.fontSize = 8 * fontScale;
		description.fontSize = 5 * fontScale;
		animText.fontSize = 4 * fontScale;
		
	}
	
	private void Update () 
	{
		index = controller.GetIndex();
		
		//Updating gui
		if(controller)
		{
			weapon.text = controller.weapons[index].name;
			description.text = Strings.weaponDesc[index];
		}
		

		
		//Returning to Menu screen
		if(CF2Input.GetKeyUp(KeyCode.Escape))
			SceneManager.LoadScene("Menu");
		

	}//Update
	
}//Class end
