/*
 * On Start, awards a random 300 to 700 coins to both CoinController and the coin bar and spells
 * the amount as child digit objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdvertisementNumberFont : MonoBehaviour {
	
	public List<GameObject> allNumber;
	public Transform scoringPos;
	
	float numberPos_X = 3;
	
	void Start () {
		GetCoin ();
	}
	
	void Update () {
	
	}
	
	public void GetCoin(){
		int coinAmount = Random.Range(300, 701);
		ShowAmount(coinAmount);
		CoinController.instance.AddCoin(coinAmount);
		CurrentCoinOnBar.instance.AddExtraCoin(coinAmount);
	}
	
	public void ShowAmount(int amount_int){
		string amount_string = amount_int.ToString();
		numberPos_X = 3;
		foreach (char digit in amount_string) {
			int digitIndex = digit;
			
			// Subtracting 48, the character code of '0', gives the digit's index, so allNumber
			// must hold the 0 to 9 prefabs in order.
			digitIndex -= 48;
			
			scoringPos.localPosition = new Vector3(-numberPos_X, 0, 0);
			GameObject instantiatedNumber = (GameObject)Instantiate(allNumber[digitIndex], transform.position, Quaternion.identity);
			instantiatedNumber.transform.parent = transform;
			instantiatedNumber.transform.localPosition = new Vector3(numberPos_X, 0, 0);
			instantiatedNumber.transform.localScale = new Vector3(1, 1, 1);
			instantiatedNumber.transform.localRotation = Quaternion.identity;
				
			// Digits step 3 units left: for 512, '5' sits at x 3, '1' at 0 and '2' at −3.
			numberPos_X -= 3;
		}//foreach end
	}//fun end
}
