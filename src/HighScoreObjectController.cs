using UnityEngine;

public class HighScoreObjectController : MonoBehaviour {

	private int highScore;
	// Use this for initialization
	
	
	
	void Start () {
		highScore = GameMaster.instance.HighestScore;
		if (highScore > 1) {
			// Height is the score times 4. A score of 10 gives y = 40. Scores of 0 and 1 leave the
			// position unchanged.
			this.transform.position = new Vector3(transform.position.x, highScore * 4,transform.position.z); //adjust heightOfLandscape by using this coefficient
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
