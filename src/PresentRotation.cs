/*
 * Plays the turn clip when the player collider enters, unless already turning.
 */
using UnityEngine;

public class PresentRotation : MonoBehaviour {

	public Animation rotateAnimation;


	void OnTriggerEnter(Collider other)
	{
		if (!rotateAnimation.isPlaying&&other.name=="PlayerCollider")
		{
			rotateAnimation.Play("turn");
		}
	}
}
