/// <summary>
/// Holds global state in static fields, which last for the whole application run and are not reset
/// by scene loads. They cover the current game, menu and scene states, the selected level, car,
/// initial level and theme (each starting at 0), the name of a scene to load, and the sound flag,
/// which starts false. The other strings are fixed names for stored items. PauseUITween writes
/// enum_MenuState to switch between Pause and Gameplay.
/// </summary>
public class StaticVariables
{
    
    public static e_GameState enum_GameState;
    public static e_MenuState enum_MenuState;
    public static e_SCENE_STATE mCurrentScene;
    public static int sv_ilevelSelected = 0, sv_iselectedCar = 0, sv_iInitialLevel=0, sv_iThemeNumber=0;
    public static string sv_sLoadScene;

    public static string _levelStarsData = "Game_LevelStars_";

    public static string sv_prefVehiclesBought = "sv_prefVehiclesBought";

	public static string sv_iprefLevels = "sv_iprefLevels";

    public static string sv_prefBadgeWon = "sv_prefBadgeWon";

	public static string sv_iprefMoneyEarned = "sv_iprefMoneyEarned";
	public static string sv_ipreftutorial = "sv_ipreftutorial";
    public static string sv_videoCount = "sv_videoCount";
    public static string sv_videoCount2 = "sv_videoCount2";
    public static string sv_videoCount3 = "sv_videoCount3";
    public static string sv_videoCount4 = "sv_videoCount4";
    public static string sv_videoCount5 = "sv_videoCount5";
    public static string sv_videoCount6 = "sv_videoCount6";
    public static string sv_videoCount7 = "sv_videoCount7";
    public static string sv_videoCount8 = "sv_videoCount8";
    public static string sv_videoCount9 = "sv_videoCount9";
    public static string sv_LevelSelectionArray = "LevelSelectionStringArray";
    public static string sv_LevelSelectionWatchVideoArray = "LevelSelectionWatchVideoArray";
    public static string sv_helpShow = "sv_helpShow";
    public static string isshareFB = "isshareFB";

    public static bool sv_bsound;
}
