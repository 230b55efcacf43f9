/*
 * Drives a level-selection button that unlocks its level after a set number of rewarded videos.
 * The remaining count for this button is stored at position Index in a comma-separated PlayerPrefs
 * string. Releasing after a press requests a video; VideoLS then decrements the count, rewrites
 * both saved strings, and unlocks the level once the count reaches zero.
 */
using UnityEngine;

public class WatchVideoLS : MonoBehaviour {

	public int Index;
	public TextMesh VideoText;
	bool isClicked;
	bool isUnlockable;
	string[] savedCounts;
	int currentValue ;
	public SelectedLevel selectedLevelRef;
	int currentVideoLevel;
	

	public static int VideoNumber = -1;
	


	void Awake () {

		
		
	}

	void Start ()
	{
		// Starts invisible; EnableThisGameObject restores full scale.
		this.transform.localScale = Vector3.zero;
		string[] _nameParts = gameObject.name.Split('_');
		// Expects the number after the first underscore in the object's name; a name with no
		// underscore throws here.
		currentVideoLevel = int.Parse(_nameParts[1]);
		savedCounts = PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionWatchVideoArray).Split(',');

		currentValue = int.Parse(savedCounts[Index]);

		VideoText.text="Watch  "+currentValue.ToString()+"  Videos \n   To Unlock";

		// A count that is already zero unlocks the level at once and removes the button.
		if(currentValue == 0)
		{
			selectedLevelRef.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
			gameObject.SetActive(false);
			selectedLevelRef.ValidationOfUnlock ();
		}



	}

	void OnMouseDown()
	{
		// A press only arms the button. The video is requested on release while it is armed;
		// leaving the collider disarms it, and so does VideoLS once it has acted.
		isClicked = true;


		if(isClicked && currentValue == 0)
		{
			selectedLevelRef.UnLockThisLevel();
			selectedLevelRef.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
			gameObject.SetActive(false);
		}

	}


	public void VideoLS()
	{


		if(isClicked && currentValue >= 1)
		{
			currentValue--;
			VideoNumber = currentValue;
			VideoText.text="Watch  "+currentValue.ToString()+"  Videos \n   To Unlock";
			savedCounts[Index] = currentValue.ToString();
			string _stringLevelsToClear = PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray);
			char[] _characters = _stringLevelsToClear.ToCharArray();
			// CurrentLevelIs is treated as 1-based. The level's flag is set to '0' while videos
			// remain and to '1' once the count reaches zero.
			_characters[selectedLevelRef.CurrentLevelIs()-1] = '0';
			if(currentValue == 0)
				_characters[selectedLevelRef.CurrentLevelIs()-1] = '1';


			string tempString = "";
			for(int i=0; i<_characters.Length;i++)
			{
				tempString+=_characters[i];
			}

			// Joining the entries without commas lines up with Index only when every entry is one
			// character, and char.Parse needs a one-digit count; for example, "3,2,0," joins to
			// "320".
			string _tempstringArrayWatchVideo = "";
			string[] _watchVideoEntries = PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionWatchVideoArray).Split(',');
			for(int i=0; i<_watchVideoEntries.Length;i++)
			{
				_tempstringArrayWatchVideo+=_watchVideoEntries[i];
			}

			char[] _chars = _tempstringArrayWatchVideo.ToCharArray();
			_chars[Index] = char.Parse(currentValue.ToString());

			string _newWatchVideoArray = "";
			for(int i =0;i<_chars.Length;i++)
			{
				// Each entry gets a trailing comma, so the next Split yields one extra empty entry
				// at the end.
				_newWatchVideoArray+=_chars[i]+",";
			}
			PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionWatchVideoArray,_newWatchVideoArray);
			PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionArray,tempString);
			PlayerPrefs.Save();
			if(isClicked && currentValue == 0)
			{
				selectedLevelRef.UnLockThisLevel();
				selectedLevelRef.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
				gameObject.SetActive(false);
			}


			GirlGameConfigs.jarToast ("watch "+currentValue.ToString()+" Videos \n   To Unlock");
		}
		else if(isClicked)
		{
			// When the count is already zero, an armed press just unlocks the level and hides the
			// button.
			selectedLevelRef.UnLockThisLevel();
			gameObject.SetActive(false);
		}
		// Disarms the button after every call.
		isClicked = false;
	}
	void VideoWatched()
	{

	}


	void OnMouseUp()
	{


		if(isClicked)
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockmissions);

		VideoWatched();

	}

	void OnMouseExit()
	{
		isClicked = false;
	}



	public void EnableThisGameObject()
	{
		this.transform.localScale = Vector3.one;
	}

}
