using UnityEngine;

public class LandingParticleController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// using animation event
	void DestroyParent () {
		// Destroys the parent, so this component must sit on a child. It is called from an
		// animation event.
		Destroy(this.transform.parent.gameObject);
	}
}
