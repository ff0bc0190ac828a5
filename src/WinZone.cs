using UnityEngine;

public class WinZone : MonoBehaviour {

	/// <summary>
	/// Any collider entering wins, with no check of what it is.
	/// </summary>
	void OnTriggerEnter(Collider other){
		Alien.Win ();
	}
    
}
