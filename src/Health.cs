using UnityEngine;

public class Health : MonoBehaviour {

	// Cash and score rewards
    public static   int Cash=15;
    public static int scoreValue = 100;
	public int addTime;
	//destroy badge effect and cash
	public GameObject destroyEffect;
	public GameObject cashText;

	//other boolean var
	private bool dead;
	public bool isPandulam;
	public bool isPandulamBottle;
	//droping bottle
	public static int BottleTamp=0;
	//droping bottle from fall
	public static bool Destroy =false;
	//current instance
	public static Health instence;
	public bool isFreeze;
	public GameObject box1;
	public GameObject box2;
	public GameObject bar;
	//current level
	int level;

	public static int counter=0;

	public int HP=100;
	
	private void Start () 
	{
		// instence always points to the most recently started Health.
		instence = this;

	
		// Level is read once, so a change later in the scene is not seen.
		level = PlayerPrefs.GetInt("CurrentLevel");
	}
	
	private void Update () 
	{
		//if current level is this so freeze some objects
		if( level==14||level==16||level==17||level==22)
		{
			if(isFreeze)
			{
				if(!JsController.isPlayerOFF)
				{
					gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				}

			}
			else
			{
				if(!JsController.isPlayerOFF)
				{
					gameObject.GetComponent<Rigidbody> ().isKinematic = false;
				}

			}

		}
  }

	public void ReduceHealth(int damage)
	{
		HP -= damage;
		// dead stops Die from running twice before Destroy takes effect at frame end.
		if(HP <= 0 & !dead) //if target is destroied the remove it from level and make amount with reduce amound
		{
			Die();
		}
	}
	
	private void Die()
	{
     

		// On level 24 each kill is also counted in the static counter.
		if(level==24)
		{
			counter++;
			GamePlayController.updateScore = true;
		}

		Weapon.bottleCounter1 ++;
		dead = true;
		
		if(destroyEffect)
		{
			cashText.SetActive(true); //enable destroy effect
		}

		GamePlayController.score += scoreValue; //score 
		
		GamePlayController.cash += Cash; //updating players cash
		
		// Score also accumulates across sessions in PlayerPrefs.
		PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score") + scoreValue); //player score (for leaderboards in Pro version)

		GamePlayController.timer += addTime; //incremenet clock with setted amount in editor
		//badge effect 
		Instantiate(destroyEffect,transform.position,transform.rotation);
		
		GamePlayController.instance.soundController();

		// Object.Destroy is written in full because the static bool named Destroy hides the
		// method.
		Object.Destroy(gameObject); //destroy currunt object
		
		GamePlayController.updateScore = true;


		if (isPandulam) {
			if (isPandulamBottle) {


				// 1 marks a pendulum bottle, 2 any other pendulum object; isPandulam is then
				// cleared so this runs once.
				BottleTamp = 1;
				FenceDown.isDefence = true;
			}
			else
			{
				BottleTamp = 2;
				FenceDown.isDefence = true;
			}
			isPandulam = false;
		}
	}

	void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.tag == "victory" & !dead)
		{
			// A victory trigger kills this target and removes the trigger object.
			Die();
			Object.Destroy (hit.gameObject);
		}
	}

}
