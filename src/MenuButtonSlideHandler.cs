/*
 * Slides the four main-menu buttons in to their inspector positions or out to the left, each with
 * its own delay; MenuManager calls both methods through staticscript.
 */
using UnityEngine;

public class MenuButtonSlideHandler : MonoBehaviour {

	public static MenuButtonSlideHandler staticscript;

	[Header ("Menu Button SLide Effect")]
	public SlideUI script_play;
	public SlideUI script_moreGames;
	public SlideUI script_settings;
	public SlideUI script_store;

	[Header ("Menu Button SLide positions")]
	public Vector2 mv_playPosi;
	public Vector2 mv_mgPosi;
	public Vector2 mv_storePosi;
	public Vector2 mv_stsPosi;
	public float mf_animationTime;

	void OnEnable(){
		if (staticscript == null) {
			staticscript = this;
		}
	}

	void OnDisable(){
		if (staticscript != null) {
			staticscript = null;
		}
	}

	void Start () {
	
	}

	/// <summary>
	/// Each button slides in to its position after its own delay.
	/// </summary>
	public void CallMenuButtonSlide(float playDelay, float mgDelay, float storeDelay, float stsDelay){

		script_play.SetSlideValue (mf_animationTime, playDelay, mv_playPosi);
		script_moreGames.SetSlideValue (mf_animationTime, mgDelay, mv_mgPosi);
		script_store.SetSlideValue (mf_animationTime, storeDelay, mv_storePosi);
		script_settings.SetSlideValue (mf_animationTime, stsDelay, mv_stsPosi);
	}

	/// <summary>
	/// Sends every button to (-2000, 121) with a fixed time of 1 instead of mf_animationTime;
	/// MenuManager passes 0.6 s for play down to 0.15 s for settings, so settings leaves first.
	/// </summary>
	public void OutMenuButton(float playDelay, float mgDelay, float storeDelay, float stsDelay){
		script_play.SetSlideValue (1, playDelay, new Vector2(-2000,121));
		script_moreGames.SetSlideValue (1, mgDelay, new Vector2(-2000,121));
		script_store.SetSlideValue (1, storeDelay, new Vector2(-2000,121));
		script_settings.SetSlideValue (1, stsDelay, new Vector2(-2000,121));
	
	}



}
