/*
 * Turns ad and store results into game rewards. VideoWatchedCallBacks reads the pending reward
 * type from GirlGameConfigs.currentRewardDetrails and, after a full watch, grants coins, a car
 * video count, a level unlock or a resume. InappSuccessCallBacks matches a product id to skus by
 * index and saves the unlocks in PlayerPrefs keys that other screens read later. Coin grants go
 * through AddCoinsCallBack, which toasts and calls MenuManager.AddCoins.
 */
using UnityEngine;
using System;
using Prime31;

public class CallBAcksVideoInapps : MonoBehaviour
{

	/// <summary>
	/// A video that was not watched fully returns before the reward type is read, so it grants
	/// nothing.
	/// </summary>
	public void VideoWatchedCallBacks(bool watchedFully=true)
	{
		Debug.LogError ("VideoWatchedCallBacks="+watchedFully);
		if (!watchedFully) {
			return;
		}
		if (GirlGameConfigs.currentRewardDetrails == GTARewardType.videoRewardCoins) {
			// Single reward: adds videoRewardCoinsToAdd once and shows the watch video popup
			// again.
			AddCoinsCallBack (GirlGameConfigs.mee.videoRewardCoinsToAdd);
			if(WatchVideoPop.Instance)WatchVideoPop.Instance.gameObject.SetActive (true);
		} else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.videoRewardCoinsDouble) {
			// Double reward: with videoRewardCoinsToAdd at 100 this adds 200, then closes the
			// popup.
			AddCoinsCallBack (GirlGameConfigs.mee.videoRewardCoinsToAdd*2 );
			if (WatchVideoPop.Instance)	WatchVideoPop.Instance.CloseMe ();

		}else if(GirlGameConfigs.currentRewardDetrails == GTARewardType.unlockWeapon) 
		{
			// VideoRewardInt is the car slot, 1 to 9, whose button asked for the video.
			switch (VehicleVideoManager.VideoRewardInt) {
			// Values outside 1 to 9 match no case, so nothing is counted.
			case 1: VehicleVideoManager.videoCountOne (); break;
			case 2: VehicleVideoManager.videoCountTwo (); break;
			case 3: VehicleVideoManager.videoCountThree (); break;
			case 4: VehicleVideoManager.videoCountFour (); break;
			case 5: VehicleVideoManager.videoCountFive (); break;
			case 6: VehicleVideoManager.videoCountSix (); break;
			case 7: VehicleVideoManager.videoCountSeven (); break;
			case 8: VehicleVideoManager.videoCountEight (); break;
			case 9: VehicleVideoManager.videoCountNine (); break;
			}
		} else if(GirlGameConfigs.currentRewardDetrails == GTARewardType.unlockmissions) {
			// Only the level button that was touched acts, by its isClicked.
			foreach (WatchVideoLS _button in WatchVideoLSHandlerNew._instance.WatchVideoButtons) {
				_button.VideoLS ();
			}
		}
		else if(GirlGameConfigs.currentRewardDetrails == GTARewardType.fullhealthresume) {
			// The fail-video flag is set first, then RewardVideoAndGo is called.
			GameManager.staticscript.checkLevelFailVideo = true;
			GameManager.staticscript.RewardVideoAndGo ();
		}
	}

	/// <summary>
	/// On inapp purchase callbacks.
	/// </summary>
	/// <param name="purchase">Purchase.</param>
	public void InappSuccessCallBacks(GooglePurchase purchase)
	{
		Debug.LogError ("InappSuccessCallBacks");
		// Product ids are checked against skus by index: 0 removes ads, 1 unlocks levels, 2 cars,
		// 3 both, 4 resumes.
		if (purchase.productId == GirlGameConfigs.mee.skus [0]) {
			Debug.Log ("Removed Ads.done.");
			// No-ads is saved for later launches, and no4Popups covers the running session.
			PlayerPrefs.SetString (GirlGameConfigs.NoAdsDone, "true");
			GirlGameConfigs.no4Popups = true;
		} else if (purchase.productId == GirlGameConfigs.mee.skus [1]) {
			UnlockAllLevels ();
		}
		else if (purchase.productId == GirlGameConfigs.mee.skus [2]) {
			UnlockAllCars ();
		} 
		else if (purchase.productId == GirlGameConfigs.mee.skus [3]) {
			UnlockAllLevels ();
			UnlockAllCars ();
		} 
		else if (purchase.productId == GirlGameConfigs.mee.skus [4]) {
			// GameManager.PreLevelFailUI resumes by itself while this key is there.
			PlayerPrefs.SetInt ("UnlockResumes", 1);
		} 
		else if (purchase.productId == GirlGameConfigs.discountID)
		{
			Debug.Log ("Unlock Pro.done............Discount Rewards hear");
		}

	}

	/// <summary>
	/// Saves what LevelSelectionManager.Start reads as every level open, and hides the level unlock
	/// buttons of a level selection on screen.
	/// </summary>
	void UnlockAllLevels()
	{
		// 25 is the saved level count that LevelSelect compares against; the string holds 25 '1'
		// characters, one per level.
		PlayerPrefs.SetInt (StaticVariables.sv_iprefLevels, 25);
		PlayerPrefs.SetString (StaticVariables.sv_LevelSelectionArray, "1111111111111111111111111");
		if (LevelSelectionManager.staticscript != null) {
			LevelSelectionManager.staticscript.PurchaseSuccess_Levels ();
		}
	}

	void UnlockAllCars()
	{
		// Unlike UnlockAllLevels, no open screen is told to refresh.
		PlayerPrefs.SetString (StaticVariables.sv_prefVehiclesBought, "1111111111");
	}

	/// <summary>
	/// True only while the active scene is Game_Theme_1; Game_Theme_2 returns false.
	/// </summary>
	public static bool isPlayer_In_Ingame()
    {
		Debug.LogError ("isPlayer_In_Ingame Working?");
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Game_Theme_1"))
        {
            return true;

        }
        return false;
    }

	public void showRotationAds_Start()
    {
        Debug.Log("showRotationAds_Start=" + GirlGameConfigs.currentPageType);
    }
	public void showRotationAds_End()
    {
        Debug.Log("showRotationAds_End = " + GirlGameConfigs.currentPageType);
        
    }

    /// <summary>
    /// For product reward purpose
    /// </summary>
    /// <param name="addedcoins">Addedcoins.</param>
	public void AddCoinsCallBack(int addedcoins)
    {
		GirlGameConfigs.jarToast("Coins added... "+addedcoins);
		MenuManager.AddCoins (addedcoins);
	}

	public void onPromoCodeCallBack(string dataa)
	{
		// Only the exact string "yes" is valid; the first valid use writes "Used", so later valid
		// codes get the already-used toast.
		if (dataa == "yes") {
			if (string.IsNullOrEmpty (PlayerPrefs.GetString ("IsPromocodeUsed", string.Empty))) {
				PlayerPrefs.SetString ("IsPromocodeUsed", "Used");
				GirlGameConfigs.jarToast ("Successfully Promo Code activated..!");
				AddCoinsCallBack (0);
			} else {
				GirlGameConfigs.jarToast ("Promo Code already used..!");
			}
			
		
		}
		else {
				GirlGameConfigs.jarToast ("Promo Code Invalid..!");
			}
			// This runs after the if/else above, so this literal first gets the invalid toast,
			// then sets UnlockedL to 550.
			if (dataa == "PROMO_CODE_PLACEHOLDER") {
				PlayerPrefs.SetInt ("UnlockedL", 550);
				GirlGameConfigs.jarToast ("All Level Unlocked...Go to menu and come back..");
			}
	}
}
