/*
 * Plays the title as a chain of iTween callbacks. ReverseCall fills the reverse image from 0 to 1,
 * and its completion calls RPCall for the RP image, which calls ParkingCall, which calls CarGame
 * to scale the car-game object to full size. Each fill callback sets Image.fillAmount, which shows
 * only on Images of the Filled type. The Images are cached in Start, so the chain must begin after
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class TitleAnimationHandler : MonoBehaviour 
{
	#region SINGLETON PATTERN
	public static TitleAnimationHandler staticscript;
	#endregion SINGLETON PATTERN

	#region Variable Declarations		
	[Header("Title object for Animation")]
	public GameObject mg_RP;
	public GameObject mg_reverse;
	public GameObject mg_parking;
	public GameObject mg_carGame;
	private Image mImg_reverse;
	private Image mImg_parking;
	private Image mImg_RP; 

	#endregion Variables Declaration
	
	#region MonoBehaviour Functions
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
		mImg_reverse = mg_reverse.GetComponent<Image>();
		mImg_parking = mg_parking.GetComponent<Image>();
		mImg_RP = mg_RP.GetComponent<Image>();
	}
	#endregion MonoBehaviour Functions

	#region Core Implementation
	public void RPCall()
	{
		iTween.ValueTo(mg_RP, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "delay", 0.0f, "onupdatetarget", gameObject, "onupdate", "RPFill", "easeType", iTween.EaseType.linear, "OnComplete", "ParkingCall", "OnCompleteTarget", gameObject));
	}
	public void ReverseCall()
	{
		// ReverseCall is the entry point: with its 0.1 s delay the reverse fill ends at 0.6 s, RP
		// at 1.1 s, parking at 1.72 s and the car-game scale at 2.22 s.
		iTween.ValueTo(mg_reverse, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "delay", 0.1f, "onupdatetarget", gameObject, "onupdate", "ReverseFill", "easeType", iTween.EaseType.linear, "OnComplete", "RPCall", "OnCompleteTarget", gameObject));
	}
	public void ParkingCall()
	{
		iTween.ValueTo(mg_parking, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "ParkingFill", "easeType", iTween.EaseType.linear, "OnComplete", "CarGame", "OnCompleteTarget", gameObject));
	}
	public void CarGame()
	{
		iTween.ScaleTo(mg_carGame, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack));
	}

	public void ReverseFill(float _value)
	{
		mImg_reverse.fillAmount = _value;
	}
	public void RPFill(float _value)
	{
		mImg_RP.fillAmount = _value;
	}
	public void ParkingFill(float _value)
	{
		mImg_parking.fillAmount = _value;
	}
	#endregion
}
