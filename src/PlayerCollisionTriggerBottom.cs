/*
 * Turns on a platform's collider while this sensor overlaps the platform's "Collision Trigger"
 * child and turns it off on leaving.
 */
using UnityEngine;

public class PlayerCollisionTriggerBottom : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.name == "Collision Trigger") {
			other.transform.parent.GetComponent<Collider>().enabled = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.name == "Collision Trigger") {
			other.transform.parent.GetComponent<Collider>().enabled = false;
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if (other.name == "Collision Trigger") {
			// Turns the collider back on during the overlap if something else has turned it off.
			if(!other.transform.parent.GetComponent<Collider>().enabled){
				other.transform.parent.GetComponent<Collider>().enabled = true;
			}
		}
	}
}
