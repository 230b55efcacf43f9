/*
 * Controls one marker on the path: its collider stays off until PathIndicator arms it and turns it
 * green, and the player driving through it arms the next marker and deactivates this one.
 */
using UnityEngine;

public class PathIndicatorTrigger : MonoBehaviour 
{
	private PathIndicator script_pathIndicator;


	private Renderer rend;
	public BoxCollider mbox_col;

	void OnEnable ()
	{	
		mbox_col  = gameObject.GetComponent<BoxCollider>();
		script_pathIndicator = gameObject.GetComponentInParent<PathIndicator>();
		rend = GetComponent<Renderer>();
		// Disabled here so the marker can't be crossed before it is armed.
		mbox_col.enabled = false;
	}

	void Start ()
	{		
		rend.material.SetColor("_SpecColor", Color.red);		
	}

    // Update is called once per frame
	void Update () 
	{	
	}

	public void ActivatePathTrigger()
	{
		// Fetched again in case this runs before OnEnable has cached the collider.
		if(mbox_col == null)
		{
			mbox_col  = gameObject.GetComponent<BoxCollider>();
		}
		mbox_col.enabled = true;
		SetActivateProperties();
	}

	public void SetActivateProperties()
	{
		if(rend == null)
		{
			rend = GetComponent<Renderer>();
		}
		rend.material.SetColor("_Color", Color.green);
	}

	void OnTriggerEnter(Collider _enterTrig)
	{
		if(_enterTrig.CompareTag("Player"))
		{
			mbox_col.enabled = false;
			// The object name is read as the index of the next trigger, so "2" arms
			// script_pathArray[2]; deactivating afterwards is what CheckIfAllPathsCrossed counts
			// as crossed.
			script_pathIndicator.ActivateNextPath(this.gameObject.name);
			mbox_col.gameObject.SetActive(false);
		}
	}
}
