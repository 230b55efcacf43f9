// Stand-in for the swipe control asset: a drag inside the mouse rect changes currentValue by one
// for every partWidth pixels (dragging left raises it), kept within 0..maxValue; smoothValue
// follows currentValue over a few frames; touched while the button is held. Written from this
// project's calls, not the asset's code.
using UnityEngine;

public class SwipeControl : MonoBehaviour
{
	public static SwipeControl mee;

	public int currentValue;
	public int maxValue;
	public int startValue;
	public float partWidth;
	public float smoothValue;
	public bool touched;
	public bool skipAutoSetup;
	public bool clickEdgeToSwitch;

	Rect mouseRect;
	float mf_touchX;
	int mi_touchValue;

	void Awake()
	{
		mee = this;
	}

	public void SetMouseRect(Rect _rect)
	{
		mouseRect = _rect;
	}

	public void Setup()
	{
		smoothValue = currentValue = startValue;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && mouseRect.Contains(Input.mousePosition))
		{
			touched = true;
			mf_touchX = Input.mousePosition.x;
			mi_touchValue = currentValue;
		}
		touched &= Input.GetMouseButton(0);
		if (touched)
		{
			currentValue = Mathf.Clamp(mi_touchValue + (int)((mf_touchX - Input.mousePosition.x) / partWidth), 0, maxValue);
		}
		smoothValue += (currentValue - smoothValue) * 0.3f;
		if (Mathf.Abs(currentValue - smoothValue) < 0.01f) smoothValue = currentValue;
	}
}
