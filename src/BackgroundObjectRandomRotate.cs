/*
 * Each time the object is enabled it picks a speed within RandomSpeed and a direction about the
 * chosen axis, then spins at that rate every frame.
 */
using UnityEngine;

public class BackgroundObjectRandomRotate : MonoBehaviour {
	
	public enum RotateAround{X,Y,Z}
	public RotateAround rotateAround;
	public Vector2 RandomSpeed = new Vector2(5,90);
	private float rotateSpeed;
	private Vector3 rotateDirection;
	
	void Start () {
	
	}
	
	void OnEnable() {
		rotateSpeed = Random.Range(RandomSpeed.x, RandomSpeed.y);
		// The integer overload excludes the upper bound, so this is 0 or 1, an even choice between
		// the two opposite directions.
		int randomInt = Random.Range(0, 2);
		
		if(rotateAround == RotateAround.X){
			if(randomInt == 0){
				rotateDirection = Vector3.left;
			}else{
				rotateDirection = Vector3.right;
			}
		}else if(rotateAround == RotateAround.Y){
			if(randomInt == 0){
				rotateDirection = Vector3.up;
			}else{
				rotateDirection = Vector3.down;
			}
		}else{
			if(randomInt == 0){
				rotateDirection = Vector3.forward;
			}else{
				rotateDirection = Vector3.back;
			}							
		}
	}
	
	void Update () {
		transform.Rotate(rotateDirection * rotateSpeed * Time.deltaTime);
	}
}
