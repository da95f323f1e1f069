using UnityEngine;

public class TimerIncrement : MonoBehaviour 
{
	// Object health value
	public int HP=100;
	// seconds added to the round clock
	public int addTime;
	
	//destroy badge effect and text
	public GameObject destroyEffect;
	public GameObject TimerText;

	private bool dead;

	public void ReduceHealth(int damage) //Damaging clock
	{
		HP -= damage;
		if(HP <= 0 & !dead)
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
		if(TimerText)
		{
			TimerText.SetActive(true);
		}
		
		GamePlayController.timer += addTime; //incremenet clock
		GamePlayController.updateScore = true;
		
		Destroy(gameObject); //destroy currunt object
	}

}
