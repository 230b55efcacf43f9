/*
 * Scrolls the main texture of this object's renderer over time along X, Y or both, at scrollSpeed
 * units per second.
 */
using UnityEngine;

public class MaterialOffsetChange : MonoBehaviour {

	
	public Renderer rend;
	public bool Xaxis;
	public bool Yaxis;
	public bool DownToTop;

	private float Xoffset;
	private float Yoffset;

	public float scrollSpeed=0.5f;
	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {

		// Offsets grow with total elapsed time, so at speed 0.5 after 4 s the offset is 2;
		// DownToTop applies only when Y alone is set, and it negates Y.
		if (Yaxis && Xaxis)
		{
			Xoffset = Time.time * scrollSpeed;
			Yoffset = Time.time * scrollSpeed;
		}
		else if (Xaxis)
		{
			Xoffset = Time.time * scrollSpeed;
		}
		else if (Yaxis)
		{
			if (DownToTop)
				Yoffset = Time.time * scrollSpeed * (-1);
			else
				Yoffset = Time.time * scrollSpeed;
		}

		rend.material.SetTextureOffset("_MainTex", new Vector2(Xoffset, Yoffset));
	}
}
