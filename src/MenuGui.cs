using UnityEngine;
using UnityEngine.SceneManagement;
using ControlFreak2;
public class MenuGui : MonoBehaviour 
{
	public float fadeSpeed = 1.5f;        
	private bool fadeStarting = true;
	
	//Textures for GUI Objects
	public GUITexture ProWeapons;
	public GUITexture demoUnfocus;
	public GUITexture demoFocus;
	public GUITexture downloadUnfocus;
	public GUITexture downloadFocus;
	
	private Color initialColor;
	private float sWidth;

	/// <summary>
	/// Scales the buttons to the screen width, hides the focus versions and starts the unfocused
	/// buttons at alpha 0.
	/// </summary>
	private void Start () 
	{
		//Fixing textures sizes according to screen resolutions.
		sWidth = (Screen.width)/1280f;
		ResizingTextures();

		//focus buttons
		demoFocus.enabled = false; 
		downloadFocus.enabled = false;

		//Creating fade effect on guitextures
		initialColor = demoUnfocus.color;
		// Buttons start fully transparent so FadeIn can raise alpha toward 0.5.
		initialColor.a = 0;
		demoUnfocus.color = initialColor;
		downloadUnfocus.color = initialColor;
		
		
	}
	
	private void Update () 
	{
		DemoClick();
		DownloadClick();
			

		if(fadeStarting)
			StartFade(); 
	}
	
	//Making textures responsive
	void ResizingTextures()
	{
		// Each inset is centred on the texture's position, with an offset of minus half the size,
		// e.g. 525 by 86 starts at -262.5, -43.
		ProWeapons.pixelInset = new Rect(-1 * sWidth * 262.5f,-1 * sWidth * 43f,sWidth *525,sWidth * 86);
		demoUnfocus.pixelInset = new Rect(-1 * sWidth * 83,-1 * sWidth * 83,sWidth *166,sWidth * 166);
		demoFocus.pixelInset = new Rect(-1 * sWidth * 83,-1 * sWidth * 83,sWidth *166,sWidth * 166);
		downloadUnfocus.pixelInset = new Rect(-1 * sWidth * 83,-1 * sWidth * 83,sWidth *166,sWidth * 166);
		downloadFocus.pixelInset =  new Rect(-1 * sWidth * 83,-1 * sWidth * 83,sWidth *166,sWidth * 166);
		
		
	}
	
	//Creating fade effect on guitextures
	void FadeIn()
	{
		// Lerp closes a fadeSpeed * deltaTime share of the remaining gap each frame, so alpha only
		// approaches 0.5; StartFade snaps it there.
		initialColor.a = Mathf.Lerp(initialColor.a,0.5f, fadeSpeed * Time.deltaTime);
		demoUnfocus.color = initialColor;
		downloadUnfocus.color = initialColor;
	}
	
	void StartFade()
	{
		FadeIn();
		//When reaches at a specific value stop fade
		if (initialColor.a >= 0.49f)
		{
			initialColor.a= 0.5f;
			demoUnfocus.color=initialColor;
			downloadUnfocus.color = initialColor;
			fadeStarting = false;
		}

	}
	
	void DemoClick()
	{
		//Creating mouse hover effect on demo icon
		if(demoUnfocus.HitTest(CF2Input.mousePosition))
		{
			demoFocus.enabled= true;
			demoUnfocus.enabled= false;
			//Loading demo scene if user clicks on the icon
			if(CF2Input.GetMouseButtonDown(0)) 
				SceneManager.LoadScene("Demo");
		}
		else //Removing focus on icon
		{
			demoUnfocus.enabled = true;
			demoFocus.enabled = false;
		}
		

	}
	void DownloadClick()
	{
		//Creating mouse hover effect on url icon
		if(downloadUnfocus.HitTest(CF2Input.mousePosition))
		{
			downloadFocus.enabled = true;
			downloadUnfocus.enabled = false;
			if(CF2Input.GetMouseButtonDown(0)) 
				Application.OpenURL("https://store.example/publisher"); //Opening url if user clicks on the icon
			
		}
		else //Removing focus on icon
		{
			downloadUnfocus.enabled = true;
			downloadFocus.enabled = false;
		}

	}
}//Class end
