using UnityEngine;
using System.Collections.Generic;

public class AdsStarExplodeController : MonoBehaviour {
	
	public List<AdsStarCollectingController> allStar;
	
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Starts every listed star. This method is private and not called in this class.
	/// </summary>
	void StartCollecting() {
		for(int i = 0; i < allStar.Count; i++){
			allStar[i].StartCollect();
		}
	}
}
