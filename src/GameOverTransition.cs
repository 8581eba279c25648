/*
 * Plays a one-time transition when the game restarts, then fades a background material to opaque
 * and reloads the MainGame scene.
 */
using UnityEngine;

public class GameOverTransition : MonoBehaviour {

	public Animation my_Animation;
	public Material gameOverBackgroundMat;
	
	private bool fadeInBackground;
	private float alphaFloat;
	
	void Start () {
		
		// Alpha starts at zero so the background stays invisible until the fade begins.
		GameMaster.GameRestartEvent += StartGameOverTransition;
		gameOverBackgroundMat.color = new Color(gameOverBackgroundMat.color.r, gameOverBackgroundMat.color.g, gameOverBackgroundMat.color.b, 0);
	}
	

	void Update () {
		
		FadeInBackground();
	}
	
	void StartGameOverTransition(){
		// Unsubscribes before playing, so this object reacts to only one restart.
		GameMaster.GameRestartEvent -= StartGameOverTransition;
		my_Animation.Play();
	}
	
	void StartFadeInBackground(){
		fadeInBackground = true;
	}
	
	void FadeInBackground(){
		if(fadeInBackground && alphaFloat < 1){
			// Alpha rises by 2 per second, reaching 1 in about half a second; the scene loads in
			// the frame it gets there.
			alphaFloat +=2* Time.deltaTime;
            gameOverBackgroundMat.color = new Color(gameOverBackgroundMat.color.r, gameOverBackgroundMat.color.g, gameOverBackgroundMat.color.b, alphaFloat);
			if(alphaFloat >= 1){
				
				Application.LoadLevel("MainGame");
			}
       	 }
	}
}
