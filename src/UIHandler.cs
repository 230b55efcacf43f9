/*
 * Drives the in-game panels for level complete, level fail, pause and the park-better warning,
 * reached by other scripts through staticscript. Each switch shows or hides GameObjects at once,
 * then starts a coroutine that plays sound and the panel tween after a delay. Level complete also
 * works out the cash prize, adds it to the saved money and counts it up on screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIHandler : MonoBehaviour {

	public static UIHandler staticscript;

	[Header("InGame UI")]
	public GameObject mg_playArea;
	public GameObject mg_levelFailUI;
	public GameObject mg_levelCompleteUI;
	public GameObject mg_pauseUI;
	public GameObject mg_parkBetterUI;
	public Text mtext_warningText;
	public Text mtext_cashEarned;
	public GameObject ratePopUp;
	public GameObject sharePopUp;


	public Text mtext_playerMoney;
	int _cashValue;

	/// <summary>
	/// The first enabled instance becomes staticscript; disabling clears it.
	/// </summary>
	void OnEnable()
	{
		if(staticscript == null)
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if(staticscript != null)
		{
			staticscript = null;
		}
	}

	void Start () {
	
	}

	public void LevelCompleteUI(int _starValue)
	{
		PlayerManager.staticscript.StopCar();

		mg_playArea.SetActive(false);
		mg_levelCompleteUI.SetActive(true);

		CameraTouchMovementControl.Instance.LevelFailRoateCam = true;

		// Prize is 500 plus 125, 275 or 425 per level for 1, 2 or 3 stars; level 4 with 2 stars
		// gives 500 + 275*4 = 1600. Other star values keep the previous _cashValue.
		if(_starValue == 1)
		{
			_cashValue = 500 + 125*StaticVariables.sv_ilevelSelected;

		}
		else if(_starValue == 2)
		{
			_cashValue = 500 + 275*StaticVariables.sv_ilevelSelected;

		}
		else if(_starValue == 3)
		{
			_cashValue = 500 + 425*StaticVariables.sv_ilevelSelected;

		}

		// The prize is saved before the count-up starts, so ShowCashText already shows the new
		// total.
		PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned,PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned) + _cashValue);
		CashTextTween(_cashValue);
		StartCoroutine(LevelWinDelay(_starValue, 1f));
	}

	public void LevelFailUI()
	{	
		GameManager.staticscript.mg_preLevelFailUI.SetActive(false);
		mg_levelFailUI.SetActive(true);

		CameraTouchMovementControl.Instance.LevelFailRoateCam = true;
		StartCoroutine(LevelFailDelay(1f));
	}

	public void PauseUI()
	{
		mg_playArea.SetActive(false);

		mg_pauseUI.SetActive(true);

		PauseUITween.staticscript.Fade(0, 0.75f);
		StartCoroutine(PauseUITween.staticscript.SlideInPanelIn(0.15f));

		if(GameManager.staticscript.helpImage)
		{
			GameManager.staticscript.helpImage.enabled = false;
		}
	}

	public void ResumeUI()
	{

		Debug.Log ("ui resume");

		// The pause panel slides out, is hidden at 1 s, and the play area returns at 1.25 s, after
		// the panel is gone.
		GameManager.staticscript.fadeImage.enabled = false;
		PauseUITween.staticscript.Fade(0.75f, 0);
		StartCoroutine(PauseUITween.staticscript.SlideInPanelOut(0.15f));
		StartCoroutine(PauseFalseDelay(1));
		StartCoroutine(ControlTrueDelay(1.25f));
	}


	public void ParkBetterMessageIn(string _warning)
	{
		mtext_warningText.text = _warning;
		// A tween still on the message means it is showing, so a new warning only replaces the
		// text.
		if(mg_parkBetterUI.GetComponent<iTween>() == null)
		{
			// Scales in over 0.25 s; on complete ParkBetterMessageOut waits 3 s and shrinks it to
			// zero.
			iTween.ScaleTo(mg_parkBetterUI,iTween.Hash("Scale", Vector3.one,
				"time", 0.25f, "easetype", iTween.EaseType.linear, "OnComplete", "ParkBetterMessageOut",
				"OnCompleteTarget", gameObject));
		}
	}

	public void ParkBetterMessageOut()
	{
		iTween.ScaleTo(mg_parkBetterUI, iTween.Hash("Scale", Vector3.zero,
			"delay", 3, "time", 0.25, "easetype", iTween.EaseType.linear));
	}


	IEnumerator PauseFalseDelay(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		mg_pauseUI.SetActive(false);
	}

	IEnumerator LevelWinDelay(int _starValue, float _delay)
	{
		yield return new WaitForSeconds (_delay);

		if(SoundManager.staticscript != null)
		{
			SoundManager.staticscript.StopIngameSound();
			SoundManager.staticscript.LevelWin();
		}


		LevelWinTween.staticscript.Fade(0, 0.75f);
		StartCoroutine(LevelWinTween.staticscript.SlideInPanel(0.15f));
		StartCoroutine(LevelWinTween.staticscript.Badge(_starValue, 1.5f));
	}

	IEnumerator LevelFailDelay(float _delay)
	{
		yield return new WaitForSeconds (_delay);

		if(SoundManager.staticscript != null)
		{
			SoundManager.staticscript.LevelFail();
		}

		LevelFailTween.staticscript.Fade(0, 0.75f);
		StartCoroutine(LevelFailTween.staticscript.SlideInPanel(0.15f));
			
	}

	IEnumerator ControlTrueDelay(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		mg_playArea.SetActive(true);
	}

	void CashTextTween(int _value)
	{
		// Counts from 0 to the prize over 0.5 s after a 3 s wait, passing each value to
		// ShowCashText.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _value, "time", 0.5f,
			"delay" , 3f, "onupdatetarget", gameObject, "onupdate", "ShowCashText","easeType",iTween.EaseType.linear));
	}

	void ShowCashText(int _value)
	{
		Debug.Log ("earning");
		mtext_cashEarned.text = _value.ToString();
		mtext_playerMoney.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
	}

	public void UpdateCashText()
	{
		mtext_playerMoney.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
	}

}
