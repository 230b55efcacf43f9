using UnityEngine;

/// <summary>
/// On the camera rig: once a level ends, the camera turns slowly round the car.
/// </summary>
public class CameraTouchMovementControl : MonoBehaviour
{
	public static CameraTouchMovementControl Instance;

	public bool LevelFailRoateCam;

	void OnEnable()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	void OnDisable()
	{
		if (Instance != null)
		{
			Instance = null;
		}
	}

	void Update()
	{
		if (LevelFailRoateCam)
		{
			// 10 degrees a second about the vertical axis.
			transform.Rotate(0, 10 * Time.deltaTime, 0);
		}
	}
}
