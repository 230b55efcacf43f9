using UnityEngine;

/// <summary>
/// Shows one car of the car selection at a time and steps through them, wrapping round.
/// </summary>
public class CameraHandler : MonoBehaviour
{
	public static CameraHandler staticscript;

	public GameObject[] mg_cars;

	int mi_carIndex;

	void OnEnable()
	{
		if (staticscript == null)
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if (staticscript != null)
		{
			staticscript = null;
		}
	}

	public void NextCar()
	{
		mi_carIndex = (mi_carIndex + 1) % mg_cars.Length;
		ShowCar();
	}

	public void PrevCar()
	{
		mi_carIndex = (mi_carIndex + mg_cars.Length - 1) % mg_cars.Length;
		ShowCar();
	}

	/// <summary>
	/// The shown car's number, counting from 1.
	/// </summary>
	public int CarSelected()
	{
		return mi_carIndex + 1;
	}

	void ShowCar()
	{
		for (int i = 0; i < mg_cars.Length; i++)
		{
			mg_cars[i].SetActive(i == mi_carIndex);
		}
	}
}
