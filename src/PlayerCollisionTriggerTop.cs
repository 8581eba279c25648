/*
 * Turns off the parent collider of anything this sensor enters or stays in, letting the player
 * pass through it.
 */
using UnityEngine;

public class PlayerCollisionTriggerTop : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		other.transform.parent.GetComponent<Collider>().enabled = false;
	}
	
	void OnTriggerStay(Collider other)
	{
		other.transform.parent.GetComponent<Collider>().enabled = false;
	}
	
	void OnTriggerExit(Collider other)
	{

	}
}
