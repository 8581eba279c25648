/*
 * Starts the "Take 001" clip at a random time within its length on Start and on each enable, so
 * separate copies do not play in step, and freezes or resumes it by setting its speed to 0 or 1 on
 * GameMaster's pause and unpause events.
 */
using UnityEngine;

public class RandomAnimationFrameRainbowStar : MonoBehaviour {
	
	void Start () {
		float startFrame = Random.Range(0f, GetComponent<Animation>()["Take 001"].clip.length);
		GetComponent<Animation>()["Take 001"].time = startFrame;
		
		GameMaster.GamePauseEvent += new GameMaster.GamePause(StopAnimation);
		GameMaster.GameUnpauseEvent += new GameMaster.GameUnpause(ResumeAnimation);
	}
	
	void OnDestroy() {
		Debug.Log ("destroy possible null");
		
		// Matches the subscriptions made in Start, so destroyed stars are no longer called by the
		// pause events.
		GameMaster.GamePauseEvent -= new GameMaster.GamePause(StopAnimation);
		GameMaster.GameUnpauseEvent -= new GameMaster.GameUnpause(ResumeAnimation);
	}
	
	void Update () {
	
	}
	
	void OnEnable (){
		float startFrame = Random.Range(0f, GetComponent<Animation>()["Take 001"].clip.length);
		GetComponent<Animation>()["Take 001"].time = startFrame;		
	}
	
	void StopAnimation(){
		GetComponent<Animation>()["Take 001"].speed = 0;
	}
	
	void ResumeAnimation() {
		GetComponent<Animation>()["Take 001"].speed = 1;
	}
}
