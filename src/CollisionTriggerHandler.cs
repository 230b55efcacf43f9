using UnityEngine;

/// <summary>
/// On the player's car: knows whether the car is inside a parking area, and sends a crash into an
/// obstacle to the pre-fail pop-up.
/// </summary>
public class CollisionTriggerHandler : MonoBehaviour
{
	bool mb_inParkingArea;

	public bool ParkCheck()
	{
		return mb_inParkingArea;
	}

	void OnTriggerEnter(Collider _enterTrig)
	{
		if (_enterTrig.CompareTag("ParkingArea"))
		{
			mb_inParkingArea = true;
		}
		else if (_enterTrig.CompareTag("Obstacle"))
		{
			GameManager.staticscript.PreLevelFail();
		}
	}

	void OnTriggerExit(Collider _exitTrig)
	{
		if (_exitTrig.CompareTag("ParkingArea"))
		{
			mb_inParkingArea = false;
		}
	}
}
