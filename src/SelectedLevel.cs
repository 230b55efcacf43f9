using UnityEngine;

/// <summary>
/// One level icon of the level selection; mi_level is its level number, counting from 1.
/// </summary>
public class SelectedLevel : MonoBehaviour
{
	public int mi_level;

	public int CurrentLevelIs()
	{
		return mi_level;
	}

	/// <summary>
	/// Raises the unlocked-level count to this level, and never lowers it.
	/// </summary>
	public void UnLockThisLevel()
	{
		if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) < mi_level)
		{
			PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, mi_level);
		}
	}

	/// <summary>
	/// For a level whose videos were all watched before: it counts as unlocked.
	/// </summary>
	public void ValidationOfUnlock()
	{
		UnLockThisLevel();
	}
}
