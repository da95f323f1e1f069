using UnityEngine;

public class HealthArcade : MonoBehaviour 
{
	public int HP=100;

	
	public GameObject destroyEffect;

	public static bool isFaild;

	private bool dead;

	AudioSource aud;
	
	public GameObject soundObj;

	private void Start ()
	{
		// An object tagged bombSound with an AudioSource must exist when this starts.
		soundObj = GameObject.FindWithTag ("bombSound");
		aud = soundObj.GetComponent<AudioSource>();
	}

	public void ReduceHealth(int damage)
	{
		HP -= damage;
		if(HP <= 0 & !dead) //if target is destroied the remove it from level and make amount with reduce amound
		{
			Die();
		}
	}
	
	
	private void Die()
	{
		// The bomb sound plays only when the GamePlaySound preference is 1.
		if(PlayerPrefs.GetInt("GamePlaySound") == 1)
		{
			aud.Play();
		}

		dead = true;
		// Without destroyEffect the target is marked dead but stays, and the failure flags are not
		// set.
		if(destroyEffect)
		{
			Instantiate(destroyEffect,transform.position,transform.rotation);
            Destroy (gameObject);
            isFaild = true;
            WheelParent.timeScale = false;
            WheelMOve.wheelMove = false;
           
        }
      
    }
    
   
}
