using UnityEngine;

/// <summary>
/// Removes its object 5 seconds after it appears.
/// </summary>
public class ConfettiSelfDestroy : MonoBehaviour {

	float destroyTimer = 5;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		destroyTimer -= Time.deltaTime;
		if(destroyTimer <=0){
			Destroy(this.gameObject);
		}
	}
}
