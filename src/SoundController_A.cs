using UnityEngine;

public class SoundController_A : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Keeps this object, and the background sound on it, alive across scene loads.
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {

	
	}
}
