/*
 * Spawns one digit prefab per character of the current score as children, each 3 units further
 * along negative X; scoringPos moves along positive X by half the span up to the last digit, e.g.
 * 1.5 for a two-digit score.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndgameShowScore : MonoBehaviour {

	public List<GameObject> allNumber;

	public Transform scoringPos;
	private float numberPos_X = 0;
	// Use this for initialization
	void Start () {
		showScore(GameMaster.instance.CurrentScore);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void showScore(int score_int){
		string score_string = score_int.ToString();
		
		numberPos_X = 0;
		
		foreach (char c in score_string)
		{
			// Subtracting the code of '0' turns the digit character into its index in allNumber,
			// so '7' picks allNumber[7].
			int i = c;
		    i -= 48;
		    
		    scoringPos.localPosition = new Vector3( -(numberPos_X)/2,0,0  );
		    
			GameObject number =  (GameObject)Instantiate(allNumber[i], transform.position, Quaternion.identity);
		    number.transform.parent = transform;
		    number.transform.localPosition = new Vector3(numberPos_X,0,0);
		    number.transform.localScale = new Vector3(1,1,1);
			number.transform.localRotation = Quaternion.identity;
		    numberPos_X -=3;
		}
	}
}
