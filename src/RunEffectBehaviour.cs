using UnityEngine;

public class RunEffectBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs from an animation event, so the effect removes itself when done.
	/// </summary>
	void DestroyWhenFinished()
	{
		Destroy(gameObject);
	}
}
