/*
 * Gives a character occasional ambient sounds and a particle effect tied to the game state. Each
 * frame Update runs a timed random sound roll and shows the particle object only in the main menu
 * or in game. PlayRandomSound plays a clip on demand, with no timer or chance roll.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterRandomEffect : MonoBehaviour {
	public GameObject particleEffect;
	public AudioSource my_Audio;
	public List<AudioClip> randomCharacterSound;
	public float soundChance = 0;
	/// <summary>
	/// Seconds until the next sound roll: the first roll comes after 4 seconds, later ones every 5.
	/// </summary>
	float randomSoundTimer = 4;
	// Use this for initialization
	void Start () {
		my_Audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {

		RandomSound();
		ParticleEffectController();
	}

	void RandomSound(){

		// While on the character page or muted, the timer is paused, not reset.
		if(GameMaster.instance.GameStatus == GameMaster.GamePlayStatus.CharacterPage){
			return;
		}

		if(GameMaster.instance.MuteSound){
			return;
		}



		randomSoundTimer -= Time.deltaTime;

		if(randomSoundTimer <= 0){
			randomSoundTimer = 5;

			if(randomCharacterSound.Count <= 0){
				return;
			}
			// Random.Range with ints excludes the upper bound, so this draws 0 to 99: a
			// soundChance of 25 passes 25 times in 100.
			if(Random.Range(0,100) < soundChance){
				if(!my_Audio.isPlaying){	
					my_Audio.clip = randomCharacterSound[Random.Range(0,randomCharacterSound.Count)];
					my_Audio.Play();
				}
			}
		}
	}

	public void PlayRandomSound(){
		if(randomCharacterSound.Count <= 0){
			return;
		}

		if(my_Audio.isPlaying || GameMaster.instance.MuteSound){
			return;
		}

		my_Audio.clip = randomCharacterSound[Random.Range(0,randomCharacterSound.Count)];
		my_Audio.Play();
	}

	void ParticleEffectController(){
		if(particleEffect == null){
			return;
		}
	
		if(particleEffect.activeSelf == false){
			if(GameMaster.instance.GameStatus == GameMaster.GamePlayStatus.MainMenu || GameMaster.instance.GameStatus == GameMaster.GamePlayStatus.InGame)
				particleEffect.SetActive(true);
		} else{
			if(GameMaster.instance.GameStatus != GameMaster.GamePlayStatus.MainMenu && GameMaster.instance.GameStatus != GameMaster.GamePlayStatus.InGame){
				particleEffect.SetActive(false);
			}
		}
	}
}
