using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a video ad on request and hands out the reward object once the ad has been watched.
/// </summary>
public class UnityAdsController : MonoBehaviour {

	public static UnityAdsController instance {get; private set;}

	public GameObject rewardPrefab;

	void Awake () {
		instance = this;
		Advertisement.Initialize("UNITY_ADS_GAME_ID");
	}

	public void ShowAds(){
		if(Advertisement.IsReady()){
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show(null, options);
		}
	}

	void HandleShowResult(ShowResult result){
		// Only a finished ad pays; the reward object adds the coins and sends its stars to the coin bar.
		if(result == ShowResult.Finished){
			Instantiate(rewardPrefab, transform.position, transform.rotation);
		}
	}
}
