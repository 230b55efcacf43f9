/*
 * Animates the level-complete screen. SlideInPanel slides the panel in, then the home, next and
 * retry buttons with growing delays, and a quarter second later pops the two social buttons. The
 * menu state is set to LevelWin only when the share button's pop finishes. Badge pops one, two or
 * three medals in order, and Fade tweens the alpha of the Image on this same object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelWinTween : MonoBehaviour 
{

	/// <summary>
	/// Set by the first instance enabled while it is null, and cleared when any instance is
	/// disabled.
	/// </summary>
	public static LevelWinTween staticscript;
	
	[Header("Badge GameObject")]
	//For Badges
	public GameObject mg_bronze;
	public GameObject mg_silver;
	public GameObject mg_gold;

	[Header("Fb buttons")]
	public GameObject mg_fbLike;
	public GameObject mg_fbShare;

	[Header("Slide UI")]
	//For Panel SlideIn
	public SlideUI script_Panel;

	public SlideUI script_next;
	public SlideUI script_home;
	public SlideUI script_retry;

	[Header("Slide Position")]
	//Slide Temp positions
	public Vector2 mv_Panel;
	public Vector2 mv_next;
	public Vector2 mv_home;
	public Vector2 mv_retry;

	/// <summary>
	/// Taken from this object in Start, so FadeValue depends on Start having run before any Fade.
	/// </summary>
	Image mImg_alpha;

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
			staticscript  = null;
		}
	}
	
	void Start () 
	{
		mImg_alpha = gameObject.GetComponent<Image>();
	}
	
	
	
	/// <summary>
	/// After _delay, a _badgeGive of 1, 2 or 3 pops that many medals, bronze first, each starting
	/// 0.15 s after the one before; any other value shows none.
	/// </summary>
	public IEnumerator Badge(int _badgeGive, float _delay)
	{
		yield return new WaitForSeconds(_delay);

		switch(_badgeGive)
		{
			case 1:
			    iTween.ScaleTo(mg_bronze, iTween.Hash("Scale",Vector3.one, "time",1, "delay",0.15f,
			                                   "Easetype", iTween.EaseType.easeOutElastic));
				break;
				
			case 2:

			    iTween.ScaleTo(mg_bronze, iTween.Hash("Scale",Vector3.one, "time",1, "delay",0.15f,
			                                   "Easetype", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo(mg_silver, iTween.Hash("Scale",Vector3.one, "time",1, "delay",0.3f,
			                                   "Easetype", iTween.EaseType.easeOutElastic));
				break;
				
			case 3:
			    iTween.ScaleTo(mg_bronze, iTween.Hash("Scale",Vector3.one, "time",1, "delay",0.15f,
			                                   "Easetype", iTween.EaseType.easeOutElastic));			
			    iTween.ScaleTo(mg_silver, iTween.Hash("Scale",Vector3.one, "time",1, "delay",0.3f,
			                                   "Easetype", iTween.EaseType.easeOutElastic));			
			    iTween.ScaleTo(mg_gold, iTween.Hash("Scale",Vector3.one, "time",1, "delay",0.45f,
			                                   "Easetype", iTween.EaseType.easeOutElastic));			
				break;

			default:
				break;
		}
		
	}

	/// <summary>
	/// The share button's tween carries the completion callback, so the state changes only after
	/// that pop ends.
	/// </summary>
	public void PopFbBtn(){
		iTween.ScaleTo (mg_fbLike, iTween.Hash ("Scale", Vector3.one, "time",1,"delay",.15f, "Easetype", iTween.EaseType.easeOutQuint));	

		iTween.ScaleTo (mg_fbShare, iTween.Hash ("Scale", Vector3.one, "time",1,"delay",.15f, "Easetype", iTween.EaseType.easeOutQuint,
			"OnComplete","StateChange","OnCompleteTarget",gameObject));	


	}

	void StateChange(){

		StaticVariables.enum_MenuState = e_MenuState.LevelWin;

	}


	public IEnumerator SlideInPanel(float _delay)
	{
		
		script_Panel.SetSlideValue(1, 0.15f, mv_Panel);
		
		yield return new WaitForSeconds(_delay);

		script_home.SetSlideValue(1, 0.15f, mv_home);
		script_next.SetSlideValue(1, 0.3f, mv_next);
		script_retry.SetSlideValue(1, 0.45f, mv_retry);

		// Calls PopFbBtn by name 0.25 s after the buttons start sliding.
		Invoke("PopFbBtn",0.25f);
	}

	public void Fade(float _fromvalue, float _toValue){
		
		iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue , "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));		
	}

	void FadeValue(float _value)
	{
		mImg_alpha.color = new Color(mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
	}
}
