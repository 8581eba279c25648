/*
 * Checks how platforms and scenery chunks are stacked and recycled, and how recycling unlocks
 * platform levels. Shown returns the active children sorted by height, and RecycleLowest enters
 * the lowest platform into the generator's trigger. The tests then compare the heights, the
 * private unlock counter and the chances per level.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlatformTests : GameTest {

	// The shown platforms, or the shown scenery chunks, from the lowest up.
	static List<Transform> Shown(string root) {
		List<Transform> shown = new List<Transform>();
		// The root name selects which list is built; any other name gives an empty list.
		for (int i = 0; root == "Platforms" && i < Find(root).transform.childCount; i++) {
			shown.Add(Find(root).transform.GetChild(i));
		}
		// Exactly six pooled chunks are read, named Scenery 0 to Scenery 5.
		for (int i = 0; root == "Scenery" && i < 6; i++) {
			shown.Add(Find("Scenery " + i).transform);
		}
		shown.RemoveAll(t => !t.gameObject.activeSelf);
		shown.Sort((a, b) => a.position.y.CompareTo(b.position.y));
		return shown;
	}

	// The lowest platform's trigger child enters the generator's trigger, as when the camera climbs past it.
	static Transform RecycleLowest() {
		Transform lowest = Shown("Platforms")[0];
		EngineHost.Trigger(Find("Platform Generator"), lowest.FindChild("Collision Trigger").gameObject);
		return lowest;
	}

	[Fact]
	public void FiveStackedPlatformsRecycleAndSceneryIsPooled() {
		Run("wait 0.1");
		List<Transform> platforms = Shown("Platforms");
		Assert.Equal(5, platforms.Count);
		for (int i = 0; i < 5; i++) {
			// The five platforms stand at heights 12, 18, 24, 30 and 36.
			Assert.Equal(12 + 6 * i, platforms[i].position.y);
			// Negative x scale, meaning a mirrored platform, is allowed.
			Assert.Equal(1, Mathf.Abs(platforms[i].localScale.x));
			int live = 0;
			foreach (PlatformPresentController present in platforms[i].GetComponentsInChildren<PlatformPresentController>()) {
				live += present.CanRedeem() ? 1 : 0;
			}
			// A platform may hold at most one present that can still be redeemed.
			Assert.True(live <= 1);
		}
		Transform lowest = RecycleLowest();
		Assert.Contains("RecyclePlatform : " + lowest.name, EngineHost.Log);
		platforms = Shown("Platforms");
		Assert.Equal(5, platforms.Count);
		// The platform that was at 12 is placed on top, at 36 + 6 = 42.
		Assert.Equal(18, platforms[0].position.y);
		Assert.Equal(42, platforms[4].position.y);

		List<Transform> scenery = Shown("Scenery");
		Assert.Equal(4, scenery.Count);
		Assert.InRange(scenery[0].position.y, 10, 20);
		for (int i = 1; i < 4; i++) {
			Assert.InRange(scenery[i].position.y - scenery[i - 1].position.y, 10, 20);
		}
		// Putting the rig 33 above the lowest chunk makes that chunk move to the top.
		Find("Camera Rig").transform.position = new Vector3(0, scenery[0].position.y + 33, 0);
		Run("wait 0.1");
		List<Transform> now = Shown("Scenery");
		Assert.Equal(4, now.Count);
		Assert.Equal(scenery[1], now[0]);
		Assert.InRange(now[3].position.y - scenery[3].position.y, 10, 20);
	}

	[Fact]
	public void LevelsUnlockOnePerRecycleAndChancesGrowToTheirCap() {
		Run("wait 0.1");
		PlatformGenerator generator = Find("Platform Generator").GetComponent<PlatformGenerator>();
		// The counter is private, so it is read through reflection.
		FieldInfo unlocked = typeof(PlatformGenerator).GetField("nextUnlockLevel", BindingFlags.NonPublic | BindingFlags.Instance);
		Master.CurrentScore = 12;
		RecycleLowest();
		Assert.Equal(2, unlocked.GetValue(generator));
		Assert.Equal(new float[] { 100, 31, 20 }, generator.allLevel.ConvertAll(l => l.currentChance));
		RecycleLowest();
		Assert.Equal(3, unlocked.GetValue(generator));
		Master.CurrentScore = 300;
		RecycleLowest();
		// A score of 300 raises the chances to their caps and no further.
		Assert.Equal(new float[] { 100, 60, 40 }, generator.allLevel.ConvertAll(l => l.currentChance));
	}
}
