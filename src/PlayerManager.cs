/*
 * Judges whether the car is parked. ParkCheck clears four side flags and casts one ray each
 * forward, back, left and right from the origin transforms. A ray sets its flag only when the
 * nearest collider within 15 units is on the ParkingZone layer and carries that side's tag. One
 * second later CheckLevelComplete needs all four flags, CollisionTriggerHandler.ParkCheck and
 * every path indicator crossed before it counts a parking with GameManager; otherwise it shows a
 * message through UIHandler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager : MonoBehaviour 
{
	#region SINGLETON PATTERN
	public static PlayerManager staticscript;
	#endregion SINGLETON PATTERN
	#region Variables Declaration
	[Header("Layer To Ignore by Raycaste")]
	public LayerMask layer_ignore;
	[Header("RayCaste Origin For ParkCheck")]
	public Transform mt_raycastOrigin_Front;
	public Transform mt_raycastOrigin_Back;
	public Transform mt_raycastOrigin_Right;
	public Transform mt_raycastOrigin_Left;

	/// <summary>
	/// Only the rays set these flags to true. ParkCheck clears them before it casts, so only the
	/// sides found from where the car stands now count.
	/// </summary>
	private bool mb_frontPark;
	private bool mb_backPark;
	private bool mb_leftPark;
	private bool mb_rightPark;


	private CollisionTriggerHandler script_coltrig;
	private RCC_CarControllerV3 script_rccController;
	#endregion Variables Declaration

	#region MonoBehaviour Function

	void OnEnable ()
	{
		if(staticscript == null)
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if(staticscript != null)
		{
			staticscript = null;
		}
	}

	void Start ()
	{
		// Both components are read from this same GameObject; StopCar and StartCar toggle
		// canControl on the controller fetched here.
		script_rccController = gameObject.GetComponent<RCC_CarControllerV3>();
		script_coltrig = gameObject.GetComponent<CollisionTriggerHandler>();
	}

	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.P))
		{
			ParkCheck();
		}
	}
	#endregion MonoBehaviour Function

	public void ParkCheck()
	{
		ResetParkingFlags();
		ForwardRay();
		BackwardRay();
		LeftRay();
		RightRay();
		StartCoroutine (CheckLevelComplete(1.0f));
	}

	void ForwardRay()
	{
		RaycastHit _hit;
		// The ray stops at the first collider on a masked layer, so anything nearer than the zone
		// leaves the flag false.
		if(Physics.Raycast(mt_raycastOrigin_Front.position, transform.forward, out _hit, 15.0f, layer_ignore))
		{
			if(_hit.collider.transform.gameObject.layer == 
					LayerMask.NameToLayer("ParkingZone"))	//ParkingZone
			{				
				if(_hit.collider.transform.CompareTag("FrontZone"))
				{
					mb_frontPark = true;
				}
			}
			else
			{}
		}
		else
		{}
	}

	void BackwardRay()
	{
		RaycastHit _hit;
		// Multiplying by -1 casts straight out of the rear; LeftRay does the same with
		// transform.right.
		if(Physics.Raycast(mt_raycastOrigin_Back.position, transform.forward*-1.0f, out _hit, 15.0f, layer_ignore))
		{
			if(_hit.collider.transform.gameObject.layer == 
					LayerMask.NameToLayer("ParkingZone"))	//ParkingZone
			{
				
				if(_hit.collider.transform.CompareTag("BackZone"))
				{
					mb_backPark = true;
				}
			}
			else
			{}
		}
		else
		{}
	}

	void LeftRay()
	{
		RaycastHit _hit;
		if(Physics.Raycast(mt_raycastOrigin_Left.position, transform.right*-1.0f, out _hit, 15.0f, layer_ignore))
		{
			if(_hit.collider.transform.gameObject.layer == 
					LayerMask.NameToLayer("ParkingZone"))	//ParkingZone
			{
				
				if(_hit.collider.transform.CompareTag("LeftZone"))
				{
					mb_leftPark = true;
				}

			}
			else
			{Debug.Log("Left RayCast Hit but not ParkZone: "+ _hit.collider.transform.name);}
		}
		else
		{}
	}

	void RightRay()
	{
		RaycastHit _hit;
		if(Physics.Raycast(mt_raycastOrigin_Right.position, transform.right, out _hit, 15.0f, layer_ignore))
		{
			if(_hit.collider.transform.gameObject.layer == LayerMask.NameToLayer("ParkingZone"))	//ParkingZone
			{
				if(_hit.collider.transform.CompareTag("RightZone"))
				{
					mb_rightPark = true;
				}
			}
			else
			{
			}
		}
		else
		{
		}
	}

    public IEnumerator CheckLevelComplete(float _delay)
	{
		yield return new WaitForSeconds (_delay);

		if(mb_frontPark && mb_backPark && mb_leftPark && mb_rightPark)
		{
			if(script_coltrig.ParkCheck())
			{
 
				if(PathIndicator.staticscript.CheckIfAllPathsCrossed())
				{
                    // The count is lowered before the check, so LevelComplete runs when this
                    // parking is the one GameManager treats as the last.
                    GameManager.staticscript.mi_numberOfParkings--;
                    if (GameManager.staticscript.CheckIfParkingComplete())
                    {
                        GameManager.staticscript.LevelComplete();
                    }
                    else
                    {
                        GameManager.staticscript.CheckIfParkingComplete();
                    }
				}
				else
				{
					// Reached when the car sits correctly on all four sides but a path trigger is
					// still active.
					UIHandler.staticscript.ParkBetterMessageIn("Pass through all Indicators and then park your car.");
				}
			}
			else
			{
				// The next ParkCheck clears the flags too; this branch also clears them at once.
				mb_frontPark = mb_backPark = mb_rightPark = mb_leftPark =  false;
			}
		}
		else
		{
			// Any missing side lands here, for example when the back ray doesn't hit a BackZone
			// collider.
			UIHandler.staticscript.ParkBetterMessageIn("Park better, you have to park inside the yellow box and follow the direction shown.");
		}
	}

    public void StopCar()
    {
        script_rccController.canControl = false;
    }

    public void StartCar()
    {
        script_rccController.canControl = true;
    }

    public void ResetParkingFlags()
    {
        mb_frontPark = mb_backPark = mb_rightPark = mb_leftPark = false;
    }
}
