/*
 * Runs the main menu. When enabled it registers staticscript and writes first-run defaults to
 * PlayerPrefs for any missing key. On Start it calls
 * TitleAnimationHandler.staticscript.ReverseCall and slides the menu buttons in 1.5 s later.
 * Settings and store panels open and close by fading a dark backdrop and sliding the panel, and
 * each move records the menu state in StaticVariables.enum_MenuState. AddCoins is the static entry
 * point other code uses to change the saved money and refresh any visible money label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using VELLAVAN;

public class MenuManager : MonoBehaviour {
	
	public static MenuManager staticscript;

	[Header("PopEffect GameObjects")]
	public MenuPopUpEffects script_menuUI;
	public MenuPopUpEffects script_settingsUI;
	public MenuPopUpEffects script_storeUI;
	
	[Header("SlideEffect GameObject")]
	public SlideUI script_settingsPanel;
	public SlideUI script_store;
	public SlideUI script_topBar;
	public SlideUI script_btmBar;
	public SlideUI script_dailyBonus;
	public SlideUI script_storeItems;

	[Header("Slide Effect Positions")]
	public Vector3 mv_settingPanelSlide;
	public Vector3 mv_storePanelSlide;
	public Vector3 mv_topBarSlide;
	public Vector3 mv_btmBarSlide;
	public Vector3 mv_dailyBonus;
	public Vector3 mv_storeItems;

	public Image mImg_alpha;
	public Image mImg_aboutInfo;
public Image mImg_integerInfo;

	delegate void CallFunction();
	
	CallFunction callBack;

	/// <summary>
	/// True while the about panel is shown or opening; set in AboutInfoIn and cleared in
	/// AboutInfoOut.
	/// </summary>
	[HideInInspector] public bool b_about;	

	void OnEnable(){


		if(staticscript == null){
			staticscript = this;
		}
		// Runs before this object's Start, so the saved keys already exist when the menu starts.
		PlayerPrefsSet();

	}
	
	void OnDisable(){
		if(staticscript != null){
			staticscript = null;
		}
	}
	
	void Start () {
				
		CallMenuUI();
	}


	void Update () {



	}
	
	public void CallMenuUI(){	
		StartCoroutine(MenuIn(0f));
	}

	public void BarIn(){
		script_topBar.SetSlideValue(1f, 0f, mv_topBarSlide);
		script_btmBar.SetSlideValue(1f, 0f, mv_btmBarSlide);
	}

	public void BarOut(){
		// MenuOut is started by name 0.25 s later.
		Invoke ("MenuOut", 0.25f);
	}




	public IEnumerator MenuIn(float _delay){
		yield return new WaitForSeconds(_delay);	
		TitleAnimationHandler.staticscript.ReverseCall ();
		// MenuUIBtn waits another 1.5 s, so the menu buttons appear 1.5 s plus _delay after this
		// starts.
		StartCoroutine(MenuUIBtn(1.5f));
	}
	
	public void MenuOut(){
		StartCoroutine(script_menuUI.OnExitAnimation(0.15f));
		MenuButtonSlideHandler.staticscript.OutMenuButton(0.6f, 0.45f, 0.3f, 0.15f);
	}

	public IEnumerator MenuUIBtn(float _delay){

		yield return new WaitForSeconds(_delay);
		script_menuUI.gameObject.SetActive(true);
		// Play gets the longest delay, 1.5 s, so it arrives after the other three buttons.
		MenuButtonSlideHandler.staticscript.CallMenuButtonSlide(1.5f, 0.3f, 0.6f, 0.9f);
		// The state changes as soon as the slides start, not when they end.
		StaticVariables.enum_MenuState = e_MenuState.Menu;
	}

	public IEnumerator SettingsIn(float _delay){
		yield return new WaitForSeconds(_delay);
		Fade(0f, 0.75f);
		SlideInSettings();
	}
	
	public void SettingsOut(){
		Fade(0.75f, 0f);
		SlideOutSettings();
	}
	
	/// <summary>
	/// Tweens the backdrop alpha over 0.35 s after a 0.12 s delay, with FadeValue receiving each
	/// step.
	/// </summary>
	private void Fade(float _fromvalue, float _toValue){
		iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue , "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));

	}

	public void FadeValue(float _value){
		mImg_alpha.color = new Color(mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
	}

	void SlideInSettings(){
		script_settingsPanel.SetSlideValue(0.5f, 0f, mv_settingPanelSlide);
		StaticVariables.enum_MenuState = e_MenuState.Settings;
	}
	
	void SlideOutSettings(){
		// Pushes the settings panel 1000 units up, off screen.
		script_settingsPanel.SetSlideValue(0.5f, 0f, new Vector2(0, 1000));
		StaticVariables.enum_MenuState = e_MenuState.Menu;
	}

	public void AboutInfoIn(){

		// iTween adds an iTween component to an object while tweening it, so this opens the about
		// panel only when neither info image is mid-tween; AboutInfoOut has no such check.
		if (mImg_integerInfo.GetComponent<iTween>() == null && mImg_aboutInfo.GetComponent<iTween>() == null) {
			b_about = true;
			Fade("AboutInfo", 0f, 1f);
		}
	}

	public void AboutInfoOut(){
		b_about = false;
		Fade("AboutInfo", 1f, 0f);
	}



	void Fade(string _functCall, float _fromvalue, float _toValue){
		// _functCall names the method on this object that takes each value.
		iTween.ValueTo(mImg_aboutInfo.gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.5f, "onupdatetarget", gameObject, "onupdate", _functCall, "easeType", iTween.EaseType.linear));
	}


	public void IntergerInfo(float _value){
	}

	public void AboutInfo(float _value){
		// A fill of 0 hides the about image and a fill of 1 shows it whole.
		mImg_aboutInfo.fillAmount = _value;
	}

	public IEnumerator StoreIn(float _delay){

		// Same order as SettingsIn: wait, darken the backdrop to 0.75, then slide the store parts
		// in.
		yield return new WaitForSeconds(_delay);
		Fade(0f, 0.75f);
		SlideInStore();
	}

	void SlideInStore(){
		script_store.SetSlideValue(0.5f, 0f, mv_storePanelSlide);
		script_storeItems.SetSlideValue(0.5f, 0f, mv_storeItems);
		StaticVariables.enum_MenuState = e_MenuState.Store;
} 

public void StoreOut(){
		Fade(0.75f, 0f);
		SlideOutStore();
}
	public void SlideOutStore(){
		// Both store parts go to (0, 1000), the same off-screen spot used for the settings panel.
		script_store.SetSlideValue(0.5f, 0f, new Vector2(0, 1000));
		script_storeItems.SetSlideValue(0.5f, 0f, new Vector2(0, 1000));
		StaticVariables.enum_MenuState = e_MenuState.Menu;
}

	public void DailyBonusIn(){
	}

	public void DailyBonusOut(){
	}
/// <summary>
/// Writes a default only for keys that do not exist yet, so saved progress is never reset here.
/// </summary>
void PlayerPrefsSet(){

		if(!PlayerPrefs.HasKey(StaticVariables.sv_iprefLevels)){
			// Levels start at 1, which LevelSelectionManager turns into swipe index 0.
			PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels,1);
		}

		if(!PlayerPrefs.HasKey(StaticVariables.sv_iprefMoneyEarned)){
			PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned,0);

		}
		if(!PlayerPrefs.HasKey(StaticVariables.sv_prefVehiclesBought)){
			// One character per car for ten cars, with only the first owned; LevelSelectionManager
			// treats ten '1' characters as all owned.
			PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought,"1000000000");
				
		}
		// On first run, each of the nine video-unlock cars needs 3 videos.
		foreach(string _key in new string[]{StaticVariables.sv_videoCount, StaticVariables.sv_videoCount2, StaticVariables.sv_videoCount3,
			StaticVariables.sv_videoCount4, StaticVariables.sv_videoCount5, StaticVariables.sv_videoCount6,
			StaticVariables.sv_videoCount7, StaticVariables.sv_videoCount8, StaticVariables.sv_videoCount9}){
			if(!PlayerPrefs.HasKey(_key)){
				PlayerPrefs.SetInt(_key,3);
			}
		}
		if(!PlayerPrefs.HasKey(StaticVariables.sv_LevelSelectionArray)){
			// On first run, only level 1 of the 25 is open.
			PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionArray,"1000000000000000000000000");
		}
		if(!PlayerPrefs.HasKey(StaticVariables.sv_LevelSelectionWatchVideoArray)){
			// On first run, each of the 25 levels needs 3 videos to unlock; each entry ends in a comma.
			PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionWatchVideoArray,"3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,");
		}

	}


	public void onDailyBonusClaim(){


	}

	/// <summary>
	/// Adds _coins to the saved money and refreshes the money text of the screen that shows one.
	/// </summary>
	public static void AddCoins(int _coins){
		// Negative _coins lower the balance, since the sum is stored as is.
		PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned) + _coins);
		// Each refresh is skipped when that screen's static reference is null, so this also works
		// where neither screen is enabled.
		if(LevelSelectionManager.staticscript != null){
			LevelSelectionManager.staticscript.UpdateMoneyText();
		}
		if(UIHandler.staticscript != null){
			UIHandler.staticscript.UpdateCashText();
		}
	}




}
