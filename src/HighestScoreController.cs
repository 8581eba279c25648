/*
 * At start, builds the saved best score on screen from digit prefabs, one instance per digit.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighestScoreController : MonoBehaviour {

	public List<GameObject> allNumber;
	
	public Transform highScorePos;
	
	private float numberPos_X;
	
	private int currentHighScore;
	
	
	// Use this for initialization
	void Start () {
	
		currentHighScore = GameMaster.instance.HighestScore;
		
		ShowHighScore(currentHighScore);
	}
	
	void ShowHighScore (int highScore){
		string s = highScore.ToString();
		numberPos_X = 0;
		foreach (char c in s) {
			int i = c;
			// Subtracting 48, the character code of '0', turns each digit character into 0 to 9,
			// so allNumber must hold the ten digit prefabs in that order.
			i -= 48;
			
			// Recenters the group on each pass. For 123 the digits land at x 0, -3 and -6, and the
			// last pass sets highScorePos to x 3, half the last digit's offset.
			highScorePos.localPosition = new Vector3(-numberPos_X/2, 0, 0);
			
			GameObject currentObj = Instantiate (allNumber [i], transform.position, Quaternion.identity) as GameObject;
			
			currentObj.transform.parent = transform;
			currentObj.transform.localPosition = new Vector3(numberPos_X, 0 ,0);
			currentObj.transform.localScale = new Vector3(1,1,2);
			currentObj.transform.localRotation = Quaternion.identity;
			
			
			numberPos_X -= 3;
		}
			
	}
	// Update is called once per frame
	void Update () {
	
	}
}
