/*
 * Routes each named UI button to its action: menu panels, scene changes, car and level choice,
 * pause and resume, rewarded video and store purchases. A scene change writes the target scene to
 * StaticVariables.sv_sLoadScene, then loads LoadScene. Settings, Store and MenuHome check
 * StaticVariables.enum_MenuState first, so they act only on the screen they belong to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Prime31;
public class UIInputHandler : MonoBehaviour
{
    public SelectedLevel selectedLevelRefs;
    void Start()
    {
        
    }

    public void InputRecieved(string _inputName)
    {
        // While the menu state is Nothing every input is ignored, in-game buttons such as Pause
        // included.
        if (StaticVariables.enum_MenuState == e_MenuState.Nothing)
            return;
        switch (_inputName)
        {
            case "Video200":
                Debug.LogError("Show reward Video");
                // The coins are granted later by VideoWatchedCallBacks under the videoRewardCoins
                // type.
                GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.videoRewardCoins);
                break;
            case "Settings":
                if(StaticVariables.enum_MenuState == e_MenuState.Menu)
                StartCoroutine(MenuManager.staticscript.SettingsIn(0.15f));
                break;
            case "Store":
                Debug.Log("store ");
                if (StaticVariables.enum_MenuState == e_MenuState.Menu)
                {
                    StartCoroutine(MenuManager.staticscript.StoreIn(0.15f));
                    
                     Debug.Log("store ");
                    
                }
                break;
            case "MenuHome":
                // Closes whichever of settings or store is open; in any other state the button
                // does nothing.
                if (StaticVariables.enum_MenuState == e_MenuState.Settings)
                    MenuManager.staticscript.SettingsOut();
                else if (StaticVariables.enum_MenuState == e_MenuState.Store)
                    MenuManager.staticscript.StoreOut();
                break;
            case "Play":
                // Play and LevelBack both lead to car selection; CarBack and Home lead to the
                // menu.
                StaticVariables.sv_sLoadScene = "CarSelection";
                SceneManager.LoadScene("LoadScene");
            break;
            case "RateUs":
                    Debug.Log("rate here");
                    GirlGameConfigs.mee.rateNow();
                break;
            case "About":
                if (!MenuManager.staticscript.b_about)
                    MenuManager.staticscript.AboutInfoIn();
                else
                    MenuManager.staticscript.AboutInfoOut();
                break;
            case "LevelSelect":
                // currentValue + 1 is the level number: with currentValue 4, level 5 loads only if
                // the saved level count is 5 or more, and UnlockAllLevels sets it to 25.
                if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) >= SwipeControl.mee.currentValue + 1)
                {
                    StaticVariables.sv_iInitialLevel = SwipeControl.mee.currentValue + 1;
                    LevelSelectionManager.staticscript.ThemeLoad();
                }
                break;
            case "LevelBack":
                StaticVariables.sv_sLoadScene = "CarSelection";
                SceneManager.LoadScene("LoadScene");
            break;
            case "NextCar":
                SoundManager.staticscript.NextCarClick();
                CameraHandler.staticscript.NextCar();
            break;
            case "PrevCar":
                SoundManager.staticscript.NextCarClick();
                CameraHandler.staticscript.PrevCar();
            break;
            case "CarBack":
                StaticVariables.sv_sLoadScene = "MenuScene";
                SceneManager.LoadScene("LoadScene");
            break;
            case "CarSelect":
                // The chosen car is stored in a static field before the scene changes, so level
                // selection and later scenes can read it.
                StaticVariables.sv_iselectedCar = CameraHandler.staticscript.CarSelected();
                StaticVariables.sv_sLoadScene = "LevelSelection";
                SceneManager.LoadScene("LoadScene");
            break;
            case "BuyCar":
                // CarSelected is one above the index BuyVehicle takes, so car 3 is bought as index
                // 2.
                CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
                break;
            case "CarStore":
                CarSelectionUIHandler.staticscript.StoreIn();
                break;
            case "CloseStore":
                NewUI.Instance.ShowAllNewUI(0);
                CarSelectionUIHandler.staticscript.StoreOut();
                break;
            case "LevelStore":
                Debug.Log("store levelselection");
                LevelSelectionManager.staticscript.StoreIn();
                break;
            case "CloseStoreLevel":
                LevelSelectionManager.staticscript.StoreOut();
                break;
            case "Retry":
                // Theme numbers other than 1 and 2 reload nothing.
                if (StaticVariables.sv_iThemeNumber == 1)
                {
                    StaticVariables.sv_sLoadScene = "Game_Theme_1";
                    SceneManager.LoadScene("LoadScene");
                }
                else if (StaticVariables.sv_iThemeNumber == 2)
                {
                    StaticVariables.sv_sLoadScene = "Game_Theme_2";
                    SceneManager.LoadScene("LoadScene");
                }
                break;
            case "Home":
                StaticVariables.sv_sLoadScene = "MenuScene";
                SceneManager.LoadScene("LoadScene");
            break;
            case "Resume":
                // Resume restarts the car, then reverses the pause panel and the GameManager pause
                // that Pause sets in the same order.
                PlayerManager.staticscript.StartCar();
                UIHandler.staticscript.ResumeUI();
                GameManager.staticscript.Resume();
                break;
            case "Pause":
                PlayerManager.staticscript.StopCar();
                UIHandler.staticscript.PauseUI();
                GameManager.staticscript.Pause();
                break;
            // Level selection is requested first; for levels 25 and 26 sv_sLoadScene becomes
            // MenuScene and LoadScene is loaded again, so the menu wins.
            case "Next":
                StaticVariables.sv_sLoadScene = "LevelSelection";
                SceneManager.LoadScene("LoadScene");
                Debug.LogError("level is ::" + StaticVariables.sv_ilevelSelected);
                if (StaticVariables.sv_ilevelSelected == 25 || StaticVariables.sv_ilevelSelected == 26)
                {
                    Debug.Log("scene menu");
                    StaticVariables.sv_sLoadScene = "MenuScene";
                    SceneManager.LoadScene("LoadScene");
                }
                break;
            case "Upgrade":
                StaticVariables.sv_sLoadScene = "CarSelection";
                SceneManager.LoadScene("LoadScene");
            break;
            case "MoreGames":
               
                BribeviaMoreGames.mee.ShowMoreGames();

                break;

            case "NoAds":
                // The purchase buttons use skus 0 to 3 in the order InappSuccessCallBacks checks
                // them, and that method grants the unlock on a matching product id.
                Prime31.GoogleIAB.purchaseProduct(GirlGameConfigs.mee.skus[0]);
                break;

            case "UnlockAllLevels":
                Prime31.GoogleIAB.purchaseProduct(GirlGameConfigs.mee.skus[1]);
                break;
            case "UnlockAllCars":
                Prime31.GoogleIAB.purchaseProduct(GirlGameConfigs.mee.skus[2]);
                break;

            case "unlockalllevelscars":
                Prime31.GoogleIAB.purchaseProduct(GirlGameConfigs.mee.skus[3]);
                break;


            case "Restore":
            	break;

        }
    }

  
}
