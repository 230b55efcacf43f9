/*
 * Slides a UI element by tweening its anchoredPosition from where it is to a target with iTween
 * ValueTo, which calls MoveCanvasElement with each interpolated position.
 */
using UnityEngine;

public class SlideUI : MonoBehaviour 
{
	#region Variables Declariation
	private RectTransform mRect_this;
	[Header("ITween Propeties")]
	public iTween.EaseType easeTypeSlide;
	public iTween.LoopType looptypeSlide;
	#endregion Variables Declaration

	#region MOnoBehaviour Functions
	void OnEnable () 
	{
		mRect_this = gameObject.GetComponent<RectTransform>();
	}

	void Start () 
	{
	}
	#endregion MonoBehaviour Functions

	#region Core Implementation

	/// <summary>
	/// The Vector3 target becomes a Vector2 on this call and loses z; a Vector2 passed in by a
	/// caller goes to z = 0 and back unchanged.
	/// </summary>
	public void SetSlideValue(float _time, float _delay, Vector3 _moveTo)
	{
		SlideUICall(_time, _delay, mRect_this, _moveTo);
	}


	public void SlideUICall(float animationTime, float animationDelay,RectTransform UIobject, Vector2 _targetPosition)
	{
		// The start is read at call time, so a new slide begins from wherever an earlier one left
		// the element.
		iTween.ValueTo(gameObject, iTween.Hash("from", mRect_this.anchoredPosition, "to", _targetPosition, "time", animationTime, "delay", animationDelay, "onupdatetarget", gameObject, "onupdate", "MoveCanvasElement", "loopType", looptypeSlide, "easeType", easeTypeSlide));
	}

    public void MoveCanvasElement(Vector2 position)
    {      
        		mRect_this.anchoredPosition  = position;        
    }
	#endregion Core Implementation
}
