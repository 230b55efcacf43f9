/*
 * Animates the level-fail screen and handles its buttons. SlideInPanel slides the panel in, waits,
 * then slides home, more and retry with delays of 0.15, 0.3 and 0.45 s. After 0.85 s it scales the
 * fail object up with an elastic ease, and when that ends the menu state becomes LevelFail. Fade
 * tweens the Image's alpha over 0.35 s. The continue and close buttons both stop GameManager's
 * automatic fail countdown: continue asks for a rewarded video, and close fails the level at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Prime31;


public class LevelFailTween : MonoBehaviour
{
    public static LevelFailTween staticscript;

    [Header("Fail GameObjects")]
    public GameObject mg_fail;

    [Header("Slide UI")]
    public SlideUI script_Panel;
	public SlideUI script_more;
	public SlideUI script_home;
	public SlideUI script_retry;

	[Header("Slide Position")]
	public Vector2 mv_Panel;
	public Vector2 mv_more;
	public Vector2 mv_home;
	public Vector2 mv_retry;

	/// <summary>
	/// Taken in Start; FadeValue writes only the alpha and keeps the colour.
	/// </summary>
	Image mImg_alpha;

	void OnEnable()
	{
		// Claims the static slot only when it is empty; OnDisable frees it.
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
		mImg_alpha = gameObject.GetComponent<Image>();
    }

	public void PopFbBtn()
	{
		iTween.ScaleTo(mg_fail, iTween.Hash(
		"Scale", Vector3.one,
		"time", 1,
		"delay", 0.15f,
		"Easetype", iTween.EaseType.easeOutElastic,
		"OnComplete", "StateChange",
		"OnCompleteTarget", gameObject));
	}

	void StateChange()
	{
		StaticVariables.enum_MenuState = e_MenuState.LevelFail;
	}

	public IEnumerator SlideInPanel(float _delay)
	{
		script_Panel.SetSlideValue(1f, 0.15f, mv_Panel);

		yield return new WaitForSeconds(_delay);


        script_home.SetSlideValue(1f, 0.15f, mv_home);
        script_more.SetSlideValue(1f, 0.3f, mv_more);
        script_retry.SetSlideValue(1f, 0.45f, mv_retry);

		Invoke("PopFbBtn", 0.85f);
	}

	public void Fade(float _fromvalue, float _toValue)
	{
		iTween.ValueTo(gameObject, iTween.Hash(
		"from", _fromvalue,
		"to", _toValue,
		"time", 0.35f,
		"delay", 0.12f,
		"onupdatetarget", gameObject,
		"onupdate", "FadeValue",
		"easeType", iTween.EaseType.linear));
	}

	void FadeValue(float _value)
	{
		mImg_alpha.color = new Color(mImg_alpha.color.r,
			mImg_alpha.color.g, mImg_alpha.color.b, _value);
	}

    public void ContinueButtonClicked()
    {
        // Stops the countdown first so the five-second automatic fail does not fire while the
        // video plays.
        GameManager.staticscript.StopCountCoroutine();
        GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.fullhealthresume);
        Debug.Log("continue button clicked");
        
        NewUI.Instance.HideNewAllUI();
    }

    public void CloseButtonClicked()
    {
        Debug.Log("close button clicked");
        GameManager.staticscript.StopCountCoroutine();
        GameManager.staticscript.LevelFail();
    }

    void ShowLFAd()
    {
        GirlGameConfigs.mee.showRotationAds(StaticVariables.sv_ilevelSelected, AdsPageType.lf);
    }

    
    public void WatchVideoFree()
    {
        // Starts a purchase of the product at index 4 of skus.
        GoogleIAB.purchaseProduct(GirlGameConfigs.mee.skus[4]);
    }
}
