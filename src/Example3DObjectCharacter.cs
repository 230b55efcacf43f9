using UnityEngine;

public class Example3DObjectCharacter : MonoBehaviour {

	public static Example3DObjectCharacter mee;

	public Transform[] obj = new Transform[0];

	public SwipeControl swipeCtrl;

	public float minXPos = 0;
	
	public float maxXPos = 115f;
	
	float xDist;
	float xDistFactor;
	float swipeSmoothFactor = 1f;
	
	float rememberYPos;

	[SerializeField]
	private GameObject CameraObj;
	
	float xPos;
	float scaleZ;
	float zPos;
	float yPos;
	Vector3 mv_lastPosi;
	/// <summary>
	/// Needs at least two objects, because maxValue is obj.Length - 1 and it divides both partWidth
	/// and swipeSmoothFactor.
	/// </summary>
	void Start ()
	{
		
		mee = this;
		xDist = maxXPos - minXPos;
		xDistFactor = 1f / xDist;
		
		//Fill swipeCtrl so it can get swipe values
		if(!swipeCtrl){
			swipeCtrl = GetComponent<SwipeControl>();
		}
		
		swipeCtrl.skipAutoSetup = false;
		swipeCtrl.clickEdgeToSwitch = false;
		swipeCtrl.SetMouseRect(new Rect(0,0, Screen.width, Screen.height));
		swipeCtrl.maxValue = obj.Length - 1;
		swipeCtrl.currentValue = 0;
		swipeCtrl.startValue = 0;
		
		swipeCtrl.partWidth = Screen.width / swipeCtrl.maxValue;
		
		swipeCtrl.Setup();
		
		// Each swipe step moves the row by xDist / maxValue. With six objects and xDist 115 that
		// is 23 units, so item i sits at minXPos + 23 * (i - smoothValue).
		swipeSmoothFactor = 1f / swipeCtrl.maxValue;

		SetOpacityBasedOnEnabledLevels ();

	}

	void SetOpacityBasedOnEnabledLevels()
	{


		int unlockLevels = PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels);
		// A missing or zero level count is saved as 1, so the first level always stays fully
		// opaque. Levels from index unlockLevels onward are dimmed to alpha 0.3.
		if(unlockLevels <= 0)
		{
			unlockLevels = 1;
			PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels,unlockLevels);
		}

		for (int i=0; i<obj.Length; i++)
		{
			if(i < unlockLevels) continue;
			SpriteRenderer thisSprite = obj[i].gameObject.GetComponent<SpriteRenderer>();
			thisSprite.color = new Color(1f,1f,1f,0.3f);
		}

	}

	void InvokeAfterSomeDelay()
	{


		swipeCtrl.currentValue=0;
	}
	

	void Update ()
	{
		//Set Object position based on swipeCtrl smoothValue (controlled by its player)
		//And also set rotation and pull to the front every object according to last position
		for(int i=0; i<obj.Length; i++){

			xPos=minXPos+(i*( xDist*swipeSmoothFactor)) - swipeCtrl.smoothValue*swipeSmoothFactor * xDist;

			// Clamping to the range 0..0 always gives 0, so scaleZ is always 16 and yPos always 0.4.
			// Only zPos varies with distance: 0.55 at the centre, falling to 0.535 at three or more
			// steps away.
			scaleZ=2f*(8f - Mathf.Clamp(  (Mathf.Abs( i-swipeCtrl.smoothValue) ) ,0f,0f));
			yPos=0.4f*(1f - Mathf.Clamp(  (Mathf.Abs( i-swipeCtrl.smoothValue) ) ,0f,0f));
			zPos=0.005f*(110f - Mathf.Clamp(  (Mathf.Abs( i-swipeCtrl.smoothValue) ) ,0f,3f));
			obj[i].transform.localEulerAngles=new Vector3(0,( i-swipeCtrl.smoothValue)*-20,0);




			obj[i].transform.localPosition=new Vector3((xPos-1),yPos  ,zPos	);

			obj[i].transform.localScale = new Vector3(scaleZ/12,scaleZ/12,scaleZ);

		}

		//sets the lastLevelTouched Value for medal Display
		if (!swipeCtrl.touched && mv_lastPosi != obj [0].transform.position) {
			mv_lastPosi = obj [0].transform.position;
		}

		// Moving more than 0.15 from the sampled position during a touch marks the move as a user
		// swipe.
		if (Vector3.Distance (obj [0].transform.position, mv_lastPosi) > 0.15f) {
			if (LevelSelectionManager.staticscript != null) {
				LevelSelectionManager.staticscript.mb_userLevelSwipe = true;
			}
				
		} else {

			if(LevelSelectionManager.staticscript!=null && LevelSelectionManager.staticscript.mb_userLevelSwipe)
				LevelSelectionManager.staticscript.MedalDisplay ();
		}
		
	}
	
}
