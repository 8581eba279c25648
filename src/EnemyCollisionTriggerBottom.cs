/*
 * Enables the parent collider of an object named Collision Trigger while it overlaps this trigger
 * and disables it on exit, until Collected freezes the last state.
 */
using UnityEngine;

public class EnemyCollisionTriggerBottom : MonoBehaviour {

	private bool isCollected;
	
	void OnTriggerEnter( Collider other )
	{
		if(other.name == "Collision Trigger" && !isCollected)
		{
			
			other.transform.parent.GetComponent<Collider>().enabled = true;
			
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.name == "Collision Trigger" && !isCollected)
		{
			other.transform.parent.GetComponent<Collider>().enabled = false;
		}
	}
	
	public void Collected()
	{
		isCollected = true;
	}
}
