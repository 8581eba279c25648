using UnityEngine;

/// <summary>
/// Restarts the collect animation on every trigger entry, even if it is still playing.
/// </summary>
public class CoinCollectPointController : MonoBehaviour {

	public Animation collectCoinAnimation;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		collectCoinAnimation.Stop();
		collectCoinAnimation.Play();
	}
}
