/*
 * Animates the results bar that counts the match coins into the total. Start freezes the bar clip,
 * sets it by the old total and writes the new total to GameMaster at once. Update waits a second,
 * starts CoinController's drain, then raises the shown number each frame while moving the bar and
 * pulsing the digits.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurrentCoinOnBar : MonoBehaviour {

	public static CurrentCoinOnBar instance{get; private set;}

	public List<GameObject> allNumber;
	public Transform scoringPos;
	public Animation barAnimation, gachaBoxAnimation, numberScaleAnimation;
	public GameObject particle, particle2, gachaBox_Button;
	public AudioClip collectStarSound;
	public AudioSource myAudio;

	float numberPos_X;
	List<GameObject> previousNumber;
	bool startCountingCoin;
	int currentShowCoin, coinToAdd, totalShowCoin;
	float clearSpeedTimer = 1f;
	float countingTimer = 1;
	float countingSpeed = 1.5f;


	// Use this for initialization
	void Awake () {
		previousNumber = new List<GameObject>();	
		instance = this;
	}
	
	void Start () {
		barAnimation.Play();
		barAnimation["Take 001"].speed = 0;
		currentShowCoin = GameMaster.instance.CurrentCoin;
		coinToAdd = GameMaster.instance.CurrentMatchCoin;
		totalShowCoin = currentShowCoin + coinToAdd;
		Debug.Log("totalShowCoin : " + totalShowCoin);

		// The bar reaches 84% of the clip at 1000 coins, so 250 coins puts it at 0.21 of the clip
		// length.
		barAnimation["Take 001"].time = barAnimation["Take 001"].length * 0.84f * (Mathf.Min(currentShowCoin, 1000)/1000f);

		GameMaster.instance.CurrentCoin = totalShowCoin;
		showNumber(currentShowCoin);

	}

	// Update is called once per frame
	void Update () {

		CountingCoin();
	
	}

	void CountingCoin(){
		if(!startCountingCoin && currentShowCoin < totalShowCoin){
			//wait for current bar move, and star rotating refresh
			countingTimer -= Time.deltaTime;
			if(countingTimer <= 0){
				startCountingCoin = true;
				CoinController.instance.DecreaseCoin();
			}
			return;
		} else if(currentShowCoin >= totalShowCoin){
			//to prevent coin move too slow at last few Coin, 
			//so after few second, speed up the last few coin
			clearSpeedTimer -= Time.deltaTime;
			if(clearSpeedTimer <= 0){
				coinToAdd = 0;
			}
		}
		if(!particle.activeSelf){
			particle.SetActive(true);
			particle2.SetActive(true);
		}

		// Each frame adds the match coins times the frame time over countingSpeed, and at least 1:
		// 60 coins with a 0.02 s frame and speed 1.5 gives 0.8, raised to 1.
		float changeRate = coinToAdd * Time.deltaTime / countingSpeed;
		if(changeRate < 1){
			changeRate = 1;
		}

		currentShowCoin += (int)changeRate;
		if(currentShowCoin >= totalShowCoin){
			currentShowCoin = totalShowCoin;
			startCountingCoin = false;
			particle.SetActive(false);
			particle2.SetActive(false);
		} else { 
			// The pop animation restarts, with its sound, only once it has run for 0.05 s, so the
			// sound does not fire every frame.
			if(numberScaleAnimation["Take 001"].time >= 0.05f){
				numberScaleAnimation.Stop();
				myAudio.PlayOneShot(collectStarSound);
			}
			numberScaleAnimation.Play();
		}

		// At 1000 or more the bar is pinned full and the gacha box button appears.
		if(currentShowCoin >= 1000){
			barAnimation["Take 001"].time = barAnimation["Take 001"].length * 0.84f;
			gachaBox_Button.SetActive(true);
			if(!gachaBoxAnimation.isPlaying){
				gachaBoxAnimation.Play();
			}
		} else {
			barAnimation["Take 001"].time = barAnimation["Take 001"].length * 0.84f * (currentShowCoin/1000f);
		}
		
		showNumber(currentShowCoin);
	}

	public void AddExtraCoin(int amount){
		// Zeroing the timer skips the opening wait, and a speed of 0.5 counts three times faster
		// than the default 1.5.
		countingTimer = 0;
		coinToAdd += amount;
		totalShowCoin += amount;
		GameMaster.instance.CurrentCoin = totalShowCoin;
		countingSpeed = .5f;
	}

	void showNumber(int num_int){
		
		string num_str = num_int.ToString();
		
		numberPos_X = 0;
		
		foreach(GameObject i in previousNumber){
			Destroy(i);
		}
		previousNumber.Clear();
		
		foreach(char c in num_str){
			int num = c;
			num = num - 48;
			//print number on score bar
			//if we want to control score position, use another transform
			//as number parent, and move number position together
			scoringPos.localPosition = new Vector3(numberPos_X,0,0);
			
			GameObject number_clone = (GameObject)Instantiate(allNumber[num],transform.position,Quaternion.identity);
			number_clone.transform.parent = scoringPos;
			// Moving scoringPos for each digit also shifts the digits already under it, so the
			// last digit ends at its origin: for 123, scoringPos ends at 6 and '1', '2', '3' sit
			// at 6, 3 and 0.
			number_clone.transform.localPosition = new Vector3(-numberPos_X,0,0);
			number_clone.transform.localScale = new Vector3(1f,1f,1f);
			number_clone.transform.localRotation = Quaternion.identity;
			previousNumber.Add(number_clone);
			numberPos_X +=3;
		}
	}
}
