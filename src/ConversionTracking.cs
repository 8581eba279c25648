/*
 * Sends one conversion-report GET request when the object starts, with a query built from fixed
 * values. When the request finishes, it logs the response text or the error.
 */
using UnityEngine;
using System.Collections;

public class ConversionTracking : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string googleConversion_ID = "";
		string googleConversion_LABEL = "";
		string M_UID = "";
		string bundleID = "com.Jalnelix.CubyJump";
		string limitAdTracking = "0";
		string url = "https://www.googleadservices.com/pagead/conversion/" + googleConversion_ID+
			"/?label=" + googleConversion_LABEL + 
				"&muid=" +M_UID+
					"&bundleid="+ bundleID +
					"&idtype=idfa"+
					"&lat="+ limitAdTracking;
		WWW www = new WWW(url);
		StartCoroutine(WaitForRequest(www));
	}
	
	IEnumerator WaitForRequest(WWW www)
	{
		// Yielding the WWW object suspends the coroutine until the request completes.
		yield return www;
		// check for errors
		if (www.error == null)
		{
			Debug.Log("ConversionTracking Ok!: " + www.text);
		} else {
			Debug.Log("ConversionTracking Error: " + www.error);
		}    
	}
}
