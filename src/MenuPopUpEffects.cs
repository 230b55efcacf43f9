/*
 * Fades a menu's title images in on start, then slides the menu buttons into place with iTween and
 * pulses a car image in and out without end. Awake hides the images at once so Start's fades begin
 * from transparent. Start hands off to ButtonsTwn, which starts the CarFade and CarFade0
 * coroutines that keep restarting each other. OnExitAnimation waits out a timed exit and then
 * deactivates the object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MenuPopUpEffects : MonoBehaviour {

	public GameObject BG_Panel;
	public GameObject[] PopUpObjects;	//Array to assign all popup component
    
    public GameObject[] MenuButtons;

    public Image[] title;
    public Image lightCar;

    void Awake ()
    {
        // A duration of 0 applies the alpha immediately, and title must hold at least two images
        // for the next two lines.
        lightCar.CrossFadeAlpha(0.0f, 0.0f, false);
        title[0].CrossFadeAlpha(0.0f, 0.0f, false);
        title[1].CrossFadeAlpha(0.0f, 0.0f, false);
    }



    void Start () {
        title[0].CrossFadeAlpha(1, 1, false);
        title[1].CrossFadeAlpha(1, 1, false);
        // Invoke resolves the method by name, so renaming ButtonsTwn stops both the button slide
        // and the car pulse.
        Invoke("ButtonsTwn", 0.6f);
    }

    void ButtonsTwn()
    {
        for (int i = 0; i < MenuButtons.Length; i++)
        {
            // The delay grows with i: for i = 0 it is (0 + 1.2) * 0.2 = 0.24 s, and for i = 1 it
            // is 0.44 s; MenuButtons needs at least two entries.
            iTween.MoveTo(MenuButtons[0], iTween.Hash("y", -160, "time", 1, "islocal", true, "delay", (i+1.2)*0.2, "easetype", iTween.EaseType.easeOutBack));
            iTween.MoveTo(MenuButtons[1], iTween.Hash("y", 313, "time", 1, "islocal", true, "delay", (i+1.2)*0.2, "easetype", iTween.EaseType.easeOutBack));
        }
        StartCoroutine("CarFade");
    }

    IEnumerator CarFade()
    {
        yield return new WaitForSeconds(1.0f);
        // Each coroutine fades over 1 s after a 1 s wait and then starts the other, so the car
        // image rises and falls in a two-second cycle.
        lightCar.CrossFadeAlpha(1, 1, false);
        StartCoroutine("CarFade0");
    }

    IEnumerator CarFade0()
    {
        yield return new WaitForSeconds(1.0f);
        lightCar.CrossFadeAlpha(0, 1, false);
        StartCoroutine("CarFade");
    }

    public void OnPanelFade(float val)
    {
    }

	public IEnumerator OnExitAnimation(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		for (int i = PopUpObjects.Length-1; i >=0; i--) 
		{  
			yield return new WaitForSeconds(0.05f);   
		}
        if (BG_Panel)
        {
		    yield return new WaitForSeconds (0.35f);
        }
        // Deactivation comes after _delay, plus 0.05 s per popup, plus 0.35 s when BG_Panel is
        // set; for example 0.2 + 4 * 0.05 + 0.35 = 0.75 s.
        this.gameObject.SetActive(false);
	}

}
