/*
 * Starts the platform loop at a random time, again on each enable, so copies play out of step, and
 * freezes or resumes it by setting speed to 0 or 1 on the game's pause events.
 */
using UnityEngine;

public class RandomAnimationFrame : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
			// With an int and a float the float overload runs, so a 3 s clip starts anywhere from
			// 0 to 3 s.
			var offset= Random.Range(0, GetComponent<Animation>()["paltform_normal_animation"].clip.length);
			GetComponent<Animation>()["paltform_normal_animation"].time = offset;

			GameMaster.GamePauseEvent+= StopAnimation;
			GameMaster.GameUnpauseEvent+= ResumeAnimation;
	}
	

	void Update () 
	{
		
	}

	void OnDestroy()
	{
		Debug.Log("destroy possible null");
		// Unsubscribing stops the static events from calling this destroyed component.
		GameMaster.GamePauseEvent-= StopAnimation;
		GameMaster.GameUnpauseEvent-= ResumeAnimation;
	}
	void OnEnable()
	{
		if(GetComponent<Animation>()==null)
		{
			return;
		}
		float offset = Random.Range(0, GetComponent<Animation>()["paltform_normal_animation"].clip.length);
		GetComponent<Animation>()["paltform_normal_animation"].time = offset;
	}

	void StopAnimation()
	{
		if(GetComponent<Animation>()==null)
		{
			return;
		}
		GetComponent<Animation>()["paltform_normal_animation"].speed = 0;
	}

	void ResumeAnimation()
	{
		if(GetComponent<Animation>()==null)
		{
			return;
		}
		GetComponent<Animation>()["paltform_normal_animation"].speed = 1;
	}
}
