using UnityEngine;

public class WinZone : MonoBehaviour {

	/// <summary>
	/// Only a body (the alien or an animal) entering wins.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.GetComponent<Body> () != null) {
			Alien.Win ();
		}
	}
    
}
