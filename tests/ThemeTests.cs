/*
 * Checks that ChangeThemeController applies the theme that belongs to the current character:
 * material colors, the background material, fog color and range, and which of sixteen scenery
 * objects are active. AssertTheme compares all of these with a ThemeMaterial and a FogSetting, and
 * Swap switches character by its index in Master.allCharacter. The tests cover per-character
 * themes, rain fog that stays through a theme change, the test toggle between normal and IronMan,
 * and a swap during a run that leaves the theme unchanged until ChangeTheme is called at game
 * over.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ThemeTests : GameTest {

	static ChangeThemeController Themes { get { return ChangeThemeController.instance; } }

	static void AssertTheme(ChangeThemeController.ThemeMaterial theme, ChangeThemeController.FogSetting fog) {
		foreach (var list in new[] { theme.normalPlatform, theme.springPlatform, theme.steelPlatform, theme.TreadmillPlatform, theme.TriggerPlatform, theme.backgroundBigRock, theme.backgroundSmallRock, theme.others }) {
			foreach (ChangeThemeController.MaterialVariable variable in list) {
				Assert.Equal(variable.color, variable.material.color);
			}
		}
		Assert.Same(theme.background_Material, Themes.background_Image.material);
		Assert.Equal(fog.fog_color, RenderSettings.fogColor);
		Assert.Equal(fog.range_Start, RenderSettings.fogStartDistance);
		Assert.Equal(fog.range_End, RenderSettings.fogEndDistance);
		ChangeThemeController.BackgroundObject shown = theme.backgroundObject;
		// wanted and scenery are paired by index, so the two arrays must list the objects in the
		// same order.
		bool[] wanted = { shown.cloud, shown.root, shown.big_Rock, shown.small_Stone, shown.mario_Pipe, shown.mario_Floating_Wall, shown.mario_SideWall, shown.rainbow_BlinkStar, shown.rainbow_ParticleStar, shown.rainbow_Stone, shown.squirrel_Nuts, shown.pacman_Ghost, shown.rabbit_Carrot, shown.pug_Bone, shown.starfall, shown.panda_Rock };
		GameObject[] scenery = { Themes.cloud, Themes.root, Themes.big_Rock, Themes.small_Stone, Themes.mario_Pipe, Themes.mario_Floating_Wall, Themes.mario_SideWall, Themes.rainbow_BlinkingStar, Themes.rainbow_ParticleStar, Themes.rainbow_Stone, Themes.squirrel_Nut, Themes.pacman_Ghost, Themes.rabbit_Carrot, Themes.pug_Bone, Themes.rainbow_Starfall, Themes.panda_Rock };
		for (int i = 0; i < scenery.Length; i++) {
			Assert.Equal(wanted[i], scenery[i].activeSelf);
		}
	}

	static void Swap(string character) {
		PlayerBehaviour.instance.ChangeCharacter(Master.allCharacter.FindIndex(c => c.name == character));
	}

	[Fact]
	public void EachCharacterBringsItsTheme() {
		Run("wait 0.1");
		// Any character not in this map expects the normal theme. Several characters share the
		// mario theme.
		var own = new Dictionary<string, ChangeThemeController.ThemeMaterial> {
			{ "character_IronMan", Themes.ironMan }, { "character_pacMan", Themes.pacMan }, { "character_cubebro", Themes.mario },
			{ "character_gong", Themes.mario }, { "character_xi", Themes.mario }, { "character_fa", Themes.mario }, { "character_cai", Themes.mario },
			{ "character_unicorn", Themes.rainbow }, { "character_squirrel", Themes.squirrel }, { "character_rabbit_02", Themes.rabbit },
			{ "character_pug", Themes.pug }, { "character_panda", Themes.panda }
		};
		foreach (GameObject character in Master.allCharacter) {
			Swap(character.name);
			Run("wait 0.05");
			ChangeThemeController.ThemeMaterial theme;
			if (!own.TryGetValue(character.name, out theme)) {
				theme = Themes.normal;
			}
			AssertTheme(theme, theme.fog_Normal);
		}
	}

	[Fact]
	public void RainFogStaysForLaterThemesAndTheTestToggleSwitchesNormalAndIronMan() {
		Run("wait 0.1");
		Swap("character_pacMan");
		Themes.ChangeFog(ChangeThemeController.Weather.Rain);
		AssertTheme(Themes.pacMan, Themes.pacMan.fog_Rain);
		Assert.Contains("rain", EngineHost.Log);
		// Rain was set while pacMan was current, and panda's check expects panda's rain fog, so
		// the weather outlasts the theme change.
		Swap("character_panda");
		AssertTheme(Themes.panda, Themes.panda.fog_Rain);
		Themes.ChangeFog(ChangeThemeController.Weather.Normal);
		AssertTheme(Themes.panda, Themes.panda.fog_Normal);

		// Starting from panda, the first toggle gives IronMan and each further call alternates
		// between normal and IronMan.
		Themes.ChangeThemeTest();
		AssertTheme(Themes.ironMan, Themes.ironMan.fog_Normal);
		Themes.ChangeThemeTest();
		AssertTheme(Themes.normal, Themes.normal.fog_Normal);
		Themes.ChangeThemeTest();
		AssertTheme(Themes.ironMan, Themes.ironMan.fog_Normal);
	}

	[Fact]
	public void NoThemeChangeDuringARun() {
		Run("wait 0.1");
		Swap("character_chicken");
		// Pressing and releasing starts a run, so the swap that follows changes the character but
		// must leave the normal theme in place.
		Run("press\nwait 0.5\nrelease\nwait 0.6");
		Assert.Equal(GameMaster.GamePlayStatus.InGame, Master.GameStatus);
		Swap("character_IronMan");
		Assert.Equal("character_IronMan", Master.CurrentCharacterInUsed);
		AssertTheme(Themes.normal, Themes.normal.fog_Normal);

		Run("trigger PlayerCollider \"Dead Line\"\nwait 1.5");
		Assert.Equal(GameMaster.GamePlayStatus.GameOver, Master.GameStatus);
		// At game over, calling ChangeTheme applies the theme of the character chosen during the
		// run.
		Themes.ChangeTheme();
		AssertTheme(Themes.ironMan, Themes.ironMan.fog_Normal);
	}
}
