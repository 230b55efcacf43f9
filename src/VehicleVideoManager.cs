/*
 * Tracks how many rewarded videos are still needed to unlock each of nine vehicle-selection slots,
 * keeping each slot's remaining count in its own PlayerPrefs key. OnMouseDown records which of the
 * nine buttons was pressed in VideoRewardInt and asks GirlGameConfigs for a rewarded video. The
 * matching static videoCountN method then decrements that slot's stored count and shows it in the
 * car-selection UI; once the count reaches zero it hides the slot's button and buys the selected
 * vehicle. Start publishes the instance and hides any button whose count is already used up.
 */
using UnityEngine;


using UnityEngine.Advertisements;

using UnityEngine.UI;

 



public class VehicleVideoManager : MonoBehaviour {



    /// <summary>
    /// Each countN field holds the value last written to its slot's key by the matching videoCountN
    /// method; nothing loads it at Start, so it means nothing until that method has run once.
    /// </summary>
    public static int count;

    public static int count2;
    public static int count3;
    public static int count4;
    public static int count5;
    public static int count6;
    public static int count7;
    public static int count8;
    public static int count9;

    /// <summary>
    /// Set in Start, so it stays null until this component has started.
    /// </summary>
    public static VehicleVideoManager _instance;

    /// <summary>
    /// Set to 1 through 9 by OnMouseDown from the pressed button's name; it keeps its last value
    /// when no name matches.
    /// </summary>
    public static int  VideoRewardInt;

    /// <summary>
    /// Raised only around the BuyVehicle call in each videoCountN method and lowered right after,
    /// so it reads true only inside that call.
    /// </summary>
    public static   bool  videounlock;



