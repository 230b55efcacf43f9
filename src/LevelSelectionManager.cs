/*
 * Drives the level-selection screen. On Start it reads saved progress from PlayerPrefs, hides
 * store buttons for purchases that are already complete, shows the saved money and fills the price
 * labels. It then runs UiAllIn, which slides the panel and buttons in and scales the level grid
 * up. When that scale tween finishes, StateSet shows the badge for the level the swipe control
 * points at and sets the menu state to LevelSelection. StoreIn and StoreOut swap between the grid
 * and the store by pairing UiAllOut or UiAllIn with a backdrop fade, and ThemeLoad copies the
 * chosen level into shared static fields before opening the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Collections;

public class LevelSelectionManager : MonoBehaviour
{

	/// <summary>
	/// Set by the first instance enabled while it is null, and cleared when any instance is
	/// disabled; StateSet and MenuManager.AddCoins reach this screen through it.
	/// </summary>
	public static LevelSelectionManager staticscript;

	[Header("Slide UI scripts")]

	public SlideUI script_back;
	[Header("Slide UI scripts")]
	public SlideUI script_watchVideo;
	[Header("Slide UI scripts")]
	public SlideUI script_storeBtn;
	public SlideUI script_UnlockLevels;
	public SlideUI script_more;
	public SlideUI script_select;
	public SlideUI script_panel;
	public SlideUI script_store;
	public SlideUI script_storeItems;



	[Header("Slide UI scripts")]

	public Vector2 mv_backPosi;
	[Header("Slide UI scripts")]
	public Vector2 m_watchVideoBtnPos;
	[Header("Slide UI scripts")]
	public Vector2 storeBtnPos;
	public Vector2 mv_UnlockLevelsPosi;
	public Vector2 mv_morePosi;
	public Vector2 mv_selectPosi;
	public Vector2 mv_panelPosi;
	public Vector2 mv_store;
	public Vector2 mv_storeItems;
	public GameObject mg_levelSelectionParent;


	/// <summary>
	/// Gate for MedalDisplay, which does nothing unless this is true and sets it back to false when
	/// it runs, so each setting of the flag gives one badge refresh.
	/// </summary>
	public bool mb_userLevelSwipe;

	public Image mImg_badge;

	public Sprite sprite_bronze;
	public Sprite sprite_silver;
	public Sprite sprite_gold;

	public BuyUnlockAnimation script_unlockAnim;
	public Text mtext_playerMoney;
	public GameObject store_NoadsBtn;
	public GameObject store_unlockAllCarsBtn;
	public GameObject store_unlockAllLevelsBtn;
	public GameObject store_unlockAllCarsAndLevelsBtn;
	public GameObject restorebtn;

	public string WatchVideoValue;

	public Image mImg_storeAlpha;
	public Image mImg_closeStore;

	/// <summary>
	/// Filled in Start by index from GirlGameConfigs.mee.skus, so that array needs at least as many
	/// entries as this one.
	/// </summary>
	public Text[] PriceTexts;

	void OnEnable()
	{
		if (staticscript == null)
		{
			staticscript = this;
		}

	}

	void OnDisable()
	{
		if (staticscript != null)
		{
			staticscript = null;
		}
	}

	void Start()
	{
		GirlGameConfigs.mee.showRotationAds(1, AdsPageType.upgradeOrLevelSelection, false);
		Debug.Log(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) + "levels:::" + PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));

		// All levels count as unlocked only when the saved level count is 25 and the unlock string
		// holds 25 '1' characters; MenuManager seeds that string with a single leading '1'.
		if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 25 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray) == "1111111111111111111111111")
		{
			PurchaseSuccess_Levels();
		}

		// Ten '1' characters means every car is owned; the first-run default written by
		// MenuManager is "1000000000".
		if (PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought)=="1111111111")
		{
			store_unlockAllCarsBtn.SetActive(false);

		}
		// The combined bundle button is hidden only when both the level check and the car check
		// above pass.
		if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 25 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray) == "1111111111111111111111111" && PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought) == "1111111111")
		{

			store_unlockAllCarsAndLevelsBtn.SetActive(false);
		}
		UpdateMoneyText();

		StaticVariables.mCurrentScene = e_SCENE_STATE.LevelSelection;

		// Passes 0.5 s as the pause between the panel slide and the button slides.
		StartCoroutine(UiAllIn(0.5f));

		if (SoundManager.staticscript != null)
			SoundManager.staticscript.LevelSelectionPage();

		// Each label shows the string saved under its matching sku key, or "Buy" when nothing is
		// saved there.
		if (GirlGameConfigs.mee)
		{
			for (int i = 0; i < PriceTexts.Length; i++)
			{
				PriceTexts[i].text = PlayerPrefs.GetString(GirlGameConfigs.mee.skus[i], "Buy");
			}

		}

		// The no-ads button is hidden only when the saved flag is exactly the string "true".
		if (PlayerPrefs.GetString(GirlGameConfigs.NoAdsDone) == "true")
		{
			store_NoadsBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the saved money total as a plain integer; MenuManager.AddCoins calls this after
	/// changing that total.
	/// </summary>
	public void UpdateMoneyText(){
		mtext_playerMoney.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
	}

	/// <summary>
	/// Runs in stages: the panel starts sliding at once, the buttons follow after _delay, and 0.25
	/// s later the level grid scales up, with StateSet called on this object when that scale tween
	/// completes.
	/// </summary>
	public IEnumerator UiAllIn(float _delay)
	{
		script_panel.SetSlideValue(1, 0.3f, mv_panelPosi);
		yield return new WaitForSeconds(_delay);

		script_back.SetSlideValue(1, 0.45f, mv_backPosi);
		script_watchVideo.SetSlideValue(1, 0.45f, m_watchVideoBtnPos);
		script_storeBtn.SetSlideValue(1, 0.45f, storeBtnPos);
		script_UnlockLevels.SetSlideValue(1, 0.45f, mv_UnlockLevelsPosi);
		script_more.SetSlideValue(1, 0.6f, mv_morePosi);
		script_select.SetSlideValue(1, 0.6f, mv_selectPosi);


		yield return new WaitForSeconds(0.25f);

		iTween.ScaleTo(mg_levelSelectionParent, iTween.Hash("Scale", Vector3.one, "Time", 1, "easetype", iTween.EaseType.easeOutBack
															, "OnComplete", "StateSet", "OnCompleteTarget", gameObject));
		// Points the swipe control at the last reached level as a zero-based index capped at 23: a
		// saved count of 5 gives 4, 24 or 25 both give 23, and an unsaved count reads as 0 and
		// gives -1.
		SwipeControl.mee.currentValue = PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) - 1 >= 23 ? 23 : PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) - 1;
		ButtonUnlockAnim();
	}

	/// <summary>
	/// Shrinks the level grid to zero; the same StateSet callback runs when it finishes, so the
	/// badge check and menu state update also happen on the way out.
	/// </summary>
	public void UiAllOut()
	{
		print("out");
		iTween.ScaleTo(mg_levelSelectionParent, iTween.Hash("Scale", Vector3.zero, "Time", 1, "easetype", iTween.EaseType.easeOutBack,
															 "OnComplete", "StateSet", "OnCompleteTarget", gameObject));
	}

	/// <summary>
	/// Needs staticscript to be set, since it refreshes the badge through that reference rather
	/// than through this instance.
	/// </summary>
	public void StateSet()
	{

		staticscript.InitialCheck();
		StaticVariables.enum_MenuState = e_MenuState.LevelSelection;
	}




	/// <summary>
	/// Tweens a value from 0 to _value over 0.5 s after a 0.12 s delay, sending each step to the
	/// method named _funcName on this object.
	/// </summary>
	public void BarInfo(string _funcName, float _value)
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _value, "time", 0.5f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", _funcName, "easeType", iTween.EaseType.linear));
	}



	/// <summary>
	/// Every case from 1 to 25 sets theme 1 and makes the selected level equal to sv_iInitialLevel;
	/// any other value leaves both statics as they were, so the scene chosen below then depends on
	/// the earlier theme number.
	/// </summary>
	public void ThemeLoad()
	{
		switch (StaticVariables.sv_iInitialLevel)
		{
			case 1:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 1;
				break;

			case 2:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 2;
				break;

			case 3:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 3;
				break;

			case 4:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 4;
				break;

			case 5:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 5;
				break;

			case 6:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 6;
				break;

			case 7:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 7;
				break;

			case 8:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 8;
				break;

			case 9:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 9;
				break;
			case 10:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 10;
				break;
			case 11:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 11;
				break;
			case 12:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 12;
				break;
			case 13:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 13;
				break;
			case 14:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 14;
				break;
			case 15:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 15;
				break;
			case 16:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 16;
				break;
			case 17:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 17;
				break;
			case 18:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 18;
				break;
			case 19:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 19;
				break;
			case 20:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 20;
				break;
			case 21:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 21;
				break;
			case 22:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 22;
				break;
			case 23:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 23;
				break;
			case 24:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 24;
				break;
			case 25:
				StaticVariables.sv_iThemeNumber = 1;
				StaticVariables.sv_ilevelSelected = 25;
				break;


		}

		// The game scene name goes into sv_sLoadScene and "LoadScene" opens first; LoadingPage
		// reads that name and loads it. A theme other than 1 or 2 loads nothing.
		if (StaticVariables.sv_iThemeNumber == 1)
		{
			StaticVariables.sv_sLoadScene = "Game_Theme_1";
			SceneManager.LoadScene("LoadScene");

		}
		else if (StaticVariables.sv_iThemeNumber == 2)
		{
			StaticVariables.sv_sLoadScene = "Game_Theme_2";
			SceneManager.LoadScene("LoadScene");
		}

	}


	/// <summary>
	/// Reads the star count saved for the level under the swipe index, so index 0 reads the key
	/// ending in "1". A count of 1, 2 or 3 shows bronze, silver or gold; any other count leaves the
	/// badge sprite and scale unchanged.
	/// </summary>
	void InitialCheck()
	{
		switch (PlayerPrefs.GetInt(StaticVariables._levelStarsData + (SwipeControl.mee.currentValue + 1).ToString()))
		{

			case 1:
				Debug.Log("Bronze");
				mImg_badge.sprite = sprite_bronze;
				BadgeEffect();
				break;

			case 2:
				Debug.Log("Silver");
				mImg_badge.sprite = sprite_silver;
				BadgeEffect();
				break;

			case 3:
				Debug.Log("Gold");
				mImg_badge.sprite = sprite_gold;
				BadgeEffect();
				break;
		}


	}

	/// <summary>
	/// Unlike InitialCheck, this first shrinks the badge to zero, so a level without a 1 to 3 star
	/// count ends with the badge hidden, while a known count swaps the sprite and grows the badge
	/// back.
	/// </summary>
	public void MedalDisplay()
	{
		if (!mb_userLevelSwipe) return;

		mb_userLevelSwipe = false;

		mImg_badge.transform.localScale = Vector3.zero;

		switch (PlayerPrefs.GetInt(StaticVariables._levelStarsData + (SwipeControl.mee.currentValue + 1).ToString()))
		{

			case 1:

				mImg_badge.sprite = sprite_bronze;
				BadgeEffect();
				break;

			case 2:
				mImg_badge.sprite = sprite_silver;
				BadgeEffect();
				break;

			case 3:
				mImg_badge.sprite = sprite_gold;
				BadgeEffect();
				break;
		}

	}

	/// <summary>
	/// Grows the badge to full size over 1 s with a bounce; a badge already at full size shows no
	/// visible change unless it was shrunk first, as MedalDisplay does.
	/// </summary>
	public void BadgeEffect()
	{
		iTween.ScaleTo(mImg_badge.gameObject, iTween.Hash("Scale", Vector3.one, "Time", 1, "easeType", iTween.EaseType.easeOutBounce));
	}


	public void ButtonUnlockAnim(){

		script_unlockAnim.UnlockLevelBtn();

	}
		
	/// <summary>
	/// Animates the store backdrop alpha between the two values over 0.35 s after a 0.12 s delay,
	/// with one FadeValue call per step.
	/// </summary>
	private void Fade(float _fromvalue, float _toValue)
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));

	}
	public void FadeValue(float _value)
	{
		// Keeps the image's colour and replaces only its alpha.
		mImg_storeAlpha.color = new Color(mImg_storeAlpha.color.r, mImg_storeAlpha.color.g, mImg_storeAlpha.color.b, _value);
	}

	/// <summary>
	/// Hides the level grid, dims the backdrop to 0.75 alpha, slides the store in, and pops the
	/// close button after 0.75 s.
	/// </summary>
	public void StoreIn()
	{
		UiAllOut();
		Fade(0f, 0.75f);
		script_store.SetSlideValue(1, 0f, mv_store);
		iTween.ScaleTo(mImg_closeStore.gameObject, iTween.Hash("Scale", Vector3.one, "Time", 1, "delay", 0.75f, "easetype", iTween.EaseType.easeOutElastic));

	}
	/// <summary>
	/// Reverses StoreIn: the level screen returns through UiAllIn, the backdrop clears, the store
	/// slides to (0, 1000) and the close button shrinks to zero.
	/// </summary>
	public void StoreOut()
	{
		StartCoroutine(UiAllIn(0.5f));
		Fade(0.75f, 0f);
		script_store.SetSlideValue(1, 0f, new Vector2(0, 1000));
		iTween.ScaleTo(mImg_closeStore.gameObject, iTween.Hash("Scale", Vector3.zero, "Time", 1, "delay", 0.0f, "easetype", iTween.EaseType.easeOutElastic));

	}

	/// <summary>
	/// Hides the watch-video, unlock-levels and store unlock-all-levels buttons; Start calls it
	/// when saved progress already shows every level unlocked.
	/// </summary>
	public void PurchaseSuccess_Levels(){

		Debug.Log ("unlock all levels  suc");
		script_watchVideo.gameObject.SetActive (false);
		script_UnlockLevels.gameObject.SetActive (false);

		store_unlockAllLevelsBtn.SetActive (false);

	
	}
	/// <summary>
	/// Needs CarSelectionUIHandler.staticscript to be set, since it also hides that screen's copy
	/// of the bundle button.
	/// </summary>
	public void DisableCarsAndLevelsBtn(){
		store_unlockAllCarsAndLevelsBtn.SetActive (false);
		CarSelectionUIHandler.staticscript.store_unlockAllCarsAndLevelsBtn.SetActive (false);

	}

}
