using UnityEngine;

/// <summary>
/// A save point of the level: the Player passing it records it as the place a resume returns to.
/// </summary>
public class SavePointHandler : MonoBehaviour
{
	public static SavePointHandler _instance;

	public Transform LastSavePointTransform;
	public Transform LastSavePointTransformTrailer;

	void Awake()
	{
		_instance = this;
	}

	void OnTriggerEnter(Collider _enterTrig)
	{
		if (_enterTrig.CompareTag("Player"))
		{
			_instance.LastSavePointTransform = transform;
		}
	}
}
