/*
 * Plays the dog's jump clip on request, and spawns a smoke effect at particlePos scaled to a
 * tenth.
 */
using UnityEngine;

public class DogAnimationController : MonoBehaviour {
	public GameObject particlePrefab;
	public Transform particlePos, playerAvatar;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void JumpUpAnimation(){
		this.gameObject.GetComponent<Animation>().Play("My_jump_02");
	}

	void PlayAnimation3(){
	}

	void PlayAnimation4(){
	}

	void SmokeParticle(){
		GameObject smoke = (GameObject)Instantiate(particlePrefab,particlePos.position,particlePos.rotation);
		smoke.transform.localScale = new Vector3(0.1f,0.1f,0.1f);

		// A negative x scale means the avatar is mirrored, so the smoke is turned 180 degrees
		// about Y to match.
		if(playerAvatar.localScale.x < 0 ){
			smoke.transform.Rotate(0f,180f,0f);
		}
	}


}
