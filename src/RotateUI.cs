/*
 * Tweens one Euler angle of a UI element. SetRotateValue stores the axis and starts an iTween
 * ValueTo from the current angle to the target. On each update RotateCanvasElement writes the
 * tweened value back into that axis. The axis string is state shared by both methods and must be
 * "x", "y" or "z" in lower case; any other value starts no tween.
 */
using UnityEngine;

public class RotateUI : MonoBehaviour 
{
	private RectTransform mRect_this;
	[Header("ITween Propeties")]
	public iTween.EaseType easeTypeRotate;
	public iTween.LoopType looptypeRotation;
	private string str_axis;
	// Use this for initialization
	void OnEnable () 
	{
		// Cached in OnEnable, so the rotate methods need the object to have been enabled first.
		mRect_this = gameObject.GetComponent<RectTransform>();
	}

	/////////Start Function
	void Start () 
	{

	}

	public void SetRotateValue(float _time, float _delay, float _rotateTo, string _axis)
	{
		str_axis = _axis;
		RotateUICall(_time, _delay, mRect_this, _rotateTo);
	}


	public void RotateUICall(float animationTime, float animationDelay,RectTransform UIobject, float _rotatePosi)
	{
		// RotateUICall reads the str_axis left by the last SetRotateValue.
		switch(str_axis)
		{
			case "x":
				// eulerAngles reads in the range 0 to 360, so an element at -10 degrees starts
				// from 350, and a tween to 0 sweeps back through 350 degrees.
				iTween.ValueTo(mRect_this.gameObject, iTween.Hash("from", mRect_this.transform.eulerAngles.x, "to", _rotatePosi, "time", animationTime, "delay", animationDelay, "onupdatetarget", gameObject, "onupdate", "RotateCanvasElement", "loopType", looptypeRotation, "easeType", easeTypeRotate));
			break;
			case "y":
				iTween.ValueTo(mRect_this.gameObject, iTween.Hash("from", mRect_this.transform.eulerAngles.y, "to", _rotatePosi, "time", animationTime, "delay", animationDelay, "onupdatetarget", gameObject, "onupdate", "RotateCanvasElement", "loopType", looptypeRotation, "easeType", easeTypeRotate));
			break;
			case "z":
				iTween.ValueTo(mRect_this.gameObject, iTween.Hash("from", mRect_this.transform.eulerAngles.z, "to", _rotatePosi, "time", animationTime, "delay", animationDelay, "onupdatetarget", gameObject, "onupdate", "RotateCanvasElement", "loopType", looptypeRotation, "easeType", easeTypeRotate));
			break;
		}
	}

	/// <summary>
	/// iTween calls this on every update with the tweened value. It is applied as the Euler angle
	/// about str_axis to the world rotation, and the other two angles are kept.
	/// </summary>
	public void RotateCanvasElement(float rotation)
	{
		Debug.Log("Hello Rotate");
		Vector3 _angles = mRect_this.transform.eulerAngles;
		switch(str_axis)
		{
			case "x": _angles.x = rotation; break;
			case "y": _angles.y = rotation; break;
			case "z": _angles.z = rotation; break;
		}
		mRect_this.transform.rotation = Quaternion.Euler(_angles.x, _angles.y, _angles.z);
	}
}
