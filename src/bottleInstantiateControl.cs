/*
 * Hides this object's mesh when it wakes and shows it again after 12 seconds of scaled time, using
 * a coroutine.
 */
using UnityEngine;
using System.Collections;

public class bottleInstantiateControl : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        GetComponent<MeshRenderer>().enabled = false;
        StartCoroutine(Reactive());
	}
    IEnumerator Reactive()
    {
        yield return new WaitForSeconds(12.0f);
        GetComponent<MeshRenderer>().enabled = true;

	
	}
}
