/*
 * Shows a countdown that stays frozen until the player ends a touch or releases the mouse, then
 * lets it run. CountDown_ResumeGame hides the parent object and clears GameMaster's pause flag.
 */
using UnityEngine;

public class CountDownController : MonoBehaviour {

	bool unpause;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		TouchController();
		MouseController();
	}

	void OnEnable(){
		unpause = false;
		Debug.Log("play animation");
		gameObject.GetComponent<Animation>().Play("Countdown");
		// Speed 0 holds the clip still; Unpause sets it to 1 only once per enable.
		gameObject.GetComponent<Animation>()["Countdown"].speed = 0;
	}

	void TouchController(){
		
		if (Input.touchCount > 0) {
			switch (Input.GetTouch(0).phase){
			case TouchPhase.Began:
				break;
				
			case TouchPhase.Moved:
				break;						
				
			case TouchPhase.Ended:
				Unpause();
				break;
			}
		}
		
	}

	void MouseController(){
		if(Input.GetMouseButtonDown(0)){
			
		} else if(Input.GetMouseButtonUp(0)){
			Unpause();
		}
	}

	void Unpause(){
		if(!unpause){
			unpause = true;
			gameObject.GetComponent<Animation>()["Countdown"].speed = 1;
		}
	}

	void CountDown_ResumeGame(){

		transform.parent.gameObject.SetActive(false);
		GameMaster.instance.PauseGame = false;
	}
}
