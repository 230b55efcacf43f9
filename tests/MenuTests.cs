/*
 * Drives a fresh game through the menu scene and checks what it prints, its PlayerPrefs, its
 * static state and its scene objects. Each test builds a Play, which empties PlayerPrefs, resets
 * the non-string statics and starts the program, so tests share nothing. Commands run in order
 * through Do: "wait" advances time, "click" presses a button, and "show" and "prefs" print state.
 * Disposing the Play fails the test if any printed output mentions an exception.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void EachSceneLoadsThroughTheStart()
	{
		using Play _play = new Play();
		// The first click only works after the opening wait, as InputWaitsUntilTheMenuButtonsAreIn
		// shows. Waits then add up: one second into the loading screen, and three more reach car
		// selection.
		Assert.Contains("scene: MenuScene", _play.Do("wait 4", "show"));
		Assert.Contains("scene: LoadScene", _play.Do("click Play", "wait 1", "show"));
		Assert.Contains("scene: CarSelection", _play.Do("wait 3", "show"));
		Assert.Contains("scene: LevelSelection", _play.Do("click CarSelect", "wait 4", "show"));
		Assert.Contains("scene: Game_Theme_1", _play.Do("click LevelSelect", "wait 4", "show"));
	}

	[Fact]
	public void TheMenuOpensWithTitleButtonsMusicAndFirstRunDefaults()
	{
		using Play _play = new Play();
		// Do returns the output of all three commands joined, so each assertion looks for a
		// substring anywhere in that text.
		string _out = _play.Do("wait 4", "show", "prefs");
		Assert.Contains("enum_MenuState Menu", _out);
		Assert.Contains("playing: audio_menu", _out);
		Assert.Contains("sv_videoCount9 = 3", _out);
		Assert.Contains("LevelSelectionStringArray = 1000000000000000000000000", _out);
		// Repeat gives "3," 25 times with a trailing comma, one entry for each of the 25 level
		// digits checked on the line before.
		Assert.Contains("LevelSelectionWatchVideoArray = " + string.Concat(System.Linq.Enumerable.Repeat("3,", 25)), _out);
		Assert.Equal(1, Play.Find("mg_parking").GetComponent<Image>().fillAmount);
		Assert.Equal(Vector3.one, Play.Find("mg_carGame").transform.localScale);
		Assert.Equal(new Vector3(0, -100, 0), Play.Find("script_play").transform.localPosition);
	}

	[Fact]
	public void InputWaitsUntilTheMenuButtonsAreIn()
	{
		using Play _play = new Play();
		// Clicking Play with no wait and then waiting 3 seconds still leaves MenuScene, so the
		// early click was dropped.
		Assert.Contains("scene: MenuScene", _play.Do("click Play", "wait 3", "show"));
	}

	[Fact]
	public void PlayGoesThroughTheLoadingScreen()
	{
		using Play _play = new Play();
		Assert.Contains("_LoadingText: loading...", _play.Do("wait 4", "click Play", "wait 1", "show"));
		_play.Do("wait 1");
		// The bar is looked up only after the loading scene is running, because GameObject.Find
		// returns only active objects in loaded scenes.
		Image _bar = Play.Find("_progressBar").GetComponent<Image>();
		_play.Do("wait 0.08");
		// The wide range allows for frame timing. The bar must only be partly filled at this
		// sample.
		Assert.InRange(_bar.fillAmount, 0.1f, 0.9f);
		Assert.Contains("scene: CarSelection", _play.Do("wait 2", "show"));
	}

	[Fact]
	public void SettingsAndStoreSlideInAndOutFromTheMenuOnly()
	{
		using Play _play = new Play();
		_play.Do("wait 4", "click Settings", "wait 2");
		Assert.Equal(e_MenuState.Settings, StaticVariables.enum_MenuState);
		Assert.Equal(Vector3.zero, Play.Find("script_settingsPanel").transform.localPosition);
		Assert.Equal(0.75f, Play.Find("mImg_alpha").GetComponent<Image>().color.a, 3);
		// Store pressed while Settings is open leaves the state at Settings, so panels open only
		// from the menu.
		_play.Do("click Store", "wait 2");
		Assert.Equal(e_MenuState.Settings, StaticVariables.enum_MenuState);
		_play.Do("click MenuHome", "wait 2");
		Assert.Equal(e_MenuState.Menu, StaticVariables.enum_MenuState);
		Assert.Equal(new Vector3(0, 1000, 0), Play.Find("script_settingsPanel").transform.localPosition);
		Assert.Equal(0, Play.Find("mImg_alpha").GetComponent<Image>().color.a, 3);

		_play.Do("click Store", "wait 2");
		Assert.Equal(e_MenuState.Store, StaticVariables.enum_MenuState);
		Assert.Equal(new Vector3(0, -40, 0), Play.Find("script_storeItems").transform.localPosition);
		_play.Do("click MenuHome", "wait 2");
		Assert.Equal(e_MenuState.Menu, StaticVariables.enum_MenuState);
		Assert.Equal(new Vector3(0, 1000, 0), Play.Find("script_storeItems").transform.localPosition);
	}

	[Fact]
	public void AboutFillsThenEmpties()
	{
		using Play _play = new Play();
		// This Image reference is taken once and read again after each About click.
		Image _about = Play.Find("mImg_aboutInfo").GetComponent<Image>();
		_play.Do("wait 4", "click About", "wait 1");
		Assert.Equal(1, _about.fillAmount);
		_play.Do("click About", "wait 1");
		Assert.Equal(0, _about.fillAmount);
	}

	[Fact]
	public void RateAndMoreGamesReachTheSdk()
	{
		using Play _play = new Play();
		string _out = _play.Do("wait 4", "click RateUs", "click MoreGames");
		Assert.Contains("Ad: rate this game", _out);
		Assert.Contains("Ad: more games", _out);
	}

	[Fact]
	public void TheCoinsVideoAddsTwoHundredAndShowsThePopUp()
	{
		using Play _play = new Play();
		// Each click adds 200 to a cleared start, so two clicks give 400.
		Assert.Contains("sv_iprefMoneyEarned = 400", _play.Do("wait 4", "click Video200", "click Video200", "prefs"));
		Assert.True(WatchVideoPop.Instance.gameObject.activeSelf);
	}
}
