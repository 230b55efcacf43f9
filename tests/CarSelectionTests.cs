/*
 * Drives the car selection screen with Play: each test seeds preferences as key and value pairs,
 * runs text commands through Do, and checks the returned printout, the stored preferences and the
 * scene's objects. Every test reaches the screen with the same wait 4, click Play, wait 4 steps.
 */
using UnityEngine;
using Xunit;

public class CarSelectionTests
{
	/// <summary>
	/// Vehicles holds one digit per car, 1 for owned, and Money the earned balance; both read what
	/// the game stored rather than what it shows.
	/// </summary>
	static string Vehicles { get { return PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought); } }
	static int Money { get { return PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned); } }

	[Fact]
	public void TheScreenOpensOnCarOneWithItsSelectButton()
	{
		using Play _play = new Play(StaticVariables.sv_videoCount3, 0);
		// The video count preference is seeded as 0, and countText2 shows it back.
		string _out = _play.Do("wait 4", "click Play", "wait 4", "show");
		Assert.Contains("playing: audio_carSelection", _out);
		Assert.Contains("mg_selectBtn: Select", _out);
		Assert.Contains("mtext_playerMoney: 0", _out);
		Assert.Contains("countText2: 0", _out);
		Assert.DoesNotContain("mg_buyBtn", _out);
		// Only the shown car exists in the scene: Car1 is active and Car2 is not created.
		Assert.True(Play.Find("Car1").activeSelf);
		Assert.Null(Play.Find("Car2"));
	}

	[Fact]
	public void NextAndPrevStepThroughTheTenCarsWrappingRound()
	{
		using Play _play = new Play();
		// PrevCar from car 1 wraps to car 10 and replaces Car1's object with Car10's.
		_play.Do("wait 4", "click Play", "wait 4", "click PrevCar");
		Assert.Equal(10, CameraHandler.staticscript.CarSelected());
		Assert.NotNull(Play.Find("Car10"));
		Assert.Null(Play.Find("Car1"));
		// From 10, the two NextCar clicks give 1 then 2, so the wrap works in both directions.
		Assert.Contains("playing: audio_nextCarClick", _play.Do("click NextCar", "click NextCar", "show"));
		Assert.Equal(2, CameraHandler.staticscript.CarSelected());
		Assert.Contains("mtext_price: 1000", _play.Do("show"));
	}

	[Fact]
	public void BuyCarSpendsTheMoneyEarnedByVideos()
	{
		using Play _play = new Play();
		// Five Video200 clicks earn 5 × 200 = 1000, exactly car 2's price, so buying it leaves 0
		// and sets the second digit.
		_play.Do("wait 4", "click Video200", "click Video200", "click Video200", "click Video200", "click Video200");
		_play.Do("click Play", "wait 4", "click NextCar", "click BuyCar");
		Assert.Equal(0, Money);
		Assert.Equal("1100000000", Vehicles);
		Assert.Contains("mg_selectBtn: Select", _play.Do("show"));
	}

	[Fact]
	public void BuyVehicleRefusesShortMoneyAndOwnedCarsAndGivesVideoUnlocksFree()
	{
		using Play _play = new Play(StaticVariables.sv_iprefMoneyEarned, 1499);
		_play.Do("wait 4", "click Play", "wait 4");
		// Car 3 is refused at 1499 and nothing changes; car 2 at 1000 then leaves 499.
		Assert.Contains("Toast: Not enough money", _play.Do("click NextCar", "click NextCar", "click BuyCar"));
		Assert.Equal(1499, Money);
		Assert.Equal("1000000000", Vehicles);

		_play.Do("click PrevCar", "click BuyCar");
		Assert.Equal(499, Money);
		Assert.Equal("1100000000", Vehicles);
		PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, 2000);
		// Buying a car already owned takes nothing, even with 2000 to spend.
		_play.Do("click BuyCar");
		Assert.Equal(2000, Money);

		// With videounlock set, BuyVehicle(9) marks the tenth digit for free, so its index counts
		// from zero; the static flag is cleared straight after so it does not stay set.
		VehicleVideoManager.videounlock = true;
		CarSelectionUIHandler.staticscript.BuyVehicle(9);
		VehicleVideoManager.videounlock = false;
		Assert.Equal(2000, Money);
		Assert.Equal("1100000001", Vehicles);
	}

	[Fact]
	public void CarSelectTakesTheShownCarToTheLevelSelectionAndCarBackToTheMenu()
	{
		using Play _play = new Play();
		// CarSelect stores the shown car, 1, in sv_iselectedCar.
		Assert.Contains("scene: LevelSelection", _play.Do("wait 4", "click Play", "wait 4", "click CarSelect", "wait 4", "show"));
		Assert.Equal(1, StaticVariables.sv_iselectedCar);
		Assert.Contains("scene: MenuScene", _play.Do("click LevelBack", "wait 4", "click CarBack", "wait 4", "show"));
	}

	[Fact]
	public void TheCarStoreSlidesInAndOut()
	{
		using Play _play = new Play();
		// One second after opening, the store sits at the origin; closing it sends it back to y
		// 1000.
		_play.Do("wait 4", "click Play", "wait 4", "click CarStore", "wait 1");
		Transform _store = CarSelectionUIHandler.staticscript.script_store.transform;
		Assert.Equal(Vector3.zero, _store.localPosition);
		Assert.Contains("Ad: new UI shown", _play.Do("click CloseStore", "wait 1"));
		Assert.Equal(new Vector3(0, 1000, 0), _store.localPosition);
	}

	[Fact]
	public void ThreeVideosUnlockTheShownCar()
	{
		using Play _play = new Play();
		_play.Do("wait 4", "click Play", "wait 4", "click NextCar", "click NextCar");
		// Each touch of watchvideotounlock2 counts one video for car 3: after the first two
		// remain, and after the third the count is 0, the third digit is 1 and the button's object
		// is gone.
		Assert.Contains("Toast: Watch 2 Videos", _play.Do("touch watchvideotounlock2"));
		Assert.Equal("2", CarSelectionUIHandler.staticscript.countText1.text);
		_play.Do("touch watchvideotounlock2", "touch watchvideotounlock2");
		Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables.sv_videoCount2));
		Assert.Equal("1010000000", Vehicles);
		Assert.Null(Play.Find("watchvideotounlock2"));
	}
}
