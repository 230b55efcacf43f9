/*
 * Keeps an ordered set of path triggers and arms the first one on start. Each crossed trigger arms
 * the one whose index matches its own name. The route counts as complete once no trigger is left
 * active in the hierarchy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PathIndicator : MonoBehaviour 
{
	#region SINGLETON PATTERN
	public static PathIndicator staticscript;
	#endregion SINGLETON PATTERN

	public PathIndicatorTrigger[] script_pathArray;

    #region MonoBehaviour Function
	void Awake ()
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
		script_pathArray[0].ActivatePathTrigger();
	}

	void Update () 
	{
		if(Input.GetKeyDown( KeyCode.X))
		{
			Debug.Log("Path: "+ CheckIfAllPathsCrossed());
		}
	}

	private bool _isPathComplete;
    public void ActivateNextPath(string _nextPath)
	{
		// _nextPath must parse as an integer or int.Parse throws; an index past the end arms
		// nothing, and that ends the chain.
		if(script_pathArray.Length > int.Parse(_nextPath))
		{
			script_pathArray[int.Parse(_nextPath)].ActivatePathTrigger();
		}
	}

	public bool CheckIfAllPathsCrossed()
	{
		for(int i = 0; i < script_pathArray.Length; i++)
		{
			if(script_pathArray[i].gameObject.activeInHierarchy )
			{
				_isPathComplete =  false;
				break;
			}
			else
			{
				_isPathComplete = true;
			}
		}
		// Any trigger still active gives false; with an empty array the previous result is
		// returned, which is false at first.
		return _isPathComplete;
	}
	#endregion MonoBehaviour Function
}
