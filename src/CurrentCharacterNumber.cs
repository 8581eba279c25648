/*
 * Shows how many characters are owned as a row of digit objects, using GameMaster's owned count
 * whatever value is passed in. Each call destroys the previous digits and builds new ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurrentCharacterNumber : MonoBehaviour {

	public static CurrentCharacterNumber instance{get; private set;}

	public List<GameObject> allNumber;
	public Transform CharacterNumPos;
	
	float numberPos_X;
	List<GameObject> previousNumber;

	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	void Start () {

		previousNumber = new List<GameObject>();		
	}

	public void ChangeCurrentCharacterNumber(int characterNum){
		characterNum = GameMaster.instance.ownedCharacter.Count;

		string num_str = characterNum.ToString();

		numberPos_X = 0;


		foreach(GameObject i in previousNumber){
			Destroy(i);
		}

		previousNumber.Clear();

		foreach(char c in num_str){
			int num = c;
			num = num - 48;

			// The holder moves 3.5 units per digit while each new digit sits 3.5 further back
			// inside it, so the last digit ends at the holder's origin: for 12, '1' ends at 3.5
			// and '2' at 0.
			CharacterNumPos.localPosition = new Vector3(-numberPos_X,0,0);

			GameObject number_clone = (GameObject)Instantiate(allNumber[num],transform.position,Quaternion.identity);
			number_clone.transform.parent = CharacterNumPos;
			number_clone.transform.localPosition = new Vector3(numberPos_X,0,0);
			number_clone.transform.localScale = new Vector3(1f,1f,1f);
			number_clone.transform.localRotation = Quaternion.identity;
			previousNumber.Add(number_clone);
			numberPos_X -=3.5f;
		}

	}




	void Update () {

	
	}
}
