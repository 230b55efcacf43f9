/*
 * Tests in-app purchase outcomes. Paid calls the scene's CallBAcksVideoInapps success callback
 * with a GooglePurchase for the given product id, without pressing any button. The store buttons,
 * in contrast, must print a refusal for every configured sku and leave every pref unchanged. Each
 * test then reads PlayerPrefs keys, static state and the active flags of UI objects.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	/// <summary>
	/// Script finds the first active CallBAcksVideoInapps in the scene, so the menu must be loaded
	/// before this is called.
	/// </summary>
	static void Paid(string _sku)
	{
		Play.Script<CallBAcksVideoInapps>().InappSuccessCallBacks(new GooglePurchase { productId = _sku });
	}

	[Fact]
	public void EveryBuyButtonIsRefusedAndUnlocksNothing()
	{
		using Play _play = new Play("sv_ipreftutorial", 1, StaticVariables.sv_helpShow, 1);
		_play.Do("wait 4", "click Play", "wait 4", "click CarSelect", "wait 4");
		string _before = _play.Do("prefs");
		string _out = _play.Do("click NoAds", "click UnlockAllLevels", "click UnlockAllCars", "click unlockalllevelscars");
		_out += _play.Do("click LevelSelect", "wait 4", "call LevelFailTween WatchVideoFree");
		foreach (string _sku in GirlGameConfigs.mee.skus) Assert.Contains("purchase of " + _sku + " refused", _out);
		// Comparing the whole prefs dump from before and after the clicks proves that no refused
		// purchase changed any key.
		Assert.Equal(_before, _play.Do("prefs"));
	}

	[Fact]
	public void APaidPurchaseUnlocksItsProduct()
	{
		using Play _play = new Play();
		_play.Do("wait 4");
		Paid("no_ads");
		Assert.Equal("true", PlayerPrefs.GetString(GirlGameConfigs.NoAdsDone));
		Paid("unlock_all_cars");
		Assert.Equal("1111111111", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));
		Paid("unlock_resumes");
		Assert.True(PlayerPrefs.HasKey("UnlockResumes"));

		// Resetting to one bought car makes the combined product fill all ten cars again, not just
		// keep them.
		PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, "1000000000");
		Paid("unlock_all_levels_cars");
		Assert.Equal(25, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
		Assert.Equal("1111111111111111111111111", PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
		Assert.Equal("1111111111", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));
	}

	[Fact]
	public void AllLevelsHidesTheUnlockButtonsOnScreenAndOnOpening()
	{
		using Play _play = new Play();
		_play.Do("wait 4", "click Play", "wait 4", "click CarSelect", "wait 4");
		LevelSelectionManager _manager = LevelSelectionManager.staticscript;
		Assert.True(_manager.script_UnlockLevels.gameObject.activeSelf);
		Paid("unlock_all_levels");
		Assert.False(_manager.script_UnlockLevels.gameObject.activeSelf);
		Assert.False(_manager.script_watchVideo.gameObject.activeSelf);

		// Leaving and re-entering level selection checks that the buttons stay hidden when the
		// screen opens, not only right after the purchase.
		_play.Do("click LevelBack", "wait 4", "click CarSelect", "wait 4");
		Assert.False(LevelSelectionManager.staticscript.store_unlockAllLevelsBtn.activeSelf);
		Assert.False(LevelSelectionManager.staticscript.script_UnlockLevels.gameObject.activeSelf);
	}

	[Fact]
	public void WithUnlockResumesACrashResumesByItself()
	{
		using Play _play = new Play("sv_ipreftutorial", 1, "UnlockResumes", 1);
		_play.ToLevel();
		_play.Do("wait 4", "move Car1 0 0 30", "move Car1 6 0 30");
		Assert.True(GameManager.staticscript.mg_preLevelFailUI.activeSelf);
		// About one second after the fail UI appears, the level resumes on its own. The car is
		// back at the first move's position, (0, 0, 30).
		_play.Do("wait 1.1");
		Assert.False(GameManager.staticscript.mg_preLevelFailUI.activeSelf);
		Assert.Equal(new Vector3(0, 0, 30), Play.Find("Car1").transform.position);
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
	}

	[Fact]
	public void TheDoubledCoinsVideoAddsFourHundredAndClosesThePopUp()
	{
		using Play _play = new Play();
		// 200 from the coins video plus 400 from the doubled reward gives 600.
		_play.Do("wait 4", "click Video200", "call GirlGameConfigs showAnyRewardedVideo videoRewardCoinsDouble");
		Assert.Equal(600, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
		Assert.False(WatchVideoPop.Instance.gameObject.activeSelf);
	}

	[Fact]
	public void APromoCodeWorksOnce()
	{
		using Play _play = new Play();
		CallBAcksVideoInapps _callbacks = Play.Script<CallBAcksVideoInapps>();
		// Printed captures only the output of this single call. "no" is rejected, the first "yes"
		// succeeds and stores "Used", and a second "yes" is refused.
		Assert.Contains("Promo Code Invalid", _play.Printed(() => _callbacks.onPromoCodeCallBack("no")));
		Assert.Contains("Successfully Promo Code activated", _play.Printed(() => _callbacks.onPromoCodeCallBack("yes")));
		Assert.Equal("Used", PlayerPrefs.GetString("IsPromocodeUsed"));
		Assert.Contains("Promo Code already used", _play.Printed(() => _callbacks.onPromoCodeCallBack("yes")));
	}
}
