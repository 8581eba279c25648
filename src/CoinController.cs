/*
 * Keeps the coin count for the current match and draws it with one digit object per character.
 * AddCoin raises the count, copies it to GameMaster.CurrentMatchCoin and redraws. DecreaseCoin
 * starts a drain that Update runs until the count reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinController : MonoBehaviour {

	public static CoinController instance{get;private set;}

	public List<GameObject> allNumber;
	float numberPos_X;
	List<GameObject> previousNumber;
	int currentCoin;
	float starPosX;
	public GameObject currencyStar;
	bool startDecrease;
	float decreaseRate;
	// Use this for initialization
	void Start () {

		previousNumber = new List<GameObject>();	
		instance = this;
		currentCoin = 0;
		starPosX = currencyStar.transform.localPosition.x;
		showCoin(currentCoin);
	}
	
	// Update is called once per frame
	void Update () {

		DecreasingCoin();
	}

	public void AddCoin(int coinToAdd){
		currentCoin += coinToAdd;
		GameMaster.instance.CurrentMatchCoin = currentCoin;
		showCoin(currentCoin);
	}

	public void AddToTotalCoin(int coinToAdd){
		GameMaster.instance.CurrentCoin += coinToAdd;
	}

	public void DecreaseCoin(){
		startDecrease = true;
		// The drain removes the starting count over about 1.5 seconds, at a rate of at least 1 per
		// second.
		decreaseRate = currentCoin;
		if(decreaseRate < 1){
			decreaseRate = 1;
		}
	}

	void DecreasingCoin(){
		if(startDecrease){
			float f_currentCoin = currentCoin;
			f_currentCoin -= decreaseRate * Time.deltaTime /1.5f;
			// The cast truncates, so every frame drops at least one coin: 30 coins with a 0.02 s
			// frame gives 29.6, shown as 29.
			currentCoin = (int)f_currentCoin;
			if(currentCoin <= 0 ){
				currentCoin = 0;
				startDecrease = false;
			}
			showCoin(currentCoin);
		}

	}

	void showCoin(int coin_int){

		string coin_str = coin_int.ToString();
		
		numberPos_X = 0;

		foreach(GameObject i in previousNumber){
			Destroy(i);
		}

		previousNumber.Clear();
		
		foreach(char c in coin_str){
			int num = c;
			// Subtracting 48, the code of '0', turns a digit character into its index in
			// allNumber.
			num = num - 48;
			
			GameObject number_clone = (GameObject)Instantiate(allNumber[num],transform.position,Quaternion.identity);
			number_clone.transform.parent = transform;
			number_clone.transform.localPosition = new Vector3(numberPos_X,0,0);
			number_clone.transform.localScale = new Vector3(1f,1f,1f);
			number_clone.transform.localRotation = Quaternion.identity;
			previousNumber.Add(number_clone);
			// The star follows the last digit: for 42, '4' sits at x 0 and '2' at x -3, so the
			// star ends at -3 plus its start x.
			currencyStar.transform.localPosition = new Vector3(numberPos_X + starPosX,currencyStar.transform.localPosition.y,0);
			numberPos_X -=3;
		}
		
	}
}
