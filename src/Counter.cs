/*
 * Activates bombmanager and deactivates watermillonmanger once, when the scene starts.
 */
using UnityEngine;

public class Counter : MonoBehaviour {

    public GameObject bombmanager, watermillonmanger;
    public float timer;
	// Use this for initialization
	void Start () {
        bombmanager.SetActive(true);
        watermillonmanger.SetActive(false);
	}
}
