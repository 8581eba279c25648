/*
 * Plays the parent's Animation only the first time a collider named "Background Trigger" enters;
 * every entry is logged.
 */
using UnityEngine;

public class BackgroundTrigger : MonoBehaviour {
	
	private bool animationPlayed;
	
	void OnTriggerEnter(Collider other){
		Debug.Log("hit : " + other.name);
			
		if(other.name == "Background Trigger" && animationPlayed == false){
			animationPlayed = true;
			transform.parent.GetComponent<Animation>().Play();
		}
	}
}
