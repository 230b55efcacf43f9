// Stand-in for the achievements service: each call prints the achievement reported. Not the
// service's code.
using UnityEngine;

public class AchievementHandler : MonoBehaviour
{
	public static AchievementHandler staticscript;

	void Awake()
	{
		staticscript = this;
	}

	public void ThirdLevelComplete() { Debug.Log("Achievement: third level complete"); }
	public void TwelveLevelsComplete() { Debug.Log("Achievement: twelve levels complete"); }
	public void GameComplete() { Debug.Log("Achievement: game complete"); }
	public void AllLevelsGoldMedal() { Debug.Log("Achievement: all levels gold medal"); }
}
