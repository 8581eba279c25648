using UnityEngine;

public class RunEffectBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// No caller here; the name suggests use as an animation event so the effect removes itself
	/// when done.
	/// </summary>
	void DestroyWhenFinished()
	{
		Destroy(gameObject);
	}
}
