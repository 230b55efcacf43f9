/*
 * Builds each scene's objects in code when the engine asks for them. Register hands the five
 * builders to Engine under their scene names, and each builder calls Common, then makes its
 * scripts' objects and sets the fields and inspector values those scripts read. Small helpers do
 * the repeated work: Make creates and parents an object, Ui adds a RectTransform and one UI
 * component, Hidden and Shrunk set an inactive or zero-scale start, Box adds a sized collider, and
 * Fill gives each still-empty public reference a placeholder. Builders set real values before
 * calling Fill, because Fill skips any field that is not null.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The five scenes in build order, built in code with the objects, components, names, tags,
/// layers and inspector values that the scripts read; they stand where the editor's scene files
/// would. Art and UI that carry nothing the scripts decide get blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Program.Start calls this only while no scene is registered. MenuScene is added first, and it
	/// is the scene Program.Start opens with LoadScene(0).
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("MenuScene", Menu);
		Engine.AddScene("LoadScene", Load);
		Engine.AddScene("CarSelection", CarSelection);
		Engine.AddScene("LevelSelection", LevelSelection);
		Engine.AddScene("Game_Theme_1", Game);
	}

	/// <summary>
	/// Parenting passes false for worldPositionStays, so a child keeps the local position, rotation
	/// and scale it was given under its parent.
	/// </summary>
	static GameObject Make(string _name, GameObject _parent, params Type[] _components)
	{
		GameObject _go = new GameObject(_name, _components);
		if (_parent != null) _go.transform.SetParent(_parent.transform, false);
		return _go;
	}

	/// <summary>
	/// The RectTransform is added before T, so later casts of this object's transform to
	/// RectTransform hold. The T component is returned, not the object.
	/// </summary>
	static T Ui<T>(string _name, GameObject _parent) where T : Component
	{
		return Make(_name, _parent, typeof(RectTransform), typeof(T)).GetComponent<T>();
	}

	/// <summary>
	/// Returns its argument so that creating and deactivating an object fit in one expression.
	/// </summary>
	static GameObject Hidden(GameObject _go)
	{
		_go.SetActive(false);
		return _go;
	}

	/// <summary>
	/// Zero scale keeps the object active but invisible. It is the starting state for pieces that
	/// are scaled in later.
	/// </summary>
	static GameObject Shrunk(GameObject _go)
	{
		_go.transform.localScale = Vector3.zero;
		return _go;
	}

	/// <summary>
	/// Gives each empty public Image, Text, SlideUI, AudioSource or GameObject field of the script a
	/// blank placeholder named after the field, under the script's object. A SlideUI starts off
	/// screen at (0, 1000), where the panels' slide-outs send them.
	/// </summary>
	static T Fill<T>(T _script) where T : Component
	{
		// Only public instance fields are looked at. Arrays, Toggles, Sprites and other types are
		// never filled, so builders set those by hand.
		foreach (FieldInfo _field in _script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type _type = _field.FieldType;
			// A field already set by the builder is kept, which is why each builder sets its real
			// references before calling Fill.
			if (_field.GetValue(_script) != null) continue;
			// A GameObject field gets an object that has only a RectTransform, made a child of the
			// script's object.
			if (_type == typeof(GameObject)) _field.SetValue(_script, Make(_field.Name, _script.gameObject, typeof(RectTransform)));
			else if (_type == typeof(Image) || _type == typeof(Text) || _type == typeof(SlideUI) || _type == typeof(AudioSource))
			{
				// The placeholder takes the field's name, so a field such as mtext_timer gives a
				// child called mtext_timer, which the host's name lookups can find.
				Component _placeholder = Make(_field.Name, _script.gameObject, typeof(RectTransform)).AddComponent(_type);
				// (0, 1000) is also where StoreOut and the pause panel's out positions send
				// things, so a SlideUI starts as if already slid out.
				if (_placeholder is SlideUI) ((RectTransform)_placeholder.transform).anchoredPosition = new Vector2(0, 1000);
				_field.SetValue(_script, _placeholder);
			}
		}
		// The script is returned so a call can chain onto it, as in Fill(_menu).mImg_aboutInfo.
		return _script;
	}

	/// <summary>
	/// Every scene gets the input handler that the host's click command finds with
	/// FindObjectOfType. It also gets a SoundManager whose empty references are filled.
	/// </summary>
	static void Common()
	{
		Make("UIInputHandler", null, typeof(UIInputHandler));
		Fill(Make("SoundManager", null, typeof(SoundManager)).GetComponent<SoundManager>());
	}

	static void Menu()
	{
		// GirlGameConfigs sets mee in its Awake. While mee stays set, later loads of MenuScene add
		// no second set of SDK scripts.
		if (!GirlGameConfigs.mee)
		{
			GameObject _sdk = Make("SDK", null, typeof(GirlGameConfigs), typeof(CallBAcksVideoInapps), typeof(PlusButtonsAPIExample),
				typeof(BribeviaMoreGames), typeof(NewUI), typeof(AchievementHandler), typeof(DontDestroyOnLoad));
			// WatchVideoPop deactivates itself in its Awake, so it starts hidden under the SDK
			// object.
			Make("WatchVideoPop", _sdk, typeof(WatchVideoPop));
		}
		Common();

		TitleAnimationHandler _title = Make("Title", null, typeof(TitleAnimationHandler)).GetComponent<TitleAnimationHandler>();
		_title.mg_reverse = Ui<Image>("mg_reverse", _title.gameObject).gameObject;
		_title.mg_RP = Ui<Image>("mg_RP", _title.gameObject).gameObject;
		_title.mg_parking = Ui<Image>("mg_parking", _title.gameObject).gameObject;
		// mg_carGame starts at scale zero, while the other three title images start with
		// fillAmount 0 on the next line.
		_title.mg_carGame = Shrunk(Ui<Image>("mg_carGame", _title.gameObject).gameObject);
		// The chained assignment gives all three images the same fill amount of 0 in one
		// statement.
		_title.mg_reverse.GetComponent<Image>().fillAmount = _title.mg_RP.GetComponent<Image>().fillAmount = _title.mg_parking.GetComponent<Image>().fillAmount = 0;

		// The pop-up effects object starts inactive. Its arrays are set by hand because Fill
		// leaves arrays alone, and PopUpObjects is empty rather than null.
		MenuPopUpEffects _popUp = Hidden(Make("script_menuUI", null, typeof(MenuPopUpEffects))).GetComponent<MenuPopUpEffects>();
		_popUp.title = new Image[] { Ui<Image>("title1", _popUp.gameObject), Ui<Image>("title2", _popUp.gameObject) };
		_popUp.lightCar = Ui<Image>("lightCar", _popUp.gameObject);
		_popUp.MenuButtons = new GameObject[] { Make("menuButton1", _popUp.gameObject, typeof(RectTransform)), Make("menuButton2", _popUp.gameObject, typeof(RectTransform)) };
		_popUp.PopUpObjects = new GameObject[0];

		MenuManager _menu = Make("MenuManager", null, typeof(MenuManager)).GetComponent<MenuManager>();
		_menu.script_menuUI = _popUp;
		_menu.mv_storeItems = new Vector3(0, -40, 0);
		_menu.mv_topBarSlide = new Vector3(0, 320, 0);
		_menu.mv_btmBarSlide = new Vector3(0, -320, 0);
		// Fill supplies the remaining references, and the about-info image it makes starts with
		// fillAmount 0.
		Fill(_menu).mImg_aboutInfo.fillAmount = 0;

		// Each of the four button slides Fill made is moved to (-2000, 121), far to the left,
		// replacing the (0, 1000) that Fill gave it.
		MenuButtonSlideHandler _buttons = Fill(Make("MenuButtons", null, typeof(MenuButtonSlideHandler)).GetComponent<MenuButtonSlideHandler>());
		foreach (SlideUI _button in new SlideUI[] { _buttons.script_play, _buttons.script_moreGames, _buttons.script_settings, _buttons.script_store })
		{
			((RectTransform)_button.transform).anchoredPosition = new Vector2(-2000, 121);
		}
		// Play sits at (0, -100). More games, store and settings sit in a row at y -250, spaced
		// 400 pixels apart from x -400 to 400.
		_buttons.mv_playPosi = new Vector2(0, -100);
		_buttons.mv_mgPosi = new Vector2(-400, -250);
		_buttons.mv_storePosi = new Vector2(0, -250);
		_buttons.mv_stsPosi = new Vector2(400, -250);
		_buttons.mf_animationTime = 0.5f;
	}

	static void Load()
	{
		Common();
		LoadingPage _page = Make("LoadingPage", null, typeof(LoadingPage)).GetComponent<LoadingPage>();
		// _FootArray is set to an empty array because Fill would leave it null. The loading text
		// is set on the placeholder Fill made, reached through the returned script.
		_page._FootArray = new Image[0];
		Fill(_page)._LoadingText.text = "loading... ";
	}

	static void CarSelection()
	{
		Common();
		CarSelectionUIHandler _ui = Make("CarSelectionUIHandler", null, typeof(CarSelectionUIHandler)).GetComponent<CarSelectionUIHandler>();
		CameraHandler _camera = Make("CameraHandler", null, typeof(CameraHandler)).GetComponent<CameraHandler>();
		_camera.mg_cars = new GameObject[10];
		_ui.mi_carPrice = new int[10];
		// Car k takes index k - 1 in both arrays, so prices line up with
		// CameraHandler.CarSelected() - 1. Car10, for example, costs 5000.
		for (int k = 1; k <= 10; k++)
		{
			// Car1 is free, Car2 costs 1000, and each car after it 500 more.
			_ui.mi_carPrice[k - 1] = k == 1 ? 0 : 500 * k;
			_camera.mg_cars[k - 1] = Make("Car" + k, _camera.gameObject);
			// Only Car1 starts active, matching CameraHandler's index of 0 at the start.
			_camera.mg_cars[k - 1].SetActive(k == 1);
			if (k == 1) continue;
			// Button names and fields run one behind the car number: Car k's button is
			// watchvideotounlock(k - 1), stored in watchVideoBtn(k - 1), so Car10 fills
			// watchVideoBtn9. GetField returns null for a name with no public field.
			GameObject _button = Make("watchvideotounlock" + (k - 1), _camera.mg_cars[k - 1], typeof(VehicleVideoManager), typeof(BoxCollider));
			typeof(CarSelectionUIHandler).GetField("watchVideoBtn" + (k - 1)).SetValue(_ui, _button);
		}
		// The select and buy buttons are Text objects, so the host's show lists whichever is
		// active. The price text is a child of the buy button, so it is hidden along with it.
		Text _select = Ui<Text>("mg_selectBtn", _ui.gameObject), _buy = Ui<Text>("mg_buyBtn", _ui.gameObject);
		_select.text = "Select";
		_buy.text = "Buy";
		_ui.mg_selectBtn = _select.gameObject;
		_ui.mg_buyBtn = _buy.gameObject;
		_ui.mtext_price = Ui<Text>("mtext_price", _buy.gameObject);
		// Fill runs last, so it only adds what is still empty: the count texts, money text, store
		// slide and store button. mv_store stays at zero.
		Fill(_ui);
	}

	static void LevelSelection()
	{
		Common();
		LevelSelectionManager _manager = Make("LevelSelectionManager", null, typeof(LevelSelectionManager)).GetComponent<LevelSelectionManager>();
		// The unlock-levels SlideUI and its BuyUnlockAnimation share one object, so
		// script_unlockAnim is read off that object.
		_manager.script_UnlockLevels = Make("script_UnlockLevels", _manager.gameObject, typeof(RectTransform), typeof(SlideUI), typeof(BuyUnlockAnimation)).GetComponent<SlideUI>();
		_manager.script_unlockAnim = _manager.script_UnlockLevels.GetComponent<BuyUnlockAnimation>();
		// The medal sprites are bare Sprites that have only a name, which the host's inspect
		// prints for an image.
		_manager.sprite_bronze = new Sprite { name = "bronze" };
		_manager.sprite_silver = new Sprite { name = "silver" };
		_manager.sprite_gold = new Sprite { name = "gold" };
		// PriceTexts is set to an empty array because Fill leaves arrays null.
		_manager.PriceTexts = new Text[0];
		_manager.mv_backPosi = new Vector2(-560, 300);
		_manager.m_watchVideoBtnPos = new Vector2(560, 300);
		_manager.storeBtnPos = new Vector2(560, 200);
		_manager.mv_UnlockLevelsPosi = new Vector2(560, 100);
		_manager.mv_morePosi = new Vector2(-560, -300);
		_manager.mv_selectPosi = new Vector2(0, -300);
		_manager.mv_storeItems = new Vector2(0, -40);
		Fill(_manager);
		// The badge and close-store objects exist only after Fill, so they are shrunk after it.
		Shrunk(_manager.mImg_badge.gameObject);
		Shrunk(_manager.mImg_closeStore.gameObject);

		// The row of levels: the swipe moves it, and it scales in when the screen opens.
		GameObject _row = Shrunk(Make("LevelRow", null, typeof(SwipeControl), typeof(Example3DObjectCharacter)));
		// The icons are children of the row, so the row's zero scale hides all 25 of them
		// together.
		_manager.mg_levelSelectionParent = _row;
		Example3DObjectCharacter _levels = _row.GetComponent<Example3DObjectCharacter>();
		WatchVideoLSHandlerNew _videos = Make("WatchVideoLSHandlerNew", null, typeof(WatchVideoLSHandlerNew)).GetComponent<WatchVideoLSHandlerNew>();
		_levels.obj = new Transform[25];
		_videos.WatchVideoButtons = new WatchVideoLS[25];
		// Icon k gets mi_level k and slot k - 1 in both 25-long arrays. Its video button gets
		// Index k - 1 and a reference back to that icon.
		for (int k = 1; k <= 25; k++)
		{
			GameObject _level = Make("Level" + k, _row, typeof(SpriteRenderer), typeof(SelectedLevel));
			_level.GetComponent<SelectedLevel>().mi_level = k;
			_levels.obj[k - 1] = _level.transform;
			// The video button carries a TextMesh, which the host's show prints with its newlines
			// turned into spaces.
			WatchVideoLS _video = Make("WatchVideo_" + k, _level, typeof(WatchVideoLS), typeof(TextMesh), typeof(BoxCollider)).GetComponent<WatchVideoLS>();
			_video.Index = k - 1;
			_video.VideoText = _video.GetComponent<TextMesh>();
			_video.selectedLevelRef = _level.GetComponent<SelectedLevel>();
			_videos.WatchVideoButtons[k - 1] = _video;
		}
	}

	/// <summary>
	/// The collider's size is in the box's own units around its local position. A size (6, 2, 2)
	/// box at local z 20 spans z 19 to 21 in its parent's space.
	/// </summary>
	static GameObject Box(string _name, GameObject _parent, Vector3 _position, Vector3 _size, bool _trigger, params Type[] _components)
	{
		GameObject _box = Make(_name, _parent, _components);
		_box.transform.localPosition = _position;
		BoxCollider _collider = _box.AddComponent<BoxCollider>();
		_collider.size = _size;
		_collider.isTrigger = _trigger;
		return _box;
	}

	/// <summary>
	/// A player's car: a 2 x 1.5 x 4 body with its park-check rays starting just outside the box.
	/// </summary>
	static GameObject Car(int _number)
	{
		// Cars start hidden. Their tag Player is what SavePointHandler checks when a car passes a
		// save point.
		GameObject _car = Hidden(Box("Car" + _number, null, Vector3.zero, new Vector3(2, 1.5f, 4), false,
			typeof(Rigidbody), typeof(RCC_CarControllerV3), typeof(PlayerManager), typeof(CollisionTriggerHandler)));
		_car.tag = "Player";
		PlayerManager _player = _car.GetComponent<PlayerManager>();
		// This one-bit mask covers the ParkingZone layer, the layer that Zone puts the four walls
		// on.
		_player.layer_ignore = 1 << LayerMask.NameToLayer("ParkingZone");
		// Each ray origin sits 0.1 past a face of the body. The body is 4 long, so its ends are at
		// z ±2 and the origins at ±2.1. It is 2 wide, so its sides are at x ±1 and the origins at
		// ±1.1.
		_player.mt_raycastOrigin_Front = Make("RayFront", _car).transform;
		_player.mt_raycastOrigin_Front.localPosition = new Vector3(0, 0, 2.1f);
		_player.mt_raycastOrigin_Back = Make("RayBack", _car).transform;
		_player.mt_raycastOrigin_Back.localPosition = new Vector3(0, 0, -2.1f);
		_player.mt_raycastOrigin_Left = Make("RayLeft", _car).transform;
		_player.mt_raycastOrigin_Left.localPosition = new Vector3(-1.1f, 0, 0);
		_player.mt_raycastOrigin_Right = Make("RayRight", _car).transform;
		_player.mt_raycastOrigin_Right.localPosition = new Vector3(1.1f, 0, 0);
		return _car;
	}

	/// <summary>
	/// Level n: TimerBased when odd, Crash when even; two parking paths when a multiple of 3.
	/// Path p has its markers at z = 100p + 20 and 100p + 40 and its spot at z = 100p + 60.
	/// </summary>
	static GameObject Level(int _n, GameObject _parent)
	{
		GameObject _level = Hidden(Make("Level " + _n, _parent, typeof(LevelData)));
		LevelData _data = _level.GetComponent<LevelData>();
		// Level 6 gives 6 % 2 = 0, so Crash, and 6 % 3 = 0, so two paths. Level 7 is TimerBased
		// with one path.
		_data.enum_missionType = _n % 2 == 1 ? e_MissionType.TimerBased : e_MissionType.Crash;
		_data.mi_numberOfParkings = _n % 3 == 0 ? 2 : 1;
		// The timer and path arrays are sized from mi_numberOfParkings, so each path gets its own
		// timer entry, set to 60 in the loop.
		_data.mf_timer = new float[_data.mi_numberOfParkings];
		_data.mg_parkingPathArray = new GameObject[_data.mi_numberOfParkings];
		_data.mt_startPosition = Make("StartPosition", _level).transform;
		for (int p = 0; p < _data.mi_numberOfParkings; p++)
		{
			_data.mf_timer[p] = 60;
			GameObject _path = _data.mg_parkingPathArray[p] = Make("Path " + p, _level);
			// Only path 0 starts active.
			_path.SetActive(p == 0);
			PathIndicator _indicator = Make("PathIndicator", _path, typeof(PathIndicator)).GetComponent<PathIndicator>();
			_indicator.script_pathArray = new PathIndicatorTrigger[2];
			for (int m = 1; m <= 2; m++)
			{
				// Marker m of path p sits at z = 100p + 20m. For p = 1 the markers are at z 120
				// and 140, and the spot at 160.
				_indicator.script_pathArray[m - 1] = Box(m.ToString(), _indicator.gameObject, new Vector3(0, 0, 100 * p + 20 * m), new Vector3(6, 2, 2), true,
					typeof(Renderer), typeof(PathIndicatorTrigger)).GetComponent<PathIndicatorTrigger>();
			}
			float _spot = 100 * p + 60;
			// The spot: a trigger the car must cover at its middle, and four thin walls round it.
			Box("ParkingArea", _path, new Vector3(0, 0, _spot), new Vector3(3, 2, 1), true).tag = "ParkingArea";
			// The walls stand 5 out to the front and back and 3 out to each side. They frame the 3
			// by 1 spot in a 6 by 10 box and are solid colliders, not triggers.
			Zone("FrontZone", _path, new Vector3(0, 0, _spot + 5), new Vector3(6, 2, 0.2f));
			Zone("BackZone", _path, new Vector3(0, 0, _spot - 5), new Vector3(6, 2, 0.2f));
			Zone("LeftZone", _path, new Vector3(-3, 0, _spot), new Vector3(0.2f, 2, 10));
			Zone("RightZone", _path, new Vector3(3, 0, _spot), new Vector3(0.2f, 2, 10));
		}
		// Both are triggers. CollisionTriggerHandler sends an entry into the Obstacle tag to
		// GameManager.PreLevelFail.
		Box("SavePoint", _level, new Vector3(0, 0, 30), new Vector3(6, 2, 2), true, typeof(SavePointHandler));
		Box("Obstacle", _level, new Vector3(6, 0, 30), new Vector3(2, 2, 2), true).tag = "Obstacle";
		return _level;
	}

	/// <summary>
	/// The tag matches the object's name, such as FrontZone, and the layer is the one that each
	/// car's layer_ignore masks.
	/// </summary>
	static void Zone(string _tag, GameObject _path, Vector3 _position, Vector3 _size)
	{
		GameObject _zone = Box(_tag, _path, _position, _size, false);
		_zone.tag = _tag;
		_zone.layer = LayerMask.NameToLayer("ParkingZone");
	}

	/// <summary>
	/// A result or pause panel: inactive at first, with its tween script, its backdrop Image and
	/// the buttons and medals that pop in starting at scale 0.
	/// </summary>
	static T Panel<T>(string _name, GameObject _parent, params string[] _popping) where T : Component
	{
		// The panel is made, hidden, then filled. Each name in _popping is read back by reflection
		// as a GameObject field, so it must name a public GameObject field of T. Otherwise
		// GetField returns null and the call throws.
		T _tween = Fill(Hidden(Make(_name, _parent, typeof(RectTransform), typeof(Image), typeof(T))).GetComponent<T>());
		foreach (string _field in _popping) Shrunk((GameObject)typeof(T).GetField(_field).GetValue(_tween));
		return _tween;
	}

	static void Game()
	{
		Common();
		GameManager _game = Make("GameManager", null, typeof(GameManager)).GetComponent<GameManager>();
		_game.mg_playerCarArray = new GameObject[10];
		_game.mg_playerCarArrayTrailer = new GameObject[10];
		// Car1 to Car10 take indices 0 to 9, each built hidden by Car. The trailer array keeps ten
		// null entries.
		for (int k = 1; k <= 10; k++) _game.mg_playerCarArray[k - 1] = Car(k);
		// The timer text gets its own TimerPanel parent. The hand help, the pre-fail UI and its
		// Resume_Text start inactive and are set before Fill, so Fill keeps them.
		_game.mtext_timer = Ui<Text>("mtext_timer", Make("TimerPanel", _game.gameObject, typeof(RectTransform)));
		_game.handHelp = Hidden(Make("handHelp", _game.gameObject, typeof(RectTransform)));
		_game.mg_preLevelFailUI = Hidden(Make("mg_preLevelFailUI", _game.gameObject, typeof(RectTransform)));
		_game.Resume_Text = Hidden(Make("Resume_Text", _game.mg_preLevelFailUI, typeof(RectTransform)));
		Fill(_game);

		// AutoCam, RCC_Camera and CameraTouchMovementControl share the rig object, so the last
		// one's rotation turns the whole rig.
		Make("Car Camera Rig", null, typeof(AutoCam), typeof(RCC_Camera), typeof(CameraTouchMovementControl));

		LevelManager _levels = Make("LevelManager", null, typeof(LevelManager)).GetComponent<LevelManager>();
		_levels.mg_levelDataArray = new GameObject[25];
		// Level n takes index n - 1. Each level is hidden under LevelManager.
		for (int n = 1; n <= 25; n++) _levels.mg_levelDataArray[n - 1] = Level(n, _levels.gameObject);

		UIHandler _ui = Make("UIHandler", null, typeof(UIHandler)).GetComponent<UIHandler>();
		// The medals and share buttons start at scale zero. Next or more sits at x 300, home at
		// -300 and retry at 0, all at y -250.
		LevelWinTween _win = Panel<LevelWinTween>("mg_levelCompleteUI", _ui.gameObject, "mg_bronze", "mg_silver", "mg_gold", "mg_fbLike", "mg_fbShare");
		_win.mv_next = new Vector2(300, -250);
		_win.mv_home = new Vector2(-300, -250);
		_win.mv_retry = new Vector2(0, -250);
		LevelFailTween _fail = Panel<LevelFailTween>("mg_levelFailUI", _ui.gameObject, "mg_fail");
		_fail.mv_more = new Vector2(300, -250);
		_fail.mv_home = new Vector2(-300, -250);
		_fail.mv_retry = new Vector2(0, -250);
		PauseUITween _pause = Panel<PauseUITween>("mg_pauseUI", _ui.gameObject, "mg_resume", "mg_retry", "mg_sound");
		_pause.mv_more = new Vector2(300, -250);
		_pause.mv_home = new Vector2(-300, -250);
		// The chained assignment gives all three out positions the same (0, 1000) that Fill uses
		// for slid-out slides.
		_pause.mv_PanelOut = _pause.mv_moreOut = _pause.mv_homeOut = new Vector2(0, 1000);
		_ui.mg_levelCompleteUI = _win.gameObject;
		_ui.mg_levelFailUI = _fail.gameObject;
		_ui.mg_pauseUI = _pause.gameObject;
		// The park-better pop-up starts shrunk, with its warning text as its child.
		_ui.mg_parkBetterUI = Shrunk(Make("mg_parkBetterUI", _ui.gameObject, typeof(RectTransform)));
		_ui.mtext_warningText = Ui<Text>("mtext_warningText", _ui.mg_parkBetterUI);
		Fill(_ui);

		TutorialHandler _tutorial = Make("TutorialHandler", null, typeof(TutorialHandler)).GetComponent<TutorialHandler>();
		// The tutorial page starts inactive, with its instructions text inside it.
		_tutorial.mg_tutorialPage = Hidden(Make("mg_tutorialPage", _tutorial.gameObject, typeof(RectTransform)));
		_tutorial.mtext_instructions = Ui<Text>("mtext_instructions", _tutorial.mg_tutorialPage);
		Fill(_tutorial);

		// The ToggleGroup sits on the GearTogglesUI object. The host's toggle command finds the
		// toggles, named 1 to 3, by name and passes their group to GearTogglesUI.
		GearTogglesUI _gears = Make("GearTogglesUI", null, typeof(GearTogglesUI), typeof(ToggleGroup)).GetComponent<GearTogglesUI>();
		_gears.GearToggles = _gears.GetComponent<ToggleGroup>();
		for (int g = 1; g <= 3; g++)
		{
			// 1 is P, 2 is R and 3 is D, which is on.
			Toggle _toggle = Ui<Toggle>(g.ToString(), _gears.gameObject);
			_toggle.group = _gears.GearToggles;
			// Each toggle joins the group before its isOn is set. Only toggle 3 starts on.
			_toggle.isOn = g == 3;
		}
	}
}
