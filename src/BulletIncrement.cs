using UnityEngine;

public class BulletIncrement : MonoBehaviour 
{
	// Object health value
	public int HP=100;
	
	//destroy badge effect and text
	public GameObject destroyEffect;
	public GameObject BulletText;

	private bool dead;


	
	private void Start () 
	{
		
	}

	public void ReduceHealth(int damage) //Damaging target
	{
		HP -= damage;
		// dead stops Die from running twice when more hits arrive before Destroy takes effect at
		// frame end.
		if(HP <= 0 & !dead) //if target is destroied the remove it from level and make amount with reduce amound
		{
			Die();
		}
	}
	
	private void Die()
	{
		dead = true;
		
		if(destroyEffect)
		{
			Instantiate(destroyEffect,transform.position,transform.rotation); //spawn destroy effect
		}
		if(BulletText)
		{
			BulletText.SetActive(true);
		}
		
		// Static counter, so the three bullets are shared rather than tied to one weapon.
		Weapon.bulletCounter += 3; //incremenet bullets
		
		Destroy(gameObject); //destroy currunt object
		
	}

}
