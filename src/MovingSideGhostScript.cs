/*
 * Waits at its original local position until a child renderer is first seen, then drifts left or
 * right at a constant speed; each enable picks a new direction and speed and restores the start
 * position.
 */
using UnityEngine;

public class MovingSideGhostScript : MonoBehaviour {
	
	public Vector2 speed_Range = new Vector2();
	
	private int direction;
	private float speed;
	private Vector3 originPos;
	private bool startMoving;
		
	private Renderer randomChildRenderer;

	void Awake () {
		originPos = transform.localPosition;
		randomChildRenderer = GetComponentInChildren<Renderer>();
	}
	
	void Start () {
	
	}
	
	void OnEnable () {
		// 0 or 1, since the int overload excludes 2; 0 moves left, 1 moves right.
		direction = Random.Range(0, 2);
		speed = Random.Range(speed_Range.x, speed_Range.y);
		transform.localPosition = originPos;
		startMoving = false;
	}
	
	void Update () {
		MoveSide ();
	}
	
	void MoveSide(){
		// The first visible frame only sets the flag; the object stays put until it is seen.
		if(!startMoving && randomChildRenderer.isVisible){
			startMoving = true;
		}else if(startMoving){
			if(direction == 0){
				transform.Translate (Vector3.left * speed * Time.deltaTime);
			}else{
				transform.Translate (Vector3.right * speed * Time.deltaTime);
			}
		}
	}
}
