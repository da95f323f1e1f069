/*
 * Spawns amount copies of BlastPiece near this object at random sizes, pushes each one that has a
 * Rigidbody outward with an impulse, and destroys the pieces after five seconds and this object
 * after lifetime.
 */
using UnityEngine;
using System.Collections.Generic;

public class Explode : MonoBehaviour 
{
	public GameObject BlastPiece;
	public int amount;
	public float scale;
	List<GameObject> pieces = new List<GameObject>();
	//explosion 
	public float force;
	public float lifetime=3f;
	

	
	void Start () 
	{
		if(BlastPiece){
			
			for (int i=0;i<amount;i++) //generating random number in blastpiece
			{				
				float myScale=Random.Range(scale/3,scale);
				
				// Integer Random.Range excludes its maximum, so each offset is -2, -1, 0 or 1.
				GameObject instance=Instantiate(BlastPiece, transform.position + new Vector3(Random.Range(-2,2), Random.Range(-2,2), Random.Range(-2,2)), Quaternion.identity);

				instance.transform.localScale =  new Vector3(myScale,myScale,myScale);

				

				pieces.Add (instance);
				
				Destroy(instance,5);
			}
		}
		
		
		// The list is empty when BlastPiece is unset, so this loop then does nothing.
		for(int i= 0 ; i < pieces.Count;i++){ //running until all piecse generates
			if(pieces[i].GetComponent<Rigidbody>())
			pieces[i].GetComponent<Rigidbody>().AddExplosionForce(force, transform.position, 10, 0f,ForceMode.Impulse);
		}
		Destroy(gameObject,lifetime);
	}
	
}
