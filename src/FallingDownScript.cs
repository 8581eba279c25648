/*
 * Holds the object at its original local position until its first child renderer is seen by a
 * camera, then moves it down at a speed picked on each enable; re-enabling resets position and
 * state.
 */
using UnityEngine;

public class FallingDownScript : MonoBehaviour {
	
	public Vector2 speed_Range = new Vector2();
	
	private float speed;
	private Vector3 originPos;
	private bool startFalling;
	private Renderer randomChildRenderer;
	
	void Awake () {
		originPos = transform.localPosition;
		randomChildRenderer = GetComponentInChildren<Renderer>();
	}
	
	void OnEnable () {
		speed = Random.Range(speed_Range.x, speed_Range.y);
		transform.localPosition = originPos;
		startFalling = false;
	}
	
	void Update () {
		FallDown ();
	}
	
	void FallDown(){
		if(startFalling == false){
			if(randomChildRenderer.isVisible){
				startFalling = true;
			}
		}else{
			transform.Translate (Vector3.down * speed * Time.deltaTime);
		}
	}
}
