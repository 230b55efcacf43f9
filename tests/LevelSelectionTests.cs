/*
 * Opens the level selection screen through the menu and car screens and checks which level it
 * focuses, how locked levels look, the medal badge, the store, and unlocking a level by videos.
 * Results come from the printout, the stored preferences and the scene's objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests
{
	/// <summary>
	/// _wait replaces the last wait, which is 4 seconds by default.
	/// </summary>
	static string Open(Play _play, string _wait = "wait 4")
	{
		return _play.Do("wait 4", "click Play", "wait 4", "click CarSelect", "wait 4", _wait, "show");
	}

	/// <summary>
	/// Locked level buttons are dimmed through this colour's alpha.
	/// </summary>
	static Color Colour(string _level) { return Play.Find(_level).GetComponent<SpriteRenderer>().color; }

	[Fact]
	public void TheScreenOpensOnTheHighestUnlockedLevelWithLockedOnesDimmed()
	{
		using Play _play = new Play(StaticVariables.sv_iprefLevels, 2, StaticVariables.sv_iprefMoneyEarned, 300);
		string _out = Open(_play);
		Assert.Contains("enum_MenuState LevelSelection", _out);
		Assert.Contains("playing: audio_levelSelection", _out);
		Assert.Contains("mtext_playerMoney: 300", _out);
		// With two levels unlocked it opens on level 2, where currentValue is 1, so currentValue
		// counts from zero.
		Assert.Equal(1, SwipeControl.mee.currentValue);
		Assert.Equal(1, Colour("Level2").a);
		// Level 3 is locked and dimmed to alpha 0.3.
		Assert.Equal(0.3f, Colour("Level3").a);
		Assert.Equal(Vector3.one, Play.Find("LevelRow").transform.localScale);
		// Level 2 has no stars, so the badge is scaled to zero, and the unlock animation is a
		// running iTween on script_UnlockLevels.
		Assert.Equal(Vector3.zero, LevelSelectionManager.staticscript.mImg_badge.transform.localScale);
		Assert.NotNull(Play.Find("script_UnlockLevels").GetComponent<iTween>());
		// 300 + 200 = 500.
		Assert.Contains("mtext_playerMoney: 500", _play.Do("click Video200", "show"));
	}

	[Fact]
	public void TheFocusedLevelShowsTheMedalOfItsStars()
	{
		using Play _play = new Play("Game_LevelStars_1", 1, "Game_LevelStars_2", 2, "Game_LevelStars_3", 3);
		Open(_play);
		Image _badge = LevelSelectionManager.staticscript.mImg_badge;
		// The screen opens on level 1 with one star, bronze; each drag -60 with 1.5 seconds moves
		// one level on, to silver and then gold.
		Assert.Equal("bronze", _badge.sprite.name);
		_play.Do("drag -60", "wait 1.5");
		Assert.Equal("silver", _badge.sprite.name);
		Assert.Equal(Vector3.one, _badge.transform.localScale);
		_play.Do("drag -60", "wait 1.5");
		Assert.Equal("gold", _badge.sprite.name);
		_play.Do("drag -60", "wait 1.5");
		Assert.Equal(3, SwipeControl.mee.currentValue);
		// Level 4 has no stars, so the badge shrinks to zero.
		Assert.Equal(Vector3.zero, _badge.transform.localScale);
	}

	[Fact]
	public void LevelSelectLoadsAnUnlockedLevelOnlyAndLevelBackTheCars()
	{
		using Play _play = new Play();
		Open(_play);
		// Level 2 is locked, so LevelSelect stays on this screen; back on level 1 it loads the
		// first theme.
		Assert.Contains("scene: LevelSelection", _play.Do("drag -60", "wait 1", "click LevelSelect", "wait 4", "show"));
		Assert.Contains("scene: Game_Theme_1", _play.Do("drag 60", "wait 1", "click LevelSelect", "wait 4", "show"));
		Assert.Equal(1, StaticVariables.sv_ilevelSelected);
		Assert.Equal(1, StaticVariables.sv_iThemeNumber);

		Open(_play);
		Assert.Contains("scene: CarSelection", _play.Do("click LevelBack", "wait 4", "show"));
	}

	[Fact]
	public void TheStoreSlidesInOverTheBackdropAndOut()
	{
		using Play _play = new Play();
		Open(_play);
		LevelSelectionManager _manager = LevelSelectionManager.staticscript;
		_play.Do("click LevelStore", "wait 2");
		Assert.Equal(Vector3.zero, _manager.script_store.transform.localPosition);
		// While the store is in, the backdrop's alpha reaches 0.75 (checked to three places) and
		// the level row shrinks away; closing it reverses both.
		Assert.Equal(0.75f, _manager.mImg_storeAlpha.color.a, 3);
		Assert.Equal(Vector3.zero, _manager.mg_levelSelectionParent.transform.localScale);
		Assert.Equal(Vector3.one, _manager.mImg_closeStore.transform.localScale);
		_play.Do("click CloseStoreLevel", "wait 2");
		Assert.Equal(new Vector3(0, 1000, 0), _manager.script_store.transform.localPosition);
		Assert.Equal(0, _manager.mImg_storeAlpha.color.a, 3);
		Assert.Equal(Vector3.one, _manager.mg_levelSelectionParent.transform.localScale);
	}

	[Fact]
	public void ThreeVideosUnlockTheFirstLockedLevel()
	{
		using Play _play = new Play();
		Open(_play);
		// Only the first locked level, 2, shows its video button.
		Assert.Equal(Vector3.zero, Play.Find("WatchVideo_3").transform.localScale);
		Assert.Equal(Vector3.one, Play.Find("WatchVideo_2").transform.localScale);
		GameObject _button = Play.Find("WatchVideo_2");
		// Pressing and dragging off before release plays no video.
		Assert.DoesNotContain("rewarded video", _play.Printed(() => { _button.SendMessage("OnMouseDown"); _button.SendMessage("OnMouseExit"); _button.SendMessage("OnMouseUp"); }));
		// Each touch takes one from level 2's entry in the comma list, here 3 to 2.
		Assert.Contains("Toast: watch 2 Videos", _play.Do("touch WatchVideo_2"));
		Assert.StartsWith("3,2,3,", PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionWatchVideoArray));
		_play.Do("touch WatchVideo_2", "touch WatchVideo_2");
		// After the third the entry is 0, the second digit of the level string is 1, two levels
		// count as unlocked, and the button is gone.
		Assert.Equal("3,0,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,", PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionWatchVideoArray));
		Assert.Equal("1100000000000000000000000", PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
		Assert.Equal(2, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
		Assert.Equal(Color.white, Colour("Level2"));
		Assert.Null(Play.Find("WatchVideo_2"));
		_play.Do("drag -60", "wait 1", "click LevelSelect", "wait 4");
		Assert.Equal(2, StaticVariables.sv_ilevelSelected);
	}

	[Fact]
	public void ALevelIsUnlockedUpToItselfAndNeverLowered()
	{
		// Level 2's entry seeded at 0 is enough to unlock it when the screen opens.
		string _watched = "3,0," + string.Concat(System.Linq.Enumerable.Repeat("3,", 23));
		using Play _play = new Play(StaticVariables.sv_LevelSelectionWatchVideoArray, _watched);
		Open(_play);
		Assert.Equal(2, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
		Assert.Null(Play.Find("WatchVideo_2"));
		Assert.Equal(Color.white, Colour("Level2"));

		// Unlocking level 3 when five are unlocked leaves the count at 5.
		PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 5);
		Play.Find("Level3").GetComponent<SelectedLevel>().UnLockThisLevel();
		Assert.Equal(5, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
	}
}
