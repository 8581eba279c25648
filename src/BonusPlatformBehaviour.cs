/*
 * Slides the parent right at 3 units per second and, on touching "Recycle Trigger", moves it 23
 * units back left with y and z reset to 0.
 */
using UnityEngine;

public class BonusPlatformBehaviour : MonoBehaviour {
	
	public Transform parentTransform;

	void Update () {
		parentTransform.Translate(Vector3.right * 3 *  Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider other){
		if(other.name == "Recycle Trigger"){
			parentTransform.localPosition = new Vector3(parentTransform.localPosition.x - 23, 0, 0);
		}
	}
}
