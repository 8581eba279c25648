/*
 * Once StartCollect is called, waits a random 0.5 to 1.5 seconds, then pulls the star toward
 * collectPoint, and on reaching the trigger named "Star Collect Point" adds 6 to 8 coins and
 * destroys itself.
 */
using UnityEngine;

public class AdsStarCollectingController : MonoBehaviour {
	
	
	public Transform collectPoint;

	bool startCollecting;
	float collectingTimer;
	float collectSpeed = 0.075f;
	
	void Start () {
	
	}
	
	void Update () {
		collecting ();
	}
	
	public void StartCollect() {
		collectingTimer = Random.Range(0.5f, 1.5f);
		startCollecting = true;
	}
	
	void collecting(){
		if(startCollecting){
			if(collectingTimer > 0){
				collectingTimer -= Time.deltaTime;
			}else{
				transform.position = Vector3.Lerp(transform.position, collectPoint.position, collectSpeed);
				// The lerp fraction starts at 0.075 and grows 0.75 per second, so the approach
				// speeds up.
				collectSpeed += 0.75f * Time.deltaTime;
			}
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "Star Collect Point"){
			CurrentCoinOnBar.instance.AddExtraCoin(Random.Range(6, 9));
			Destroy(gameObject);
		}
	}
}
