/*
 * Drives the character page through scripts given to Run, whose lines such as wait, click,
 * trigger, press, drag, release, finger and seed act on scene objects by name. Results are then
 * checked on Master, on objects found by name or path, on PlayerPrefs and on what FlurryAnalytics
 * recorded. Open is the usual prefix that brings the page up. Row is looked up again on every read
 * because its local x is the scroll position, and slot i sits at local x i * 1.5 inside it.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class CharacterPageTests : GameTest {

	/// <summary>
	/// Waits, clicks the character button, then waits 0.3 s so the page has opened before a test's
	/// own steps run.
	/// </summary>
	const string Open = "wait 0.2\nclick \"Character Button\"\nwait 0.3\n";

	static Transform Row { get { return Find("Slot Row").transform; } }

	/// <summary>
	/// Reads activeSelf, so it gives the object's own flag even if a parent is hidden.
	/// </summary>
	static bool Shown(string name) {
		return Find(name).activeSelf;
	}

	[Fact]
	public void OpensFocusesAndPicksACharacter() {
		// The short wait comes before Master is touched, and the pug is added before the page
		// opens, so the loop below expects a slot for it as well.
		Run("wait 0.2");
		Master.AddNewCharacterToList("character_pug");
		int current = Master.allCharacter.FindIndex(c => c.name == Master.CurrentCharacter);
		Run(Open);
		Assert.Equal(GameMaster.GamePlayStatus.CharacterPage, Master.GameStatus);
		// The row is shifted left by one slot spacing per index so the current slot lands at the
		// row's origin: with current 2 the row sits at x -3 and slot 2 at local x 3.
		Assert.Equal(-current * 1.5f, Row.localPosition.x, 3);
		for (int i = 0; i < Master.allCharacter.Count; i++) {
			Transform slot = Row.FindChild(i.ToString());
			Assert.Equal(i * 1.5f, slot.localPosition.x, 3);
			Assert.Equal(Master.allCharacter[i].name, slot.GetChild(0).name);
			bool owned = Master.ownedCharacter.Contains(slot.GetChild(0).name);
			// Owned characters are tinted white and unowned ones grey through the first material
			// of the slot's blink controller.
			Assert.Equal(owned ? Color.white : Color.grey, slot.GetComponentInChildren<PlayerBlinkController>().characterMateriala[0].material.color);
		}

		AudioSource scroll = Find("Focus Trigger").GetComponent<AudioSource>();
		// Focusing the slot that is already current plays no scroll sound; focusing another one
		// plays the clip named scroll exactly once.
		Run("trigger \"Focus Trigger\" " + current + "\nwait 0.3");
		Assert.Empty(scroll.played);
		Run("trigger \"Focus Trigger\" 13\nwait 0.5");
		Assert.Equal("scroll", scroll.played.Single().name);
		// Slot 13 is the pug added above. The focused slot moves onto Focus Point at scale 1.5,
		// while the slot that lost focus goes back to its own place, index * 1.5, at scale 0.5.
		Transform pug = Find("Select Character/13").transform;
		Assert.True(Vector3.Distance(pug.position, Find("Focus Point").transform.position) < 0.01f);
		Assert.Equal(1.5f, pug.localScale.x, 2);
		Transform left = Row.FindChild(current.ToString());
		Assert.Equal(current * 1.5f, left.localPosition.x, 2);
		Assert.Equal(0.5f, left.localScale.x, 2);
		// Exactly one root named name_ is cloned for the focused character and placed at Naming
		// Pos.
		GameObject name = EngineHost.Roots.Single(r => r.name.StartsWith("name_"));
		Assert.Equal("name_character_pug(Clone)", name.name);
		Assert.Equal(Find("Naming Pos").transform.position, name.transform.position);
		Assert.Equal("number_2(Clone)", Find("Number Pos").transform.GetChild(0).name);
		// The pug was added as owned, so Pick is shown and Buy is hidden.
		Assert.True(Shown("Pick Button"));
		Assert.False(Shown("Buy Button"));

		// Picking returns to the main menu, puts the pug model under Player, saves its name, takes
		// the fog colour from the pug theme and logs the Pick Character event with the name.
		Run("click \"Pick Button\"\nwait 0.3");
		Assert.Equal(GameMaster.GamePlayStatus.MainMenu, Master.GameStatus);
		Assert.False(Shown("Character Page"));
		Assert.Equal("character_pug", Master.CurrentCharacterInUsed);
		Assert.NotNull(Find("Player/character_pug"));
		Assert.Equal("character_pug", PlayerPrefs.GetString("currentCharacterName"));
		Assert.Equal(ChangeThemeController.instance.pug.fog_Normal.fog_color, RenderSettings.fogColor);
		Assert.Equal("Pick Character", FlurryAnalytics.events.Last());
		Assert.Equal("character_pug", FlurryAnalytics.parameters.Last()["Picked"]);
	}

	[Fact]
	public void DraggingScrollsAndOnlyAQuickReleaseGlidesToTheLimit() {
		Run(Open);
		// Repeats the same gesture with the finger setting off and then on.
		foreach (string finger in new[] { "off", "on" }) {
			float start = Row.localPosition.x;
			// A drag held for 0.3 s must move the row left by more than one slot spacing of 1.5.
			Run("finger " + finger + "\npress \"Scroll Area\"\ndrag 640 960\nwait 0.3");
			float slow = Row.localPosition.x;
			Assert.True(slow < start - 1.5f);
			// Releasing after holding still leaves the row where it was, to 2 decimals.
			Run("release\nwait 0.5");
			Assert.Equal(slow, Row.localPosition.x, 2);
		}

		// With no wait between drag and release, the row has not yet passed -20 right after
		// release.
		Run("press \"Scroll Area\"\ndrag 1080 960\nrelease");
		Assert.True(Row.localPosition.x > -20);
		Run("wait 1");
		// A second later it has glided to the last slot: with 20 characters that is x = -19 * 1.5
		// = -28.5.
		Assert.Equal(-(Master.allCharacter.Count - 1) * 1.5f, Row.localPosition.x, 3);
	}

	[Fact]
	public void UnownedSlotShowsTheBuyIconAndBackKeepsTheCharacter() {
		Run(Open);
		string before = Master.CurrentCharacterInUsed;
		int owned = Master.allCharacter.FindIndex(c => c.name == before);
		// Slot 20 is not owned, so only the Buy button shows; refocusing the owned current slot
		// brings Pick back.
		Run("trigger \"Focus Trigger\" 20\nwait 0.2");
		Assert.True(Shown("Buy Button"));
		Assert.False(Shown("Pick Button"));
		Run("trigger \"Focus Trigger\" " + owned + "\nwait 0.2");
		Assert.True(Shown("Pick Button"));
		Assert.False(Shown("Buy Button"));

		// The back button leaves the in-use character unchanged, and the row keeps a single child
		// afterwards.
		Run("click \"Character Back Button\"\nwait 0.3");
		Assert.Equal(GameMaster.GamePlayStatus.MainMenu, Master.GameStatus);
		Assert.False(Shown("Character Page"));
		Assert.Equal(before, Master.CurrentCharacterInUsed);
		Assert.Equal(1, Row.childCount);
	}

	[Fact]
	public void DicePickSavesRandomAndEachLoadStartsWithAnOwnedCharacter() {
		Run("wait 0.2");
		// Two more owned characters give the random pick another owned choice besides the current
		// one.
		Master.AddNewCharacterToList("character_pug");
		Master.AddNewCharacterToList("character_panda");
		string before = Master.CurrentCharacterInUsed;
		Run(Open + "trigger \"Focus Trigger\" dice\nwait 0.3");
		Assert.True(Shown("Pick Button"));
		Assert.Equal("name_dice(Clone)", EngineHost.Roots.Single(r => r.name.StartsWith("name_")).name);
		Run("click \"Pick Button\"\nwait 0.3");
		// A dice pick saves the word Random and logs it as the picked value, while the character
		// in use becomes a different owned one.
		Assert.Equal("Random", PlayerPrefs.GetString("currentCharacterName"));
		Assert.Equal("Random", FlurryAnalytics.parameters.Last()["Picked"]);
		Assert.Contains(Master.CurrentCharacterInUsed, Master.ownedCharacter);
		Assert.NotEqual(before, Master.CurrentCharacterInUsed);
		Run("click \"Character Button\"\nwait 0.3");
		// Reopening the page with Random saved sets the row to x +1.5, which puts local x -1.5,
		// one step before slot 0, at the origin.
		Assert.Equal(1.5f, Row.localPosition.x, 3);

		// Four seeded reloads: each keeps Random as the saved choice and starts with an owned
		// character whose model is under Player.
		for (int seed = 1; seed <= 4; seed++) {
			Run("seed " + seed);
			EngineHost.LoadLevel("MainGame");
			Run("wait 0.1");
			Assert.Equal("Random", Master.CurrentCharacter);
			Assert.Contains(Master.CurrentCharacterInUsed, Master.ownedCharacter);
			Assert.NotNull(Find("Player/" + Master.CurrentCharacterInUsed));
		}
	}
}