    void Start ()
    {

// Statics outlive scene loads in Unity, so the flag is cleared here rather than relying on its
// initial value.
videounlock =  false;
        _instance = this;
        CheckPlayerPrefs();

   	}

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a slot whose count was never stored also
    /// has its button hidden here.
    /// </summary>
    private void CheckPlayerPrefs()
    {
        // The nine checks are independent; this method only hides buttons and never shows one
        // again.
        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount) <= 0)
        {
            CarSelectionUIHandler.staticscript.watchVideoBtn1.SetActive(false);
        }
        

        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount2) <= 0)
        {
            CarSelectionUIHandler.staticscript.watchVideoBtn2.SetActive(false);
        }


        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount3) <= 0)
        {
            CarSelectionUIHandler.staticscript.watchVideoBtn3.SetActive(false);
        }


        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount4) <= 0)
        {
            CarSelectionUIHandler.staticscript.watchVideoBtn4.SetActive(false);
        }


        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount5) <= 0)
        {
            CarSelectionUIHandler.staticscript.watchVideoBtn5.SetActive(false);
        }


        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount6) <= 0)
        {
            CarSelectionUIHandler.staticscript.watchVideoBtn6.SetActive(false);
        }


        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount7) <= 0)
        {
            CarSelectionUIHandler.staticscript.watchVideoBtn7.SetActive(false);
        }


        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount8) <= 0)
        {
            CarSelectionUIHandler.staticscript.watchVideoBtn8.SetActive(false);
        }


        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount9) <= 0)
        {
            CarSelectionUIHandler.staticscript.watchVideoBtn9.SetActive(false);
        }


       
    }

    /// <summary>
    /// Every videoCountN method follows the same steps as this one: decrement the slot's stored
    /// count, show it, then either unlock or show a toast with what remains.
    /// </summary>
    public static void videoCountOne()

    {

        // A stored 3 becomes 2; a missing key reads as 0 and becomes -1, which then takes the
        // unlock branch below.
        count = PlayerPrefs.GetInt(StaticVariables.sv_videoCount) - 1;



        PlayerPrefs.SetInt(StaticVariables.sv_videoCount, count);

        // The label shows the new count even when it is zero or negative.
        CarSelectionUIHandler.staticscript.countText.text = "" + count;




        // Re-reads the key just written, so this tests the same value as count.
        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount) <= 0)
        {

            CarSelectionUIHandler.staticscript.watchVideoBtn1.SetActive(false);
            // The flag is raised only for this call. The vehicle bought is one less than
            // CameraHandler's selected value, which is not derived from this slot number.
            videounlock = true;
            CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
            videounlock = false;
        }

        else
        {

            // Example: a stored 2 becomes 1 and the toast reads "Watch 1 Videos", with "To Unlock"
            // on the next line.
            GirlGameConfigs.jarToast("Watch " + count + " Videos \n   To Unlock");

        }

    }

    /// <summary>
    /// Slot 2 also logs its new count, and its label is countText1, one below the slot number;
    /// slots 3 to 9 continue this offset up to countText8.
    /// </summary>
    public static void videoCountTwo()

    {

        count2 = PlayerPrefs.GetInt(StaticVariables.sv_videoCount2) - 1;



        PlayerPrefs.SetInt(StaticVariables.sv_videoCount2, count2);
        Debug.Log("countis: video button 2:" + count2);

        CarSelectionUIHandler.staticscript.countText1.text = "" + count2;




        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount2) <= 0)
        {

            CarSelectionUIHandler.staticscript.watchVideoBtn2.SetActive(false);
            videounlock = true;
            CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
            videounlock = false;
        }

        else
        {

            GirlGameConfigs.jarToast("Watch " + count2 + " Videos \n   To Unlock");

        }

    }
    /// <summary>
    /// Slot 3 version, writing its count to countText2.
    /// </summary>
    public static void videoCountThree()

    {

        count3 = PlayerPrefs.GetInt(StaticVariables.sv_videoCount3) - 1;



        PlayerPrefs.SetInt(StaticVariables.sv_videoCount3, count3);

        CarSelectionUIHandler.staticscript.countText2.text = "" + count3;




        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount3) <= 0)
        {

            CarSelectionUIHandler.staticscript.watchVideoBtn3.SetActive(false);
            videounlock = true;
            CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
            videounlock = false;
        }

        else
        {

            GirlGameConfigs.jarToast("Watch " + count3 + " Videos \n   To Unlock");

        }

    }

    /// <summary>
    /// Slot 4 version, writing its count to countText3.
    /// </summary>
    public static void videoCountFour()

    {

        count4 = PlayerPrefs.GetInt(StaticVariables.sv_videoCount4) - 1;



        PlayerPrefs.SetInt(StaticVariables.sv_videoCount4, count4);

        CarSelectionUIHandler.staticscript.countText3.text = "" + count4;




        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount4) <= 0)
        {

            CarSelectionUIHandler.staticscript.watchVideoBtn4.SetActive(false);
            videounlock = true;
            CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
            videounlock = false;
        }

        else
        {

            GirlGameConfigs.jarToast("Watch " + count4 + " Videos \n   To Unlock");

        }

    }


    /// <summary>
    /// Slot 5 version, writing its count to countText4.
    /// </summary>
    public static void videoCountFive()

