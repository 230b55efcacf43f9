/*
 * Drives the pause menu through the staticscript singleton. SlideInPanelIn slides the panel, then
 * the home and more items, and PopBtnIn then scales the three buttons up and finally sets the menu
 * state to Pause. SlideInPanelOut and PopBtnOut run the same steps in reverse and set the state
 * back to Gameplay. The slide methods are coroutines and must be started with StartCoroutine. Fade
 * tweens the alpha of this object's Image, which is cached in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PauseUITween : MonoBehaviour 
{
	#region SINGLETON PATTERN
	public static PauseUITween staticscript;
	#endregion SINGLETON PATTERN

	#region Variables Declarations
	[Header("btn GameObjects")]
	public GameObject  mg_resume;
	public GameObject  mg_retry;
	public GameObject  mg_sound;
	[Header("Slide UI")]
	public SlideUI  script_Panel;
	public SlideUI  script_more;
	public SlideUI  script_home;
	[Header("Slide Position")]
	public Vector2  mv_Panel;
	public Vector2  mv_more;
	public Vector2  mv_home;
	[Header("SlideOut Position")]
	public Vector2  mv_PanelOut;
	public Vector2  mv_moreOut;
	public Vector2  mv_homeOut;


	private Image mImg_alpha;
	#endregion Variables Declaration

	#region MonoBehaviour Function
	void OnEnable ()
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

	void Start () 
	{
		mImg_alpha = gameObject.GetComponent<Image>();
	}
	#endregion MonoBehaviour Function

	#region Core Implementation
	public void PopBtnIn()
	{
		iTween.ScaleTo(mg_resume, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(mg_retry, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.3f, "Easetype", iTween.EaseType.easeOutElastic));
		// Only the sound button, the last to start, carries OnComplete, so the state changes once
		// all three tweens are done: 0.45 s delay plus 1 s.
		iTween.ScaleTo(mg_sound, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.45f, "Easetype", iTween.EaseType.easeOutElastic, "OnComplete", "StateChange", "OnCompleteTarget", gameObject));
	}

	void StateChange()
	{
		StaticVariables.enum_MenuState = e_MenuState.Pause;
	}

	public IEnumerator SlideInPanelIn(float _delay)
	{
		script_Panel.SetSlideValue(1.0f, 0.15f, mv_Panel);
		yield return new WaitForSeconds(_delay);
		script_home.SetSlideValue(1.0f, 0.15f, mv_home);
		script_more.SetSlideValue(1.0f, 0.3f, mv_more);
		// Worked timing for a _delay of d: the panel begins at 0.15 s, home at d + 0.15, more at d
		// + 0.3, the buttons pop from d + 0.85, and the state becomes Pause at d + 2.3.
		Invoke("PopBtnIn", 0.85f);
	}

	public void Fade(float _fromvalue, float _toValue)
	{
		// The tweened float reaches FadeValue on each update; for example Fade(0, 0.6) takes the
		// alpha from 0 to 0.6 over 0.35 s after a 0.12 s delay.
		iTween.ValueTo (gameObject, iTween.Hash ("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
	}

	void FadeValue(float _value)
	{
		// Image.color returns a struct copy, so a new Color is built that keeps RGB and replaces
		// only the alpha.
		mImg_alpha.color = new Color (mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
	}
	/////////////////////OUT Function
	public void PauseUIOut()
	{

	}

	public void PopBtnOut()
	{
		iTween.ScaleTo(mg_resume, iTween.Hash("Scale", Vector3.zero, "time", 1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(mg_retry, iTween.Hash("Scale", Vector3.zero, "time", 1, "delay", 0.3f, "Easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(mg_sound, iTween.Hash("Scale", Vector3.zero, "time", 1, "delay", 0.45f, "Easetype", iTween.EaseType.easeOutElastic, "OnComplete", "StateChangeOut", "OnCompleteTarget", gameObject));

	}

	void StateChangeOut()
	{
		StaticVariables.enum_MenuState = e_MenuState.Gameplay;
	}

	public IEnumerator SlideInPanelOut(float _delay)
	{
		// The out steps mirror the in steps: home and more leave first, and the panel follows
		// after _delay.
		script_home.SetSlideValue(1.0f, 0.15f, mv_homeOut);
		script_more.SetSlideValue(1.0f, 0.3f, mv_moreOut);
		yield return new WaitForSeconds(_delay);
		script_Panel.SetSlideValue(1.0f, 0.15f, mv_PanelOut);
		Invoke("PopBtnOut", 0.85f);
	}
	#endregion Core implementation

}
