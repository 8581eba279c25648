using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Turns the player's height into the score, shows it as digit objects and keeps the record at game over.
/// </summary>
public class Scoring : MonoBehaviour {

	public static Scoring instance {get; private set;}

	public List<GameObject> allNumber;

	float numberPos_X;
	List<GameObject> previousNumber = new List<GameObject>();
	int currentScore;

	void Awake () {
		instance = this;
	}

	void OnEnable () {
		GameMaster.GameOverEvent += SaveHighScore;
	}

	void OnDisable () {
		GameMaster.GameOverEvent -= SaveHighScore;
	}

	void Start () {
		showScore(currentScore);
	}

	public void ScoreCounting(float height){
		// One point for every 4 units of height; the score never goes down.
		int score = (int)(height / 4);
		if(score > currentScore){
			currentScore = score;
			GameMaster.instance.CurrentScore = currentScore;
			showScore(currentScore);
		}
	}

	void SaveHighScore(){
		if(GameMaster.instance.CurrentScore > GameMaster.instance.HighestScore){
			GameMaster.instance.HighestScore = GameMaster.instance.CurrentScore;
		}
	}

	void showScore(int score_int){

		string score_str = score_int.ToString();

		numberPos_X = 0;

		foreach(GameObject i in previousNumber){
			Destroy(i);
		}

		previousNumber.Clear();

		foreach(char c in score_str){
			int num = c;
			num = num - 48;

			GameObject number_clone = (GameObject)Instantiate(allNumber[num],transform.position,Quaternion.identity);
			number_clone.transform.parent = transform;
			number_clone.transform.localPosition = new Vector3(numberPos_X,0,0);
			number_clone.transform.localScale = new Vector3(1f,1f,1f);
			number_clone.transform.localRotation = Quaternion.identity;
			previousNumber.Add(number_clone);
			numberPos_X -=3;
		}
	}
}
