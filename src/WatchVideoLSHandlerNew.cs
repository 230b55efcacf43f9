using UnityEngine;

public class WatchVideoLSHandlerNew : MonoBehaviour {

	public WatchVideoLS[] WatchVideoButtons;

	public static WatchVideoLSHandlerNew _instance;

	// Use this for initialization
	void Awake () {

		_instance = this;
		
	}

	void Start()
	{

		Invoke("ShowFirstLockedLevelButton",2.0f);
	}


	

	/// <summary>
	/// Reveals the video button of the first locked level, if any level is still locked.
	/// </summary>
	void ShowFirstLockedLevelButton()
	{
		int _unlocked = PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels);
		if (_unlocked < WatchVideoButtons.Length)
		{
			WatchVideoButtons[_unlocked].EnableThisGameObject();
		}
	}

	/// <summary>
	/// Returns true only for 3, 5, 7, 9, 11, 13, 15 and 18.
	/// </summary>
	public bool  SwitchMaster(int i)
	{


		switch (i) {
		case 3:

				return true;


		case 5:
			return true;


		case 7:

			return true;


		case 9:
			return true;


		case 11:

			return true;


		case 13:

			return true;


		case 15:

			return true;


		case 18:

			return true;


		default:

			return false;

		}




	}


	/// <summary>
	/// Levels 2, 4, 6 and 8 reveal buttons 0 to 3. Any other value reveals nothing.
	/// </summary>
	public void SwitchMasterInt(int i)
	{


		switch (i) {
		case 2:

			WatchVideoButtons [0].EnableThisGameObject ();

			break;


		case 4:

			WatchVideoButtons [1].EnableThisGameObject ();


			break;

		case 6:

			WatchVideoButtons [2].EnableThisGameObject ();


			break;

		case 8:

			WatchVideoButtons [3].EnableThisGameObject ();


			break;




		}


	}



	/// <summary>
	/// val is 1-based, and WatchVideoButtons[val - 1] must belong to level val.
	/// </summary>
	public void UpdateStatusOfUnlock(int val)
	{
		string _stringLevelsToClear = PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray);
		char[] _characters = _stringLevelsToClear.ToCharArray();
		_characters[val-1] = '1';
		string tempString = "";
		for(int i=0; i<_characters.Length;i++)
		{
			tempString+=_characters[i];
			print("tempString >>> "+tempString[i]);
		}
		PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionArray,tempString);
		PlayerPrefs.Save();

		// VideoLS acts only for a button still armed by a press whose video has not come back;
		// a button whose video was handled is disarmed, and this save stands.
		WatchVideoButtons [val - 1].VideoLS ();

		Debug.Log("check::::"+PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
	}

	
}
