/*
 * Plays the Take 001 animation whenever something named PlayerCollider enters.
 */
using UnityEngine;

public class FlowerBehaviour : MonoBehaviour {
	
	void OnTriggerEnter( Collider other )
	{
		if(other.name == "PlayerCollider"){
			gameObject.GetComponent<Animation>().Play("Take 001");
		}
	}
}