{

    count5 = PlayerPrefs.GetInt(StaticVariables.sv_videoCount5) - 1;



    PlayerPrefs.SetInt(StaticVariables.sv_videoCount5, count5);

    CarSelectionUIHandler.staticscript.countText4.text = "" + count5;




    if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount5) <= 0)
    {

        CarSelectionUIHandler.staticscript.watchVideoBtn5.SetActive(false);
        videounlock = true;
        CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
        videounlock = false;
    }

    else
    {

        GirlGameConfigs.jarToast("Watch " + count5 + " Videos \n   To Unlock");

    }

}



    /// <summary>
    /// Slot 6 version, writing its count to countText5.
    /// </summary>
    public static void videoCountSix()

    {

        count6 = PlayerPrefs.GetInt(StaticVariables.sv_videoCount6) - 1;



        PlayerPrefs.SetInt(StaticVariables.sv_videoCount6, count6);

        CarSelectionUIHandler.staticscript.countText5.text = "" + count6;




        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount6) <= 0)
        {

            CarSelectionUIHandler.staticscript.watchVideoBtn6.SetActive(false);
            videounlock = true;
            CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
            videounlock = false;
        }

        else
        {

            GirlGameConfigs.jarToast("Watch " + count6 + " Videos \n   To Unlock");

        }

    }

    /// <summary>
    /// Slot 7 version, writing its count to countText6.
    /// </summary>
    public static void videoCountSeven()

    {

        count7 = PlayerPrefs.GetInt(StaticVariables.sv_videoCount7) - 1;



        PlayerPrefs.SetInt(StaticVariables.sv_videoCount7, count7);

        CarSelectionUIHandler.staticscript.countText6.text = "" + count7;




        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount7) <= 0)
        {

            CarSelectionUIHandler.staticscript.watchVideoBtn7.SetActive(false);
            videounlock = true;
            CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
            videounlock = false;
        }

        else
        {

            GirlGameConfigs.jarToast("Watch " + count7 + " Videos \n   To Unlock");

        }

    }


    /// <summary>
    /// Slot 8 version, writing its count to countText7.
    /// </summary>
    public static void videoCountEight()

    {

        count8 = PlayerPrefs.GetInt(StaticVariables.sv_videoCount8) - 1;



        PlayerPrefs.SetInt(StaticVariables.sv_videoCount8, count8);

        CarSelectionUIHandler.staticscript.countText7.text = "" + count8;




        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount8) <= 0)
        {

            CarSelectionUIHandler.staticscript.watchVideoBtn8.SetActive(false);
            videounlock = true;
            CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
            videounlock = false;
        }

        else
        {

            GirlGameConfigs.jarToast("Watch " + count8 + " Videos \n   To Unlock");

        }

    }


    /// <summary>
    /// Slot 9 version, writing its count to countText8.
    /// </summary>
    public static void videoCountNine()

    {

        count9 = PlayerPrefs.GetInt(StaticVariables.sv_videoCount9) - 1;



        PlayerPrefs.SetInt(StaticVariables.sv_videoCount9, count9);

        CarSelectionUIHandler.staticscript.countText8.text = "" + count9;




        if (PlayerPrefs.GetInt(StaticVariables.sv_videoCount9) <= 0)
        {

            CarSelectionUIHandler.staticscript.watchVideoBtn9.SetActive(false);
            videounlock = true;
            CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
            videounlock = false;
        }

        else
        {

            GirlGameConfigs.jarToast("Watch " + count9 + " Videos \n   To Unlock");

        }

    }




    /// <summary>
    /// An object named watchvideotounlockN sets VideoRewardInt to N. The names are distinct, so at
    /// most one branch runs, and any other name does nothing.
    /// </summary>
    void OnMouseDown()
    {

        if (gameObject.name == "watchvideotounlock1")

        {


            VideoRewardInt = 1;


            // Every slot requests the same reward type, unlockWeapon, so VideoRewardInt alone
            // records which slot was pressed.
            GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);


        }


        if (gameObject.name == "watchvideotounlock2")

        {


            VideoRewardInt = 2;

            GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);

        }

        if (gameObject.name == "watchvideotounlock3")

        {


            VideoRewardInt = 3;


            GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);


        }

        if (gameObject.name == "watchvideotounlock4")

        {


            VideoRewardInt = 4;


            GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);


        }

        if (gameObject.name == "watchvideotounlock5")

{


    VideoRewardInt = 5;


    GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);


}

        if (gameObject.name == "watchvideotounlock6")

        {


            VideoRewardInt = 6;


            GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);


        }

        if (gameObject.name == "watchvideotounlock7")

        {


            VideoRewardInt = 7;


            GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);


        }

        if (gameObject.name == "watchvideotounlock8")

        {


            VideoRewardInt = 8;


            GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);


        }

        if (gameObject.name == "watchvideotounlock9")

        {


            VideoRewardInt = 9;


            GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
               



        }
    }

}
