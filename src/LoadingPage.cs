/*
 * Shows a loading screen that waits two seconds, then loads the scene named in
 * StaticVariables.sv_sLoadScene asynchronously while filling a progress bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LoadingPage : MonoBehaviour {

		public Image _progressBar;
		public Text _LoadingText;
		
		AsyncOperation _AsyncProcess;	
		
		public Image[] _FootArray;
		public Sprite _enabledSpr;

		void Awake(){

		PlusButtonsAPIExample.mee.HideButtons ();

		}

	void  Start ()
	{
		
		

		GameObject g = new GameObject();
		
		iTween.MoveTo(g, iTween.Hash("x", 10, "time", 1.0f));

		if(_progressBar)
			_progressBar.fillAmount=0;

		StartCoroutine(ChangeSceneWithDelay(2.0f));
	}


	IEnumerator ChangeSceneWithDelay (float delay)
	{
		yield return new WaitForSeconds(delay);

		_AsyncProcess = SceneManager.LoadSceneAsync (StaticVariables.sv_sLoadScene);
		_AsyncProcess.allowSceneActivation = true;
	}


	void Update ()
	{
		if(_AsyncProcess!=null)
		{

			// Unity reports at most 0.9 progress before scene activation, so dividing by 0.9 lets
			// the bar reach full; a progress of 0.45 fills half.
			if(_progressBar)
				_progressBar.fillAmount = _AsyncProcess.progress / 0.9f;
			
			_LoadingText.text="loading... ";
		}
	}
}
