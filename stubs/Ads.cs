// Stand-in for the publisher's ads SDK (GirlGameConfigs and its pop-ups). A rewarded video plays at
// once and reports "watched fully" to CallBAcksVideoInapps on the same object; interstitials, rate,
// more games, the plus buttons and toasts print a line. Written from this project's calls, not the
// SDK's code.
using UnityEngine;

namespace VELLAVAN
{
}

public enum GTARewardType { videoRewardCoins, videoRewardCoinsDouble, unlockWeapon, unlockmissions, fullhealthresume }

public enum AdsPageType { ingame, lc, prelf, lf, upgradeOrLevelSelection }

public class GirlGameConfigs : MonoBehaviour
{
	public static GirlGameConfigs mee;
	public static GTARewardType currentRewardDetrails;
	public static AdsPageType currentPageType;
	public static bool no4Popups;
	public static bool isTester;
	public const string NoAdsDone = "NoAdsDone";
	public static string discountID = "discount";

	public string[] skus = { "no_ads", "unlock_all_levels", "unlock_all_cars", "unlock_all_levels_cars", "unlock_resumes" };
	public int videoRewardCoinsToAdd = 200;

	void Awake()
	{
		mee = this;
	}

	public static void jarToast(string _message)
	{
		Debug.Log("Toast: " + _message);
	}

	public void showRotationAds(int _level, AdsPageType _page, bool _show = true)
	{
		currentPageType = _page;
		Debug.Log("Ad: interstitial for " + _page + ", level " + _level);
	}

	public void showAnyRewardedVideo(GTARewardType _reward)
	{
		currentRewardDetrails = _reward;
		Debug.Log("Ad: rewarded video for " + _reward);
		GetComponent<CallBAcksVideoInapps>().VideoWatchedCallBacks(true);
	}

	public void rateNow()
	{
		Debug.Log("Ad: rate this game");
	}
}

public class WatchVideoPop : MonoBehaviour
{
	public static WatchVideoPop Instance;

	// The pop-up waits hidden until a coins video shows it.
	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void CloseMe()
	{
		gameObject.SetActive(false);
	}
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake()
	{
		mee = this;
	}

	public void HideButtons() { Debug.Log("Ad: plus buttons hidden"); }
	public void ShoweButtons() { Debug.Log("Ad: plus buttons shown"); }
}

public class BribeviaMoreGames : MonoBehaviour
{
	public static BribeviaMoreGames mee;

	void Awake()
	{
		mee = this;
	}

	public void ShowMoreGames() { Debug.Log("Ad: more games"); }
}

public class NewUI : MonoBehaviour
{
	public static NewUI Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ShowAllNewUI(int _page) { Debug.Log("Ad: new UI shown"); }
	public void HideNewAllUI() { Debug.Log("Ad: new UI hidden"); }
}
