/*
 * Plays coin, score and game over scenes through Run scripts, first seeding saved prefs with Saved
 * where the counts matter. Results are checked on Master, on PlayerPrefs, on analytics and on the
 * digit clones the scene spawns, which Digits reads and Number builds for comparison. A coin
 * counts once it reaches Coin Collect Point, and at game over the match coins are saved at once
 * while the coin bar counts up to them over about a second. Other tests cover the play button
 * reload, the 1000 coin prize, presents, the spinner heart, character swaps and how a loose coin
 * moves.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class CoinAndGameOverTests : GameTest {

	/// <summary>
	/// Collects the names of every transform under parent, the parent included, that start with
	/// number_, in hierarchy order.
	/// </summary>
	static string[] Digits(string parent) {
		return Find(parent).GetComponentsInChildren<Transform>().Select(t => t.name).Where(n => n.StartsWith("number_")).ToArray();
	}

	/// <summary>
	/// Expected digit clone names, one per decimal digit: 41 gives number_4(Clone),
	/// number_1(Clone).
	/// </summary>
	static string[] Number(int n) {
		return n.ToString().Select(c => "number_" + c + "(Clone)").ToArray();
	}

	/// <summary>
	/// Writes the owned list, coin total and high score into PlayerPrefs before any Run, so the
	/// game starts from them.
	/// </summary>
	static void Saved(int coins, int record) {
		PlayerPrefsX.SetStringArray("ownedCharacter", new[] { "character_cat" });
		PlayerPrefs.SetInt("currentCoin", coins);
		PlayerPrefs.SetInt("highestScore", record);
	}

	[Fact]
	public void ACoinTouchedByThePlayerFliesToTheCounter() {
		// Touching the coin marks it collected and plays its coin clip; only reaching Coin Collect
		// Point pays and destroys it.
		Run("wait 0.1\ntrigger PlayerCollider Coin");
		GameObject coin = Find("Coin");
		Assert.True(coin.GetComponent<EnemyBehaviour>().collected);
		Assert.Contains(coin.GetComponent<EnemyBehaviour>().coin_AudioClip, coin.GetComponent<AudioSource>().played);
		Run("wait 0.3\ntrigger Coin \"Coin Collect Point\"\nwait 0.1");
		// Uses the Object == operator, under which a destroyed object equals null.
		Assert.True(coin == null);
		Assert.Equal(1, Master.CurrentMatchCoin);
		Assert.Equal(Number(1), Digits("Coin Counter"));
	}

	[Fact]
	public void GameOverShowsScoreRecordAndCountsMatchCoinsOntoTheBar() {
		Saved(40, 1);
		// Press and release start play, then the player lands on a platform and takes one coin;
		// 2.1 s gives it time to be counted.
		Run("press\nwait 0.5\nrelease\nwait 0.6\ncollide Player platform_normal\ntrigger PlayerCollider Coin\nwait 2.1");
		int score = Master.CurrentScore;
		Assert.True(score > 1);
		Assert.Equal(1, Master.CurrentMatchCoin);
		Run("trigger PlayerCollider \"Dead Line\"\nwait 0.1\ntrigger PlayerCollider Coin");
		Assert.Equal(GameMaster.GamePlayStatus.GameOver, Master.GameStatus);
		// After death the same coin can no longer be collected.
		Assert.False(Find("Coin").GetComponent<EnemyBehaviour>().collected);
		Assert.True(Find("Game Over Page").activeSelf);
		Assert.False(Find("Pause Button").activeSelf);
		Assert.Empty(Find("Player").GetComponentsInChildren<CharacterAnimationController>());
		Assert.Equal(score, Master.HighestScore);
		Assert.Equal(score, PlayerPrefs.GetInt("highestScore"));
		// The high score marker stands at 4 units per point of the record: a record of 50 puts it
		// at y 200, as a later test checks.
		Assert.Equal(score * 4, Find("High Score Object").transform.position.y, 3);
		int over = FlurryAnalytics.events.IndexOf("Game Over");
		Assert.Equal(score.ToString(), FlurryAnalytics.parameters[over]["Score"]);
		Assert.Equal(Number(score), Digits("Final Score"));
		Assert.Equal(Number(score), Digits("Record"));
		// 40 saved plus 1 match coin is saved as 41 straight away, but the bar still shows 40
		// until its count-up ends after about 1.2 s, and the match counter is reset to 0.
		Assert.Equal(41, PlayerPrefs.GetInt("currentCoin"));
		Assert.Equal(Number(40), Digits("Coin Bar"));
		Run("wait 1.2");
		Assert.Equal(Number(41), Digits("Coin Bar"));
		Assert.Equal(Number(0), Digits("Coin Counter"));
		// The gacha box stays hidden below 1000 coins.
		Assert.False(Find("Gacha Box Button").activeSelf);
	}

	[Fact]
	public void PlayReloadsTheGameKeepingProgress() {
		Saved(40, 7);
		Run("trigger PlayerCollider Coin\nwait 2.1\ntrigger PlayerCollider \"Dead Line\"\nwait 1.5\nclick \"Play Button\"\nwait 0.6");
		GameMaster first = Master;
		// 0.6 s after Play, the transition overlay has started to show.
		Assert.True(Find("Game Over Transition").GetComponent<Renderer>().material.color.a > 0);
		Run("wait 1");
		// A second later the level has reloaded into a new GameMaster with score 0, while coins,
		// record and owned characters come back from the saved values.
		Assert.NotSame(first, Master);
		Assert.Equal(0, Master.CurrentScore);
		Assert.Equal(GameMaster.GamePlayStatus.MainMenu, Master.GameStatus);
		Assert.Equal(41, Master.CurrentCoin);
		Assert.Equal(7, Master.HighestScore);
		Assert.Equal(new[] { "character_cat" }, Master.ownedCharacter);
		Assert.False(Find("Game Over Page").activeSelf);
		// The music and ambient roots each exist exactly once after the reload, with no second
		// copy added.
		Assert.Single(EngineHost.Roots, r => r.name == "Background Music");
		Assert.Single(EngineHost.Roots, r => r.name == "Enviroment Sound");
	}

	[Fact]
	public void AtAThousandCoinsTheBarShowsThePrizeBoxAndPlayOpensTheGachapon() {
		Saved(998, 50);
		// 998 saved plus 2 match coins reaches 1000 at game over, which also asks once for a
		// review.
		Run("trigger PlayerCollider Coin\nwait 2.1\ntrigger PlayerCollider Coin\nwait 2.1");
		Assert.Equal(2, Master.CurrentMatchCoin);
		Run("trigger PlayerCollider \"Dead Line\"\nwait 0.1");
		Assert.Equal(1000, PlayerPrefs.GetInt("currentCoin"));
		Assert.Equal(1, EtceteraAndroid.reviewPrompts);
		Assert.Equal(200, Find("High Score Object").transform.position.y, 3);
		Assert.False(Find("Gacha Box Button").activeSelf);
		// The prize box button appears only after the bar has counted up, about 1.1 s later.
		Run("wait 1.1");
		Assert.True(Find("Gacha Box Button").activeSelf);
		Assert.Equal(Number(1000), Digits("Coin Bar"));
		GameMaster master = Master;
		// At 1000 coins Play opens the Gachapon page on the same GameMaster instead of reloading
		// the level.
		Run("click \"Play Button\"\nwait 2");
		Assert.Same(master, Master);
		Assert.True(Find("Gachapon Page").activeSelf);
		Assert.False(Find("Game Over Page").activeSelf);
	}

	[Fact]
	public void APresentRedeemsOnceIntoAStarBurstOfCoins() {
		// Seed 0 fixes the generated platforms, so the set of presents is the same on every run.
		Run("seed 0\npress\nwait 0.5\nrelease\nwait 0.6");
		Assert.Equal(GameMaster.GamePlayStatus.InGame, Master.GameStatus);
		PlatformPresentController[] presents = Find("Platforms").GetComponentsInChildren<PlatformPresentController>();
		GameObject player = Find("PlayerCollider");
		// Every present is touched in two rounds, yet only one Get Present event and one star
		// burst appear, so a present redeems just once.
		for (int round = 0; round < 2; round++) {
			foreach (PlatformPresentController present in presents) {
				EngineHost.Trigger(player, present.gameObject);
				EngineHost.Untrigger(player, present.gameObject);
			}
			Assert.Single(FlurryAnalytics.events, e => e == "Get Present");
			Assert.Single(EngineHost.Roots, r => r.name == "Star Explode(Clone)");
		}
		// The redeem slows time to 0.08 with the player audio pitch matched, and both are back at
		// 1 after 2 s.
		Assert.Equal(0.08f, Time.timeScale);
		Assert.Equal(0.08f, Find("Player").GetComponent<AudioSource>().pitch);
		Run("wait 2");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, Find("Player").GetComponent<AudioSource>().pitch);
		PlatformPresentStarBehaviour[] stars = Find("Star Explode(Clone)").GetComponentsInChildren<PlatformPresentStarBehaviour>();
		Assert.Equal(5, stars.Length);
		foreach (PlatformPresentStarBehaviour star in stars) {
			EngineHost.Trigger(star.gameObject, Find("Coin Collect Point"));
		}
		// Each of the 5 stars reaching the collect point pays, for a total between 5 and 15 match
		// coins.
		Assert.InRange(Master.CurrentMatchCoin, 5, 15);
	}

	[Fact]
	public void ASpinningPlatformSometimesDropsAHeartThatPaysACoin() {
		Run("seed 5\nwait 0.1");
		GameObject spinner = Find("Spinner");
		// Activates the spinner's parent so the spinner can be triggered.
		spinner.transform.parent.gameObject.SetActive(true);
		GameObject heart = null;
		// Seed 5 fixes the random drops; this tries at most 200 spins, each followed by 1.1 s,
		// until a heart clone appears.
		for (int i = 0; i < 200 && heart == null; i++) {
			Run("trigger PlayerCollider Spinner\nuntrigger PlayerCollider Spinner\nwait 1.1");
			heart = GameObject.Find("Currency Heart(Clone)");
		}
		Assert.NotNull(heart);
		Assert.Single(spinner.GetComponent<AudioSource>().played);
		// The heart's child reaching the collect point destroys the heart clone and pays one coin.
		Run("trigger \"Currency Heart(Clone)/Heart\" \"Coin Collect Point\"\nwait 0.1");
		Assert.True(heart == null);
		Assert.Equal(1, Master.CurrentMatchCoin);
	}

	[Fact]
	public void APresentSwapWithSeveralOwnedPicksAnotherOwnedCharacterAndIsNotSaved() {
		PlayerPrefsX.SetStringArray("ownedCharacter", new[] { "character_cat", "character_pug", "character_panda" });
		PlayerPrefs.SetString("currentCharacterName", "character_cat");
		Run("press\nwait 0.5\nrelease\nwait 0.6");
		Assert.Equal(GameMaster.GamePlayStatus.InGame, Master.GameStatus);
		PlayerBehaviour player = Find("Player").GetComponent<PlayerBehaviour>();
		// Twenty swaps each change to a different owned character and leave exactly one model with
		// a blink controller under Player.
		for (int i = 0; i < 20; i++) {
			string before = Master.CurrentCharacterInUsed;
			player.ChangeCharacter(-1);
			Run("wait 0.02");
			Assert.NotEqual(before, Master.CurrentCharacterInUsed);
			Assert.Contains(Master.CurrentCharacterInUsed, Master.ownedCharacter);
			Assert.Single(Find("Player").GetComponentsInChildren<PlayerBlinkController>());
		}
		// Swaps are not written back to the saved choice.
		Assert.Equal("character_cat", PlayerPrefs.GetString("currentCharacterName"));
	}

	[Fact]
	public void AnUncollectedCoinWandersTurnsAtWallsFollowsTreadmillsAndFades() {
		Run("wait 0.1");
		Transform coin = Find("Coin").transform;
		float x = coin.position.x;
		// On a normal platform the coin walks right at about 3 to 5 units per second, so 1.5 to
		// 2.5 units in 0.5 s.
		Run("collide Coin platform_normal\nwait 0.5");
		Assert.InRange(coin.position.x - x, 1.5f, 2.5f);
		// Its side touching the right wall turns it around to the same speed leftward.
		Run("trigger \"Coin/Coin Side\" \"Right Wall\"\ncollide \"Coin/Coin Side\" \"Right Wall\"");
		x = coin.position.x;
		Run("wait 0.5");
		Assert.InRange(coin.position.x - x, -2.5f, -1.5f);
		// On treadmill C it moves left about 7 to 9 units per second, so 3.5 to 4.5 units in 0.5
		// s.
		Run("collide Coin platform_treadmill_C");
		x = coin.position.x;
		Run("wait 0.5");
		Assert.InRange(coin.position.x - x, -4.5f, -3.5f);
		Animation star = coin.GetComponent<EnemyBehaviour>().star_Animation;
		// After another 8.5 s the star plays its disappear animation while the coin still exists,
		// and 3.1 s later it is destroyed.
		Run("wait 8.5");
		Assert.True(star.IsPlaying("Star_Dissappear"));
		Assert.True(coin != null);
		Run("wait 3.1");
		Assert.True(coin == null);
	}
}
