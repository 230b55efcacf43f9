/*
 * Runs one level's play session. LevelManager hands the level's data to SetLevelData, which places
 * the chosen car, copies the parking spots and sets up the timer. While the shared
 * StaticVariables.enum_GameState is Gameplay, Update counts time down (TimerBased) or up (Crash).
 * CheckIfParkingComplete steps through the parking paths, and LevelComplete turns the time into
 * stars and saves progress in PlayerPrefs. A fail goes through PreLevelFail, which shows a popup
 * that either resumes at the last save point or ends in LevelFail; most entry points check the
 * game state first, so repeated calls do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameManager : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake only while empty and cleared in OnDisable; other scripts reach this manager
    /// through it.
    /// </summary>
    public static GameManager staticscript;

    public Text mtext_timer;

    public GameObject[] mg_playerCarArray;
    public int mi_carSelected;
    public Image fadeImage;
    public Image helpImage ;
    public Image fadeImageRetry;
    public GameObject checkPointText;
    public GameObject handHelp;
    public bool checkLevelFailVideo;
    public Transform mainCamera;


    /// <summary>
    /// Time left on the current parking path in TimerBased levels; DeductionOfTime lowers it each
    /// frame.
    /// </summary>
    private float mf_remainingTime;
    /// <summary>
    /// Seconds spent in Gameplay on Crash levels; LevelComplete compares it with 45 and 90.
    /// </summary>
    private float mf_playTime;                                                                                         
    [HideInInspector]
    public int mi_numberOfParkings;
    private GameObject[] mg_parkingSpots;
    /// <summary>
    /// Time the current path started with; LevelComplete divides the remaining time by it to get
    /// the star percentage.
    /// </summary>
    private float mf_timeSetInitial;

    public GameObject mg_preLevelFailUI;
    public GameObject Watch_Video,Unlock_Resume,Resume_Text;
    public GameObject Watch_Video_InGame;
    public GameObject[] mg_playerCarArrayTrailer;
    private Rigidbody RCCCurrentTrailerRigidBody;

    /// <summary>
    /// Set in SetLevelData; Update, LevelComplete and StartNextPath read it, so that call must come
    /// first.
    /// </summary>
    private LevelData script_levelData;
	private RCC_CarControllerV3 RCCCurrentCar;
	private ConfigurableJoint RCCCurrentTrailer;
    
    /// <summary>
    /// With the UnlockResumes key present, the resume runs on its own after one second and the
    /// video and unlock buttons are hidden; without it, the level fails after 5 s with no choice.
    /// </summary>
    public void PreLevelFailUI()
    {
        mg_preLevelFailUI.SetActive(true);
        if (PlayerPrefs.HasKey("UnlockResumes"))
        {
            GirlGameConfigs.jarToast("Regenerating player");
            // Makes RewardVideoAndGo take the resume branch instead of LevelFail.
            checkLevelFailVideo = true;
            Invoke("RewardVideoAndGo", 1);
            Watch_Video.SetActive(false);
            Unlock_Resume.SetActive(false);
            Resume_Text.SetActive(true);
        }
        else
        {
            // One-second tick counter; the fifth tick calls LevelFail unless StopCountCoroutine
            // runs first.
            StartCoroutine("ClosePrefailPopUpAutomatic");
        }
    }
    public void PreLevelFailUIOFF()
    {
        Debug.Log("prelevefailui off");

        mg_preLevelFailUI.SetActive(false);
    }

    void Awake()
    {
        fadeImage.enabled = true;
        // Starts the screen fade chain: ImageFadeOne, then ImageFadeZero.
        StartCoroutine("ImageFadeOne");
        StartCoroutine("AutoCamDeactivate");

        // The help image fades in only while the flag is not yet 1, the first time, and the flag is
        // then saved as 1; later it is hidden straight away.
        if (PlayerPrefs.GetInt(StaticVariables.sv_helpShow) != 1)
        {
            
            // The flag is saved before the coroutine runs, so leaving the level early still counts
            // as shown.
            PlayerPrefs.SetInt(StaticVariables.sv_helpShow, 1);
            
            StartCoroutine("fadeInHelpImage");
        }
        else
        {
            helpImage.enabled = false;
        }

        if (staticscript == null)
        {
            staticscript = this;
        }
        // Stays None until DelayInGameStart sets Gameplay, so Update, LevelComplete and
        // PreLevelFail do nothing before then.
        StaticVariables.enum_GameState = e_GameState.None;
    }

   
    /// <summary>
    /// Timeline: the image appears at 2 s, fades in over 0.5 s, starts fading out at 5 s, and the
    /// hand hint then shows for 5 s more.
    /// </summary>
    IEnumerator fadeInHelpImage()
    {
        yield return new WaitForSeconds(2f);
        
        Debug.Log("show help here");
        helpImage.enabled = true;
        helpImage.CrossFadeAlpha(1f, 0.5f, false);
        StartCoroutine("fadeOutHelpImage");
    }
    IEnumerator fadeOutHelpImage()
    {
        yield return new WaitForSeconds(3f);  
                      
            helpImage.CrossFadeAlpha(0f,0.5f, false);
            ShowHandHelp();      
    }

    void ShowHandHelp()
    {
        handHelp.SetActive(true);
        Invoke("HideHandHelp", 5f);
    }

    void HideHandHelp()
    {
        handHelp.SetActive(false);
    }

    IEnumerator AutoCamDeactivate()
    {
        yield return new WaitForSeconds(5f);
       
        // Finds the rig by its object name and turns AutoCam off 5 s after Awake.
        GameObject.Find("Car Camera Rig").GetComponent<AutoCam>().enabled = false;
        
    }

    public IEnumerator ImageFadeOne()
    {
         yield return new WaitForSeconds(0f);
        // Raises the overlay to full alpha over 0.5 s; ImageFadeZero waits 0.6 s so that fade ends
        // before it fades back to 0 over 1 s.
        fadeImage.CrossFadeAlpha(1f, 0.5f, false);
        StartCoroutine("ImageFadeZero");
      
    }
    IEnumerator ImageFadeZero()
    {
        yield return new WaitForSeconds(0.6f);
        fadeImage.CrossFadeAlpha(0f ,1f , false);
       
    
    }

    void OnDisable()
    {
        if (staticscript != null)
        {
            // Frees the static slot so the next scene's instance can claim it in Awake.
            staticscript = null;
        }
    }

    

    void Start()
    {
        GirlGameConfigs.mee.showRotationAds(StaticVariables.sv_ilevelSelected, AdsPageType.ingame); 
    }

    void Update()
    {
        // Both clocks run only in Gameplay, so Pause, None, LevelComplete and LevelFail freeze
        // them.
        if (StaticVariables.enum_GameState == e_GameState.Gameplay)
        {
            if (script_levelData.enum_missionType == e_MissionType.TimerBased)
            {
                DeductionOfTime();
            }
            else if (script_levelData.enum_missionType == e_MissionType.Crash)
            {
                CalculationGameTime();
            }
        }
    }





    /// <summary>
    /// Sets the level data.
    /// </summary>
    /// <param name="_levelDataGameObject">_level data game object.</param>
    public void SetLevelData(GameObject _levelDataGameObject)
    {
       
        // sv_iselectedCar is 1-based: car 1 is element 0 of the car, trailer and position arrays.
        GameObject temp = mg_playerCarArray[StaticVariables.sv_iselectedCar - 1];

        
        FindObjectOfType<RCC_Camera>().SetPlayerCar(temp);


        // Clears both clocks so a value left from a previous path or level is not reused.
        mf_remainingTime = mf_playTime = 0;
        script_levelData = _levelDataGameObject.GetComponent<LevelData>();
          
        
            mg_playerCarArray[StaticVariables.sv_iselectedCar - 1].SetActive(true);

            mg_playerCarArray[StaticVariables.sv_iselectedCar - 1].transform.position = script_levelData.mt_startPosition.position;
            mg_playerCarArray[StaticVariables.sv_iselectedCar - 1].transform.rotation = script_levelData.mt_startPosition.rotation;
        mi_numberOfParkings = script_levelData.mi_numberOfParkings;

        mg_parkingSpots = new GameObject[script_levelData.mg_parkingPathArray.Length];
        for (int _index = 0; _index < mg_parkingSpots.Length; _index++)
        {
            mg_parkingSpots[_index] = script_levelData.mg_parkingPathArray[_index];
        }

        if (script_levelData.enum_missionType == e_MissionType.TimerBased)
        {
            // The first parking path uses mf_timer[0]; StartNextPath loads the later entries.
            mf_timeSetInitial = mf_remainingTime = script_levelData.mf_timer[0];
        }
        else if (script_levelData.enum_missionType == e_MissionType.Crash)
        {
            // Crash levels have no countdown, so the timer's parent panel is hidden.
            mtext_timer.gameObject.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Debug.LogError("Mission Type Not Set");
        }

        RCCCurrentCar = mg_playerCarArray[StaticVariables.sv_iselectedCar - 1].GetComponent<RCC_CarControllerV3>();

		// A null entry means this car has no trailer; the trailer fields then stay unset, which
		// the resume code checks.
		if(mg_playerCarArrayTrailer[StaticVariables.sv_iselectedCar - 1] != null)
		{
			RCCCurrentTrailer = mg_playerCarArrayTrailer[StaticVariables.sv_iselectedCar - 1].GetComponent<ConfigurableJoint>();
            RCCCurrentTrailerRigidBody = mg_playerCarArrayTrailer[StaticVariables.sv_iselectedCar - 1].GetComponent<Rigidbody>();
        }
    }





    /// <summary>
    /// Completes the level.
    /// </summary>
    public void LevelComplete()
    {
        // The ad call comes before the state guard, so it runs even when the rest of the method
        // returns early.
        GirlGameConfigs.mee.showRotationAds(StaticVariables.sv_ilevelSelected, AdsPageType.lc); 
        if (StaticVariables.enum_GameState != e_GameState.Gameplay)
        {
            return;
        }

        // Leaving Gameplay here stops the clocks and makes later LevelComplete or PreLevelFail
        // calls return early.
        StaticVariables.enum_GameState = e_GameState.LevelComplete;

  

        if (script_levelData.enum_missionType == e_MissionType.Crash)
        {

            // Crash stars come from total play time: up to 45 s gives 3, up to 90 s gives 2, more
            // gives 1; 60 s gives 2 stars.
            if (mf_playTime <= 45)
            {
                UIHandler.staticscript.LevelCompleteUI(3);
                PlayerPrefs.SetInt(StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected.ToString() , 3);
                StarCheck(3);
            }
            else if (mf_playTime > 45 && mf_playTime <= 90)
            {
                UIHandler.staticscript.LevelCompleteUI(2);
                PlayerPrefs.SetInt(StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected.ToString(), 2);
                StarCheck(2);
            }
            else if (mf_playTime > 90)
            {
                UIHandler.staticscript.LevelCompleteUI(1);
                PlayerPrefs.SetInt(StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected.ToString(), 1);
                StarCheck(1);
            }
        }
        else if (script_levelData.enum_missionType == e_MissionType.TimerBased)
        {
            // Timer stars use the whole percentage of the path's time left: up to 10% gives 1
            // star, up to 60% gives 2, more gives 3; 25 of 60 s left is 41%, so 2 stars.
            if (((int)((mf_remainingTime / mf_timeSetInitial)*100)) <= 10)
            {
                UIHandler.staticscript.LevelCompleteUI(1);
                StarCheck(1);
            }
            else if (((int)((mf_remainingTime / mf_timeSetInitial) * 100)) > 10 && ((int)((mf_remainingTime /mf_timeSetInitial) *100) <= 60))
            {
                UIHandler.staticscript.LevelCompleteUI(2);
                StarCheck(2);
            }
            else if (((int)((mf_remainingTime / mf_timeSetInitial) * 100)) > 60)
            {
                UIHandler.staticscript.LevelCompleteUI(3);
                StarCheck(3);
            }
        }

		// Raises the unlocked-level mark to the next level only if it is not already higher. With
		// 5 stored, clearing level 5 stores 6, and clearing level 3 leaves 5.
		if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) <= StaticVariables.sv_ilevelSelected + 1)
        {
            PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, StaticVariables.sv_ilevelSelected + 1);
        }
      
        // The last level has no next level to mark.
        if (StaticVariables.sv_ilevelSelected < 25)
            WatchVideoLSHandlerNew._instance.UpdateStatusOfUnlock((StaticVariables.sv_ilevelSelected + 1));
       


        // Achievements fire only on clearing levels 3, 12 and 24.
        if (StaticVariables.sv_ilevelSelected == 3)
        {
            AchievementHandler.staticscript.ThirdLevelComplete();
        }
        if (StaticVariables.sv_ilevelSelected == 12)
        {
            AchievementHandler.staticscript.TwelveLevelsComplete();
        }
        if (StaticVariables.sv_ilevelSelected == 24)
        {
            AchievementHandler.staticscript.GameComplete();
        }

        bool allGold = true;
        // Checks levels 1 to 24; an unplayed level has no key, reads 0, and so clears allGold.
        for (int l = 1; l < 25; l++)
        {
            if (PlayerPrefs.GetInt(StaticVariables._levelStarsData + l.ToString()) != 3)
            {
                allGold = false;
            }
        }
        if (allGold)
        {
            AchievementHandler.staticscript.AllLevelsGoldMedal();
        }
              
    }

    /// <summary>
    /// Saves the level's stars when they beat the stored ones.
    /// </summary>
    /// <param name="_star">stars got.</param>
    public void StarCheck(int _star)
    {
        // A missing key reads 0, so a level's first clear always stores its stars.
        if (PlayerPrefs.GetInt(StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected.ToString()) < _star)
        {
            PlayerPrefs.SetInt(StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected.ToString(), _star);
        }
    }

    public void PreLevelFail()
    {
        GirlGameConfigs.mee.showRotationAds(StaticVariables.sv_ilevelSelected, AdsPageType.prelf); 
        // The ad call runs first; the popup and sound only follow during Gameplay.
        if (StaticVariables.enum_GameState != e_GameState.Gameplay)
            return;
        Debug.Log("pre game fail");
        PreLevelFailUI();
        if (!PlayerPrefs.HasKey("UnlockResumes"))
        {
            // With UnlockResumes the resume follows in one second, so the fail sound is skipped.
            SoundManager.staticscript.LevelFail();
        }
    }
    /// <summary>
    /// Tick count for ClosePrefailPopUpAutomatic; StopCountCoroutine sets it back to 0.
    /// </summary>
    int cnt;
    public IEnumerator ClosePrefailPopUpAutomatic()
    {
       
        yield return new WaitForSeconds(1f);
        cnt++;
        // Each run starts a fresh copy of itself by name, so the count keeps going without a loop.
        StartCoroutine("ClosePrefailPopUpAutomatic");
        if (cnt >= 5)
        {
            cnt = 0;
           // Stopping by name ends the copy just started, so nothing keeps counting after the
           // fail.
           StopCountCoroutine();
            staticscript.LevelFail();
        }
    }
    public void StopCountCoroutine()
    {
        cnt = 0;
        // Also called by the fail popup's buttons to cancel the automatic fail.
        StopCoroutine("ClosePrefailPopUpAutomatic");
    }

    public void LevelFail()
    {
        Debug.LogError("Show level fail");
        GirlGameConfigs.mee.showRotationAds(StaticVariables.sv_ilevelSelected , AdsPageType.lf);
        SoundManager.staticscript.StopIngameSound();
        // The LevelFail state halts Update's clocks and makes LevelComplete and PreLevelFail
        // return early.
        StaticVariables.enum_GameState = e_GameState.LevelFail;
        UIHandler.staticscript.LevelFailUI();
        PlusButtonsAPIExample.mee.ShoweButtons();
    }

    void ShowLFAd()
    {
        if(GirlGameConfigs.isTester)
            GirlGameConfigs.jarToast("Showing ad now");
        GirlGameConfigs.mee.showRotationAds(StaticVariables.sv_ilevelSelected, AdsPageType.lf);
    }
    /// <summary>
    /// Resume this instance.
    /// </summary>
    public void Resume()
    {
        // Only a paused game goes back to Gameplay; any other state is left as it is.
        if (StaticVariables.enum_GameState == e_GameState.Pause)
        {
            StaticVariables.enum_GameState = e_GameState.Gameplay;
        }
    }

    /// <summary>
    /// Pause this instance.
    /// </summary>
    public void Pause()
    {
        if (StaticVariables.enum_GameState == e_GameState.Gameplay)
        {
            StaticVariables.enum_GameState = e_GameState.Pause;
        }
    }


    /// <summary>
    /// Counts the remaining time down.
    /// </summary>
    private void DeductionOfTime()
    {
        
        mf_remainingTime -= Time.deltaTime;

        if (mf_remainingTime <= 0)
        {
            // LevelFail changes the state, so this branch fails the level only once.
            if (StaticVariables.enum_GameState == e_GameState.Gameplay)
            {
                LevelFail();
            }
        }
        else
        {
            // Formats as minutes and zero-padded seconds: 75.4 s shows "1:15".
            float temp_minutes = Mathf.Floor(mf_remainingTime / 60);

            float temp_seconds = Mathf.Floor(mf_remainingTime % 60);
            mtext_timer.text = string.Format("{0:0}:{1:00}", temp_minutes, temp_seconds);
        }
    }

    /// <summary>
    /// Counts the play time up.
    /// </summary>
    private void CalculationGameTime()
    {
        mf_playTime += Time.deltaTime;
    }

    /// <summary>
    /// Check if parking is complete or not.
    /// </summary>
    /// <returns><c>true</c> if parking completed, <c>false</c> otherwise.</returns>
    public bool CheckIfParkingComplete()
    {
    
        // When parkings remain, this returns false and opens the next path. The state check means
        // a call while the state is None returns false without advancing.
        if (mi_numberOfParkings > 0)
        {
            Debug.Log("Park number: " + mi_numberOfParkings);
            if (StaticVariables.enum_GameState != e_GameState.None)
            {
                // StartNextPath sets Gameplay again before returning, so the None state lasts only
                // during the switch.
                StaticVariables.enum_GameState = e_GameState.None;
                StartNextPath();

                Debug.Log("Next Target");
            }

            return false;
        }
        else
        {
            return true;
        }

    }

    /// <summary>
    /// Starts the next path.
    /// </summary>
    private void StartNextPath()
    {
        Debug.Log("StartNextPath");
        PlayerManager.staticscript.ResetParkingFlags();
       
        // Hides the spot just finished; with 3 parkings and 1 left, that is index 1, and index 2
        // is shown below.
        mg_parkingSpots[script_levelData.mi_numberOfParkings - (mi_numberOfParkings + 1)].SetActive(false);
        if (script_levelData.enum_missionType == e_MissionType.TimerBased)
        {
            // Each path gets its own timer from mf_timer at the same index as its spot.
            mf_timeSetInitial = mf_remainingTime = script_levelData.mf_timer[script_levelData.mi_numberOfParkings - mi_numberOfParkings];
        }
        mg_parkingSpots[script_levelData.mi_numberOfParkings - mi_numberOfParkings].SetActive(true);
        StaticVariables.enum_GameState = e_GameState.Gameplay;

    }

    /// <summary>
    /// To start game after delay
    /// </summary>
    /// <param name="_delay">_delay required</param>
    public IEnumerator DelayInGameStart(float _delay)
    {
        // Gameplay, and with it the clocks, begin only after the delay; music plays only if a
        // SoundManager exists.
        yield return new WaitForSeconds(_delay);
        StaticVariables.enum_GameState = e_GameState.Gameplay;
        if (SoundManager.staticscript != null)
        {
            SoundManager.staticscript.InGameMusic();
        }
    }






    public void FadeRetryImageOn()
    {
        print("change cam values");
        fadeImageRetry.enabled = true;
       
        // The overlay shows for 1.2 s, then fades out over 1 s and is disabled 2 s after the fade
        // starts.
        Invoke("FadeRetryImageOff", 1.2f);       
    }
    public void FadeRetryImageOff()
    { 
        fadeImageRetry.CrossFadeAlpha(0f, 1f, false);
        Invoke("DeactivateRetryFadeImage", 2f);
    }

    void DeactivateRetryFadeImage()
    {
        fadeImageRetry.enabled = false;
    }

    public void WatchVideoToResumePreFail()
    {
        FadeRetryImageOn();

        // With no save point the scene reloads. Otherwise the car is repaired, braked, stopped and
        // moved to the save point, and a trailer to the save point's trailer transform where set.
        if (SavePointHandler._instance.LastSavePointTransform == null)
        {
            // The trailer steps below still run on this frame after the reload call.
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            RCCCurrentCar.repairNow = true;
            // A huge handbrake value and zero velocity hold the car while it is moved;
            // UndoingResets lifts them and turns gravity back on after 1 s.
            RCCCurrentCar.handbrakeInput = 1e+06f;
            RCCCurrentCar.GetComponent<Rigidbody>().velocity = Vector3.zero;

            Invoke("UndoingResets", 1);
            RCCCurrentCar.transform.position = SavePointHandler._instance.LastSavePointTransform.position;
            RCCCurrentCar.transform.rotation = SavePointHandler._instance.LastSavePointTransform.rotation;
            RCCCurrentCar.GetComponent<Rigidbody>().useGravity = false;
        }

        // Runs only when SetLevelData found a trailer for the selected car.
        if (RCCCurrentTrailer && RCCCurrentTrailer.gameObject != null)
        {

            // Locking these rotations keeps the trailer from swinging while it is moved;
            // ResettingTrailers frees them and turns gravity back on after 0.2 s.
            RCCCurrentTrailer.angularXMotion = ConfigurableJointMotion.Locked;
            RCCCurrentTrailer.angularYMotion = ConfigurableJointMotion.Locked;

            RCCCurrentTrailerRigidBody.velocity = Vector3.zero;
            RCCCurrentTrailerRigidBody.angularVelocity = Vector3.zero;
            RCCCurrentTrailerRigidBody.useGravity = false;
            if (SavePointHandler._instance.LastSavePointTransformTrailer != null)
            {
                RCCCurrentTrailer.transform.position = SavePointHandler._instance.LastSavePointTransformTrailer.position;
                RCCCurrentTrailer.transform.rotation = SavePointHandler._instance.LastSavePointTransformTrailer.rotation;
            }

            Invoke("ResettingTrailers", 0.2f);
        }


    }
    


    void ResettingTrailers()
    {
        RCCCurrentTrailer.angularXMotion = ConfigurableJointMotion.Free;
        RCCCurrentTrailer.angularYMotion = ConfigurableJointMotion.Free;

        RCCCurrentTrailerRigidBody.useGravity = true;
    }

    void UndoingResets()
    {
        RCCCurrentCar.repairNow = false;
        RCCCurrentCar.handbrakeInput = 0;
        RCCCurrentCar.GetComponent<Rigidbody>().useGravity = true;
    }

    public RCC_CarControllerV3[] selectableVehicles;
    int selectedCarIndex ;


    public void SelectVehicle(int index)
    {
        selectedCarIndex = index;
    }

    public Image closeBtn;
    /// <summary>
    /// Invoked one second after PreLevelFailUI when UnlockResumes exists; checkLevelFailVideo
    /// chooses resume or fail.
    /// </summary>
    public void RewardVideoAndGo()
    {
        if (checkLevelFailVideo)
        {
            Debug.Log("Game continued");
            PreLevelFailUIOFF();
            WatchVideoToResumePreFail();
        }
        else
        {
            Debug.Log("game fail");
            LevelFail();
        }
    }
}
