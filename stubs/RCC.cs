// Stand-in for the car controller asset: RCC_CarControllerV3 holds the inputs the game sets and
// takes its gear from GearTogglesUI, RCC_Camera follows the car it is given, AutoCam can be
// switched off. There is no driving physics: the host moves the car. Not the asset's code.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
	public bool repairNow;
	public float handbrakeInput;
	public int currentGear;

	void Start()
	{
		GearTogglesUI.Instance.ReferenceToGear(SetGear);
	}

	void SetGear()
	{
		currentGear = GearTogglesUI.Instance.Gearval;
		Debug.Log(name + " gear " + currentGear);
	}
}

public class RCC_Camera : MonoBehaviour
{
	public GameObject playerCar;

	public void SetPlayerCar(GameObject _car)
	{
		playerCar = _car;
	}
}

public class AutoCam : MonoBehaviour
{
}
