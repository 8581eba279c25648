/*
 * On each enable, resets the object to its original local position and picks a direction and
 * speed, then translates it sideways every frame; this object needs its own Renderer.
 */
using UnityEngine;

public class MovingSideScript : MonoBehaviour {
	
	public Vector2 speed_Range = new Vector2();
	
	private int direction;
	private float speed;
	private Vector3 originPos;
	private bool startMoving;
	
	void Awake () {
		originPos = transform.localPosition;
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
		if(!startMoving && !GetComponent<Renderer>().isVisible){
			startMoving = true;
		}else{
			if(direction == 0){
				transform.Translate (Vector3.left * speed * Time.deltaTime);
			}else{
				transform.Translate (Vector3.right * speed * Time.deltaTime);
			}
		}
	}
}
