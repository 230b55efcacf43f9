/*
 * Plays levels end to end through Play: ToLevel reaches a level and runs any commands passed to
 * it, Park drives Car1 and asks for a park check, and the tests check game state, stars, money,
 * unlocks, scenes and the tweened UI. Most tests seed the tutorial preference to 1 so the level
 * starts in play rather than in the tutorial. Money for a park is 500 plus a star amount (425, 275
 * or 125 for three, two or one stars) times the level number, so three stars on level 1 give 925.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Tutorial preference key; the first test shows the game sets it to 1 once the tutorial ends.
	/// </summary>
	const string Tutorial = "sv_ipreftutorial";

	static int Pref(string _key) { return PlayerPrefs.GetInt(_key); }

	/// <summary>
	/// Moves Car1 to z 20 and 40, over the two markers MarkersLightOneAfterAnother checks, then to
	/// 60 on the parking spot, presses P and waits 1.5 seconds for the check's result. _path shifts
	/// the drive by 100 on z, so path 1 uses 120, 140 and 160.
	/// </summary>
	static string Park(Play _play, int _path = 0)
	{
		int _z = 100 * _path;
		return _play.Do("move Car1 0 0 " + (_z + 20), "move Car1 0 0 " + (_z + 40), "move Car1 0 0 " + (_z + 60), "key P", "wait 1.5");
	}

	[Fact]
	public void TheTutorialRunsTheFirstTimeAndEndsInTheMenu()
	{
		using Play _play = new Play();
		_play.ToLevel();
		// Without the seeded preference the level opens in the Tutorial state.
		Assert.Equal(e_GameState.Tutorial, StaticVariables.enum_GameState);
		Assert.Contains("mtext_instructions: Tap and Hold the Accelerator", _play.Do("call TutorialHandler TutorialStart", "show"));
		// Five TutorialStart calls in all lead to Tutorial Completed; the sixth leaves for the
		// menu.
		_play.Do("call TutorialHandler TutorialStart", "call TutorialHandler TutorialStart", "call TutorialHandler TutorialStart", "call TutorialHandler TutorialStart", "wait 1");
		Assert.Contains("Tutorial Completed", _play.Do("show"));
		Assert.Contains("scene: MenuScene", _play.Do("call TutorialHandler TutorialStart", "wait 4", "show"));
		Assert.Equal(1, Pref(Tutorial));
	}

	[Fact]
	public void ALevelPutsTheChosenCarAtItsStartAndPlaysAfterThreeSeconds()
	{
		using Play _play = new Play(Tutorial, 1);
		_play.ToLevel();
		GameObject _car = Play.Find("Car1");
		Assert.NotNull(Play.Find("Level 1"));
		Assert.Null(Play.Find("Level 2"));
		// Before the countdown ends the car waits at the origin in state None; 4 seconds later
		// play has begun and level 1's clock already reads 0:5 something.
		Assert.Equal(Vector3.zero, _car.transform.position);
		Assert.Equal(e_GameState.None, StaticVariables.enum_GameState);
		string _out = _play.Do("wait 4", "show");
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
		Assert.Contains("playing: audio_inGame", _out);
		Assert.Matches("mtext_timer: 0:5[0-9]", _out);
		Assert.Contains("mtext_playerMoney: 200", _play.Do("click Video200", "show"));
	}

	[Fact]
	public void TheHelpShowsOnlyTheFirstTime()
	{
		using Play _play = new Play(Tutorial, 1);
		_play.ToLevel();
		// The help image is up 2.5 seconds in and sv_helpShow is stored as 1, so after a retry it
		// stays hidden.
		_play.Do("wait 2.5");
		Assert.True(GameManager.staticscript.helpImage.enabled);
		Assert.Equal(1, Pref(StaticVariables.sv_helpShow));
		_play.Do("click Retry", "wait 4", "wait 2.5");
		Assert.False(GameManager.staticscript.helpImage.enabled);
	}

	[Fact]
	public void TheClockFailsATimedLevelAtZero()
	{
		using Play _play = new Play(Tutorial, 1);
		_play.ToLevel();
		// 62 seconds covers the countdown and the whole clock, so the level has failed; 3 more
		// seconds let the fail panel reach full scale.
		_play.Do("wait 62");
		Assert.Equal(e_GameState.LevelFail, StaticVariables.enum_GameState);
		string _out = _play.Do("wait 3", "show");
		Assert.Contains("playing: audio_levelFail", _out);
		Assert.Contains("enum_MenuState LevelFail", _out);
		Assert.Equal(Vector3.one, LevelFailTween.staticscript.mg_fail.transform.localScale);
	}

	[Fact]
	public void MarkersLightOneAfterAnother()
	{
		using Play _play = new Play(Tutorial, 1);
		// The first marker's collider is live and the next one's is off until the car crosses the
		// first at z 20, which hides it and turns the next green.
		_play.ToLevel("wait 4");
		PathIndicatorTrigger[] _markers = PathIndicator.staticscript.script_pathArray;
		Assert.True(_markers[0].mbox_col.enabled);
		Assert.False(_markers[1].mbox_col.enabled);
		_play.Do("move Car1 0 0 20");
		Assert.False(_markers[0].gameObject.activeSelf);
		Assert.True(_markers[1].mbox_col.enabled);
		Assert.Equal(Color.green, _markers[1].GetComponent<Renderer>().material.GetColor("_Color"));
		Assert.False(PathIndicator.staticscript.CheckIfAllPathsCrossed());
		_play.Do("move Car1 0 0 40");
		Assert.True(PathIndicator.staticscript.CheckIfAllPathsCrossed());
	}

	[Fact]
	public void ASavePointThePlayerPassesIsRecorded()
	{
		using Play _play = new Play(Tutorial, 1);
		_play.ToLevel("wait 4");
		Assert.Null(SavePointHandler._instance.LastSavePointTransform);
		// Reaching z 30 records the save point.
		_play.Do("move Car1 0 0 30");
		Assert.Equal("SavePoint", SavePointHandler._instance.LastSavePointTransform.name);
	}

	[Fact]
	public void ParkingCompletesTheLevel()
	{
		using Play _play = new Play(Tutorial, 1);
		// A video watched for level 2 leaves its button armed till the video comes back, no longer.
		_play.ToLevel("touch WatchVideo_2");
		_play.Do("wait 4");
		Park(_play);
		Assert.Equal(e_GameState.LevelComplete, StaticVariables.enum_GameState);
		// Three stars on level 1 pay 500 + 425 × 1 = 925 and unlock level 2.
		Assert.Equal(3, Pref("Game_LevelStars_1"));
		Assert.Equal(925, Pref(StaticVariables.sv_iprefMoneyEarned));
		Assert.Equal(2, Pref(StaticVariables.sv_iprefLevels));
		Assert.Equal("1100000000000000000000000", PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
		// The one touch before the level dropped level 2's video count from 3 to 2, and completing
		// level 1 leaves that count as it was.
		Assert.StartsWith("3,2,3,", PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionWatchVideoArray));
		string _out = _play.Do("wait 4", "show");
		Assert.Contains("mtext_cashEarned: 925", _out);
		Assert.Contains("playing: audio_levelWin", _out);
		Assert.Contains("enum_MenuState LevelWin", _out);
		Assert.Equal(Vector3.one, LevelWinTween.staticscript.mg_gold.transform.localScale);
	}

	[Fact]
	public void EachParkCheckFailureKeepsTheLevelGoing()
	{
		using Play _play = new Play(Tutorial, 1);
		_play.ToLevel();
		_play.Do("wait 4");
		// A park check off the spot says Park better; gear 1 also starts a check, and with the
		// markers not crossed it asks for them instead. Neither ends the level.
		Assert.Contains("Park better", _play.Do("move Car1 0 0 50", "key P", "wait 1.5", "show"));
		Assert.Contains("Pass through all Indicators", _play.Do("move Car1 0 0 60", "toggle 1", "wait 1.5", "show"));
		_play.Do("move Car1 0 0 20", "move Car1 0 0 40", "wait 4");
		// All four walls from just short of the spot's middle, then from a place missing the right one.
		Assert.DoesNotContain("Park better", _play.Do("move Car1 0 0 57.3", "key P", "wait 1.5", "show"));
		// The check at 64.5 and the one moved across to x 2.4 both report Park better, and play
		// goes on.
		Assert.Contains("Park better", _play.Do("move Car1 0 0 64.5", "key P", "wait 1.5", "move Car1 2.4 0 60", "key P", "wait 1.5", "show"));
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
	}

	[Fact]
	public void TwoPathsParkOneAfterTheOtherWithTheNextPathsTimer()
	{
		using Play _play = new Play(Tutorial, 1, StaticVariables.sv_iprefLevels, 3);
		// Every level but the last is seeded with three stars, and with three levels unlocked the
		// selection opens on level 3, which has two paths.
		for (int l = 1; l < 25; l++) PlayerPrefs.SetInt("Game_LevelStars_" + l, 3);
		_play.ToLevel();
		_play.Do("wait 30");
		Park(_play);
		// Parking the first path hides level 3's second child and restarts the clock at 0:59 for
		// the next path.
		Assert.False(Play.Find("Level 3").transform.GetChild(1).gameObject.activeSelf);
		Assert.Contains("mtext_timer: 0:59", _play.Do("show"));
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
		string _out = Park(_play, 1);
		Assert.Equal(e_GameState.LevelComplete, StaticVariables.enum_GameState);
		// The second park completes the level and prints both achievements.
		Assert.Contains("Achievement: third level complete", _out);
		Assert.Contains("Achievement: all levels gold medal", _out);
	}

	[Fact]
	public void TimedStarsFollowTheTimeLeftAndNeverGoDown()
	{
		using Play _play = new Play(Tutorial, 1, StaticVariables.sv_iprefLevels, 8, "Game_LevelStars_5", 3);
		// The selection opens on level 8; each drag 60 steps back one level, so three reach level
		// 5.
		_play.ToLevel("drag 60", "drag 60", "drag 60", "wait 1");
		_play.Do("wait 33");
		Park(_play);
		// 33 seconds in, two stars pay 500 + 275 × 5 = 1875; the stored three stars and the eight
		// unlocked levels stay, yet this run's silver medal is shown.
		Assert.Equal(500 + 275 * 5, Pref(StaticVariables.sv_iprefMoneyEarned));
		Assert.Equal(3, Pref("Game_LevelStars_5"));
		Assert.Equal(8, Pref(StaticVariables.sv_iprefLevels));
		_play.Do("wait 4");
		Assert.Equal(Vector3.one, LevelWinTween.staticscript.mg_silver.transform.localScale);
		Assert.Equal(Vector3.zero, LevelWinTween.staticscript.mg_gold.transform.localScale);

		_play.Do("click Retry", "wait 4", "wait 58");
		Park(_play);
		// After a retry, 58 seconds in gives one star: 500 + 125 × 5 more and the bronze medal.
		Assert.Equal(500 + 275 * 5 + 500 + 125 * 5, Pref(StaticVariables.sv_iprefMoneyEarned));
		_play.Do("wait 4");
		Assert.Equal(Vector3.one, LevelWinTween.staticscript.mg_bronze.transform.localScale);
		Assert.Equal(Vector3.zero, LevelWinTween.staticscript.mg_silver.transform.localScale);
	}

	[Fact]
	public void CrashStarsFollowThePlayTime()
	{
		using Play _play = new Play(Tutorial, 1, StaticVariables.sv_iprefLevels, 2);
		_play.ToLevel();
		// Level 2 shows no timer; its stars follow play time instead.
		Assert.False(GameManager.staticscript.mtext_timer.transform.parent.gameObject.activeSelf);
		int[] _stars = { 3, 2, 1 }, _cash = { 425, 275, 125 };
		string[] _play_time = { "wait 10", "wait 50", "wait 95" };
		int _money = 0;
		for (int i = 0; i < 3; i++)
		{
			_play.Do(_play_time[i]);
			Park(_play);
			// Level 2 doubles the star amount, so 10 seconds gives 500 + 425 × 2 = 1350.
			_money += 500 + _cash[i] * 2;
			Assert.Equal(_stars[i], Pref("Game_LevelStars_2"));
			Assert.Equal(_money, Pref(StaticVariables.sv_iprefMoneyEarned));
			_play.Do("click Retry", "wait 4");
		}
	}

	[Fact]
	public void TheLastLevelCompletesAndNextGoesToTheMenu()
	{
		using Play _play = new Play(Tutorial, 1, StaticVariables.sv_iprefLevels, 25);
		// Dragging forward from the last level still leaves 25 selected.
		_play.ToLevel("drag -60", "wait 1");
		Assert.Equal(25, StaticVariables.sv_ilevelSelected);
		_play.Do("wait 4");
		Park(_play);
		Assert.Equal(3, Pref("Game_LevelStars_25"));
		// Next after the last level goes back to the menu.
		Assert.Contains("scene: MenuScene", _play.Do("wait 4", "click Next", "wait 4", "show"));
	}

	[Fact]
	public void ACrashOffersAContinueFromTheSavePointAndFailsWithNoChoice()
	{
		using Play _play = new Play(Tutorial, 1);
		_play.ToLevel();
		// Reaching z 30 records the save point; moving to x 6 then crashes and brings up the
		// pre-fail offer.
		_play.Do("wait 4", "move Car1 0 0 30", "move Car1 6 0 30");
		Assert.True(GameManager.staticscript.mg_preLevelFailUI.activeSelf);
		_play.Do("call LevelFailTween ContinueButtonClicked", "wait 6");
		Assert.False(GameManager.staticscript.mg_preLevelFailUI.activeSelf);
		// Continue puts the car back at the save point and play goes on.
		Assert.Equal(new Vector3(0, 0, 30), Play.Find("Car1").transform.position);
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);

		// Left alone after a second crash, the level fails between 4.5 and 5.5 seconds later.
		_play.Do("move Car1 6 0 30", "wait 4.5");
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
		_play.Do("wait 1");
		Assert.Equal(e_GameState.LevelFail, StaticVariables.enum_GameState);
	}

	[Fact]
	public void ContinueWithNoSavePointReloadsAndCloseFails()
	{
		using Play _play = new Play(Tutorial, 1);
		_play.ToLevel();
		// With no save point reached, Continue reloads the level: a new GameManager and the car
		// back at the origin.
		_play.Do("wait 4", "move Car1 6 0 30");
		GameManager _before = GameManager.staticscript;
		_play.Do("call LevelFailTween ContinueButtonClicked", "wait 0.1");
		Assert.NotSame(_before, GameManager.staticscript);
		Assert.Equal(Vector3.zero, Play.Find("Car1").transform.position);

		// Close on the offer fails the level at once and hides the offer.
		_play.Do("wait 4", "move Car1 6 0 30", "call LevelFailTween CloseButtonClicked");
		Assert.Equal(e_GameState.LevelFail, StaticVariables.enum_GameState);
		Assert.False(GameManager.staticscript.mg_preLevelFailUI.activeSelf);
	}

	[Fact]
	public void PauseStopsTheCarAndTheClockUntilResume()
	{
		using Play _play = new Play(Tutorial, 1);
		_play.ToLevel();
		_play.Do("wait 4", "click Pause");
		Assert.Equal(e_GameState.Pause, StaticVariables.enum_GameState);
		string _timer = GameManager.staticscript.mtext_timer.text;
		// While paused, moves are refused and the clock does not change over 10 seconds.
		Assert.Contains("can't be driven", _play.Do("wait 10", "move Car1 0 0 20"));
		Assert.Equal(_timer, GameManager.staticscript.mtext_timer.text);
		Assert.Equal(Vector3.zero, PauseUITween.staticscript.script_Panel.transform.localPosition);
		_play.Do("click Resume");
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
		// After Resume the car moves to z 20 and the clock runs again.
		_play.Do("move Car1 0 0 20", "wait 3");
		Assert.False(UIHandler.staticscript.mg_pauseUI.activeSelf);
		Assert.NotEqual(_timer, GameManager.staticscript.mtext_timer.text);
		Assert.Equal(20, Play.Find("Car1").transform.position.z);
	}

	[Fact]
	public void AfterALevelRetryHomeNextAndUpgradeLoadTheirScenes()
	{
		using Play _play = new Play(Tutorial, 1);
		_play.ToLevel();
		// Retry reloads the level's scene and keeps level 1 selected.
		Assert.Contains("scene: Game_Theme_1", _play.Do("click Retry", "wait 4", "show"));
		Assert.Equal(1, StaticVariables.sv_ilevelSelected);
		Assert.Contains("scene: LevelSelection", _play.Do("click Next", "wait 4", "show"));
		_play.Do("click LevelSelect", "wait 4");
		// Upgrade goes to the car screen, and Home from the level goes to the menu.
		Assert.Contains("scene: CarSelection", _play.Do("click Upgrade", "wait 4", "show"));
		_play.Do("click CarSelect", "wait 4", "click LevelSelect", "wait 4");
		Assert.Contains("scene: MenuScene", _play.Do("click Home", "wait 4", "show"));
	}

	[Fact]
	public void GearTogglesHandTheGearToTheCarAndPStartsAParkCheck()
	{
		using Play _play = new Play(Tutorial, 1);
		_play.ToLevel();
		RCC_CarControllerV3 _car = Play.Find("Car1").GetComponent<RCC_CarControllerV3>();
		_play.Do("wait 4");
		// The car starts in gear 3; each gear toggle hands its number to the car, and toggle 1
		// also starts a park check.
		Assert.Equal(3, _car.currentGear);
		_play.Do("toggle 2");
		Assert.Equal(2, _car.currentGear);
		Assert.Contains("Park better", _play.Do("toggle 1", "wait 1.5", "show"));
		Assert.Equal(1, _car.currentGear);
	}
}
