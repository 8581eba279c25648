/*
 * Plays a run through scripted input and reads the player's rigidbody, position, animations and
 * sound plays. This covers charge and release, passing up through a platform, landing, scoring,
 * wall turns, springs, the falling speed and treadmill belts. Speeds are checked frame by frame:
 * Frame is one 1/60 s step, and Gravity is the speed that one frame at 40 per second takes away.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using Xunit;

public class RunTests : GameTest {

	/// <summary>
	/// Gravity is 40 / 60, about 0.667.
	/// </summary>
	const float Frame = 1 / 60f, Gravity = 40 * Frame;

	static PlayerBehaviour Player => Find("Player").GetComponent<PlayerBehaviour>();
	static float Rise => Find("Player").GetComponent<Rigidbody>().velocity.y;
	static float X => Find("Player").transform.position.x;
	static GameObject Character => Find("Player").transform.FindChild(Master.CurrentCharacterInUsed).gameObject;
	/// <summary>
	/// Counts how many times the named clip was played on the source.
	/// </summary>
	static int Played(AudioSource source, string clip) => source.played.FindAll(c => c.name == clip).Count;

	[Fact]
	public void ChargeJumpPassThroughLandAndScoreStartTheRun() {
		Run("seed 1\nwait 0.1");
		GameObject platform = Find("platform_normal");
		Assert.Equal(12, platform.transform.position.y);
		Assert.True(Find("Character Button").activeSelf);
		Assert.False(Find("Pause Button").activeSelf);

		Run("press\nwait 0.6");
		Assert.True(Player.particleChargeEffect.activeSelf);
		Assert.Equal(1, Played(Player.my_Audio, "charge_jump"));
		Assert.Equal("charge_jump_loop", Player.my_Audio.clip.name);
		Assert.True(Player.my_Audio.loop && Player.my_Audio.isPlaying);
		Run("release");
		// 26 + 37 × 13 / 60 − 0.667 ≈ 33.35 is the rise one frame after the release.
		Assert.Equal(26 + 37 * 13 * Frame - Gravity, Rise, 2);
		Assert.False(Player.particleChargeEffect.activeSelf);
		Assert.Equal(1, Played(Player.my_Audio, "jump"));
		Assert.True(Character.GetComponent<Animation>().IsPlaying("My_jump_01"));

		float x = X;
		// The platform is met while the head trigger is inside it, so no landing happens and its
		// collider is switched off.
		Run("wait 0.3\ncollide Player platform_normal\ntrigger \"Head Trigger\" \"platform_normal/Collision Trigger\"");
		Assert.False(Character.GetComponent<Animation>().IsPlaying("My_jump_03"));
		Assert.Null(GameObject.Find("Landing Particle(Clone)"));
		Assert.False(platform.GetComponent<Collider>().enabled);
		Run("untrigger \"Head Trigger\" \"platform_normal/Collision Trigger\"\nwait 0.6\ntrigger \"Feet Trigger\" \"platform_normal/Collision Trigger\"");
		Assert.True(platform.GetComponent<Collider>().enabled);
		// 0.9 s of flight moves the player 6.3 sideways, which is 7 per second.
		Assert.Equal(7 * 0.9f, X - x, 1);
		Run("collide Player platform_normal");
		Assert.True(Character.GetComponent<Animation>().IsPlaying("My_jump_03"));
		Assert.NotNull(GameObject.Find("Landing Particle(Clone)"));
		Run("wait 0.4");
		Assert.Equal(0, Rise);
		// The player rests at height 13, on the platform at 12.
		Assert.Equal(13, Find("Player").transform.position.y, 2);

		Assert.Equal(3, Master.CurrentScore);
		Assert.NotNull(Find("Current Score/number_3(Clone)"));
		Assert.Equal(GameMaster.GamePlayStatus.InGame, Master.GameStatus);
		Assert.False(Find("Character Button").activeSelf);
		Assert.True(Find("Pause Button").activeSelf);
		int start = FlurryAnalytics.events.IndexOf("Start Game");
		Assert.Equal(Master.CurrentCharacterInUsed, FlurryAnalytics.parameters[start]["Character Used"]);
		Assert.True(Find("Camera Rig").transform.position.y > 0);

		x = X;
		Run("wait 0.5");
		// The player walks 2 in 0.5 s, which is 4 per second. Touching the right wall and then the
		// left wall reverses this to −2.
		Assert.Equal(2, X - x, 2);
		Run("trigger \"Side Trigger\" \"Right Wall\"\ntrigger \"Side Trigger\" \"Left Wall\"");
		x = X;
		Run("wait 0.5");
		Assert.Equal(-2, X - x, 2);

		// Past score 250 the camera chases at its cap of 3 a second.
		Master.CurrentScore = 400;
		Run("wait 3");
		float y = Find("Camera Rig").transform.position.y;
		Run("wait 2");
		Assert.Equal(6, Find("Camera Rig").transform.position.y - y, 0);
	}

	[Fact]
	public void FingerChargesAndJumps() {
		Run("finger on\npress\nwait 0.6");
		Assert.True(Player.particleChargeEffect.activeSelf);
		Assert.Equal("charge_jump_loop", Player.my_Audio.clip.name);
		Run("release");
		Assert.Equal(26 + 37 * 13 * Frame - Gravity, Rise, 2);
		Assert.Equal(1, Played(Player.my_Audio, "jump"));
		Assert.True(Character.GetComponent<Animation>().IsPlaying("My_jump_01"));
	}

	[Fact]
	public void ChargeRunsFrom26To39AndASpringAdds10() {
		Run("seed 2\nwait 0.1\npress\nwait 0.6\nrelease");
		Assert.Equal(26 + 37 * 13 * Frame - Gravity, Rise, 2);
		GameObject spring = Find("platform_spring");
		Assert.Equal(12, spring.transform.position.y);
		Run("wait 0.9\ncollide Player platform_spring");
		Assert.True(spring.GetComponent<Animation>().IsPlaying("animation_01"));

		Run("press\nwait 2");
		Material skin = Character.GetComponent<PlayerBlinkController>().characterMateriala[0].material;
		List<Color> colors = new List<Color>();
		for (int i = 0; i < 6; i++) {
			Run("wait 0.016");
			colors.Add(skin.color);
		}
		// Within six frames of a two-second hold, the skin shows pure red at least once.
		Assert.Contains(colors, c => c == Color.red);
		Run("release");
		// The charge is capped at 39, the spring adds 10, and one frame of gravity is then taken
		// off.
		Assert.Equal(39 + 10 - Gravity, Rise, 2);
		Assert.True(spring.GetComponent<Animation>().IsPlaying("animation_03"));
		Assert.Equal(1, Played(Player.my_Audio, "spring_jump"));
		Assert.Equal(1, Played(Character.GetComponent<AudioSource>(), Master.CurrentCharacterInUsed + "_voice"));

		// A release in the air only cancels the charge.
		Run("wait 0.2\npress\nwait 0.1");
		float rise = Rise;
		Run("release");
		// The release in the air only takes off one frame of gravity and does not jump again.
		Assert.Equal(rise - Gravity, Rise, 2);
		Assert.False(Player.particleChargeEffect.activeSelf);
		Assert.Equal(2, Played(Player.my_Audio, "jump"));

		Run("wait 3");
		// After three seconds of falling, the speed has reached −40 and does not go lower.
		Assert.Equal(-40 - Gravity, Rise, 2);
	}

	[Fact]
	public void TreadmillSpeedFollowsTheBeltAndSwapsOnTurning() {
		Run("wait 0.1");
		GameObject treadmill = Find("platform_treadmill_C");
		treadmill.SetActive(true);
		// (turned 180 degrees, mirrored, speed after landing; the player runs left after the first turn)
		float[,] cases = { { 0, 1, -8 }, { 180, 1, -1 }, { 0, -1, -1 }, { 180, -1, -8 } };
		for (int i = 0; i < cases.GetLength(0); i++) {
			treadmill.transform.eulerAngles = new Vector3(0, cases[i, 0], 0);
			treadmill.transform.localScale = new Vector3(cases[i, 1], 1, 1);
			// Leaving and landing again makes the belt's new angle and mirroring apply.
			Run("uncollide Player platform_treadmill_C\ncollide Player platform_treadmill_C");
			if (i == 0) {
				float start = X;
				Run("wait 0.5");
				// Before the first turn the belt carries the player right, at 1 per second.
				Assert.Equal(0.5f, X - start, 2);
				Run("trigger \"Side Trigger\" \"Right Wall\"\ntrigger \"Side Trigger\" \"Left Wall\"");
			}
			float x = X;
			Run("wait 0.5");
			Assert.Equal(cases[i, 2] * 0.5f, X - x, 2);
		}
	}
}
