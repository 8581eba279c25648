using UnityEngine;
using System.Collections.Generic;

public class AdsStarExplodeController : MonoBehaviour {
	
	public List<AdsStarCollectingController> allStar;
	
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Runs from an animation event and starts every listed star.
	/// </summary>
	void StartCollecting() {
		for(int i = 0; i < allStar.Count; i++){
			allStar[i].StartCollect();
		}
	}
}
