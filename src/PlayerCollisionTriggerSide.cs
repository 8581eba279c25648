/*
 * Passes wall hits on this sensor to ChangeDirection.
 */
using UnityEngine;

public class PlayerCollisionTriggerSide : MonoBehaviour
{
	public PlayerBehaviour playerBehaviour;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Wall") {
			playerBehaviour.ChangeDirection();
		}
	}
}
