/*
 * Runs the first-play driving tutorial as a numbered step machine. Start checks the saved tutorial
 * flag: if unset it calls TutorialStart from step 0, otherwise it starts the game after 3 seconds.
 * Each TutorialStart call advances mi_step and swaps finger hints, iTween animations and text;
 * past step 6 it saves the flag and goes to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialHandler : MonoBehaviour {

	bool mb_tutShow = false;

	public GameObject mg_tutorialPage;

	public GameObject mg_btnOk;

	public Text mtext_instructions;

	public Image mImg_finger1;
	public Image mImg_finger2;
	public Image mImg_finger3;
	public Image mImg_finger4;

	public GameObject mg_btnD;
	public GameObject mg_btnR;
	public GameObject mg_btnP;
	public GameObject mg_btnControl;

	public GameObject mg_tutorialAlpha;

	public int mi_step;

	public GameObject tutorialPannel;

	void Start()
	{
		if(PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial) != 1)
		{
			mi_step = 0;
			TutorialStart();
			StaticVariables.enum_GameState = e_GameState.Tutorial;
		}
		else
		{
			StartCoroutine( GameManager.staticscript.DelayInGameStart(3));
		}
	}
	public void TutorialStart()
	{
		// Once the flag is saved a call only hides the page, so later calls never re-run steps.
		if(PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial) == 1)
		{
			RemoveTuts();
			return;
		}

		// Incremented before the switch: 0 becomes 1 on the first call, 6 shows the completion
		// text, 7 or more ends the tutorial.
		mi_step++;

		switch (mi_step) {
			case 1:
				Debug.Log ("case:" + mi_step);
				StaticVariables.enum_GameState = e_GameState.Tutorial;
				mg_tutorialPage.SetActive (true);
				mImg_finger1.gameObject.SetActive (true);
				mg_tutorialAlpha.SetActive (true);
				break;

			case 2:
				mImg_finger1.gameObject.SetActive (false);
				mImg_finger2.gameObject.SetActive (true);
				mtext_instructions.text = "Tap and Hold the Accelerator to move ahead";
				break;

			case 3:
				mImg_finger2.gameObject.transform.localPosition = new Vector3 (370.8f,-342,0);
				mtext_instructions.text = "Tap and Hold the Brake to Deccelerate Or Reverse";
				break;

			case 4:
				// Any running tween on the P button is removed so it cannot overwrite the fixed
				// scale of 4.
				if (mg_btnP.GetComponent<iTween> ()) {
					Destroy (mg_btnP.GetComponent<iTween> ());
				}
				mImg_finger2.gameObject.SetActive (false);
				mg_btnP.transform.localScale = new Vector3 (4, 4, 4);
				// The control button pulses to 1.25 with ping-pong until case 5 destroys that
				// tween and sets its scale back to 1.
				iTween.ScaleTo (mg_btnControl, iTween.Hash ("Name", "Control_btn", "x", 1.25f, "y", 1.25f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "Time", 0.5));
				mtext_instructions.text = "Tap this button to change controls to steering or button depending on the icon shown.";
				break;

			case 5:
			if (mg_btnControl.GetComponent<iTween> ()) {
				Destroy (mg_btnControl.GetComponent<iTween> ());
			}
				mg_btnControl.transform.localScale = new Vector3 (1, 1, 1);
				mImg_finger3.gameObject.SetActive (false);
				mtext_instructions.text = "Swipe the center of the screen to rotate camera for a better viewing angle.";
				mImg_finger4.gameObject.SetActive (true);
				// Finger 4 slides 200 units back and forth without end; the default case destroys
				// this tween.
				iTween.MoveAdd (mImg_finger4.gameObject, iTween.Hash ("x", 200, "time", 2, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
				break;


			case 6:
			// The OK button hides now and returns 0.2 s later with the completion text.
			Invoke ("ShowTutorialCompleted", 0.2f);
			mImg_finger4.gameObject.SetActive (false);
			mg_btnOk.SetActive (false);
			break;

			default:
				
			// Shows a rotation ad, stops finger 4, saves the flag through EndTutorial, then loads
			// the menu through LoadScene.
			GirlGameConfigs.mee.showRotationAds (1, AdsPageType.lc, false);
			Debug.LogError ("endddd");
			if (mImg_finger4.GetComponent<iTween> ()) {
				Destroy (mImg_finger4.GetComponent<iTween> ());
			}
			mImg_finger4.gameObject.SetActive (false);
			tutorialPannel.SetActive (false);
			EndTutorial ();
			StartCoroutine( GameManager.staticscript.DelayInGameStart(1));
			StaticVariables.sv_sLoadScene = "MenuScene";
			SceneManager.LoadScene("LoadScene");
			break;
		}	
	}
	void ShowTutorialCompleted()
	{
		mg_btnOk.SetActive (true);
			mtext_instructions.text = "Congratulations . Tutorial Completed.";
	}

	public void EndTutorial()
	{
		mg_tutorialPage.SetActive(false);
		// A stored 1 makes Start and TutorialStart skip the tutorial from then on.
		PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial,1);
		mg_tutorialAlpha.SetActive (false);
	}	

	public void RemoveTuts()
	{
		mg_tutorialPage.SetActive(false);
	}	

	public void FuelInstruction()
	{
		mg_tutorialPage.SetActive(true);
		mtext_instructions.text = "When your fuel is low Drive to the nearest Gas Station.";
	}	

	public void TrafficInstructions()
	{
		mg_tutorialPage.SetActive(true);
		mtext_instructions.text = "Observe the traffic light, you will be penalised for breaking the law.";
	}	
}
