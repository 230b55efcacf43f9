using UnityEngine;

/// <summary>
/// On the unlock-levels button: pulses the button to draw the eye to it.
/// </summary>
public class BuyUnlockAnimation : MonoBehaviour
{
	public void UnlockLevelBtn()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.25f, "y", 1.25f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "Time", 0.5));
	}
}
