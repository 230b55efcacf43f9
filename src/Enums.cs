/// <summary>
/// State and mission enums. Scenes.Level sets odd levels to TimerBased and even levels to Crash.
/// </summary>
public enum e_GameState
{
	None,
	Gameplay,
	Tutorial,
	LevelComplete,
	LevelFail,
	Pause
}

public enum e_MenuState
{
	Nothing,
	Menu,
	Settings,
	Store,
	LevelSelection,
	Gameplay,
	Pause,
	LevelWin,
	LevelFail
}

public enum e_SCENE_STATE
{
	LevelSelection
}

public enum e_MissionType
{
	TimerBased,
	Crash
}
