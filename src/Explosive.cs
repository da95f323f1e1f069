using UnityEngine;

public class Explosive : MonoBehaviour 
{

	public Detonation detonation;
	public GameObject Effect;
	//bomb value
	[HideInInspector]
	public int force;
	[HideInInspector]
	public int damage;
	//explosion radius
	public float blastRadius;
	public float lifeTime=3;
	public float ChekTimeScale ;

	void Start () 
	{
		// Time drops to 3% speed on spawn; the 0.02-second Invoke runs in scaled time, so it takes
		// about 0.67 real seconds.
		ChekTimeScale = 0.03f;
		// Detonate always fires after lifeTime, whatever the detonation mode.
		Invoke("Detonate",lifeTime);
		Time.timeScale = ChekTimeScale;
		Invoke("ChangTimeSCale",0.02f);
	}

	void ChangTimeSCale()
	{
		Time.timeScale = 0.5f;
	}

	void OnCollisionEnter(Collision col)
	{
		// Any collision slows time to 0.2 and flags the player off; hitting a Cube restores normal
		// speed.
		Time.timeScale = 0.2f;
		JsController.isPlayerOFF = true;
		if(detonation == Detonation.CollisionBased)
		{
			Detonate();
		}
		if(col.gameObject.tag=="Cube")
		{
			Time.timeScale =1f;
		}
	}

	public void Detonate()
	{
		//collect objects in plain with radius
		Collider[] cols = Physics.OverlapSphere(transform.position,blastRadius);

		foreach(Collider hit in cols)
		{
			if(hit.GetComponent<Health>())//if object health is reduced then set to damage
				hit.GetComponent<Health>().ReduceHealth(damage);
			if(hit.GetComponent<TimerIncrement>()) //if object is clock then reduce its time
				hit.GetComponent<TimerIncrement>().ReduceHealth(damage);
			if(hit.GetComponent<BulletIncrement>()) //if object is bullet increment then reduce its bullet
				hit.GetComponent<BulletIncrement>().ReduceHealth(damage);

			//if object have rigidbody add explostion force
			if(hit.GetComponent<Rigidbody>())
				hit.GetComponent<Rigidbody>().AddExplosionForce(force, transform.position,blastRadius,1f,ForceMode.Impulse);

		}

		if(Effect)
		{
			Instantiate(Effect,transform.position,Quaternion.identity);//instantiate effect
		}

		Destroy(gameObject); //destroy self

	}

	public enum Detonation{TimeBased,CollisionBased,DetonatorBased} //detonators
}
