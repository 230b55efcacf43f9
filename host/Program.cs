using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. It loads MenuScene, then reads one command a line from
/// standard input (shared/GAME.md, Commands), each followed by one frame, and keeps PlayerPrefs in
/// PlayerPrefs.txt in the working folder.
/// </summary>
public static class Program
{
	public static void Main(string[] _args)
	{
		PlayerPrefs.path = "PlayerPrefs.txt";
		PlayerPrefs.Load();
		Start();
		for (string _line = Console.ReadLine(); _line != null; _line = Console.ReadLine())
		{
			Run(_line);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Clears the engine and loads the first scene, MenuScene.
	/// </summary>
	public static void Start()
	{
		if (Engine.scenes.Count == 0) Scenes.Register();
		Engine.Reset();
		SceneManager.LoadScene(0);
		Engine.Frame();
	}

	static float Number(string _text) { return float.Parse(_text, CultureInfo.InvariantCulture); }

	static GameObject Find(string _name)
	{
		GameObject _go = GameObject.Find(_name);
		if (_go == null) Console.WriteLine("no active object " + _name);
		return _go;
	}

	public static void Run(string _line)
	{
		string[] _w = _line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (_w.Length == 0) return;
		string _name = string.Join(" ", _w, 1, _w.Length - 1);
		try
		{
			switch (_w[0])
			{
				case "click": UnityEngine.Object.FindObjectOfType<UIInputHandler>().InputRecieved(_name); break;
				case "call": Call(_w[1], _w[2], _w.Length > 3 ? _w[3] : null); break;
				case "touch": Touch(Find(_name)); break;
				case "drag": Drag(Number(_w[1])); break;
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), _w[1])); break;
				case "toggle": Toggle(_name); break;
				case "move": Move(Find(_w[1]), _w); break;
				case "wait":
					for (int i = (int)Math.Round(Number(_w[1]) / Time.deltaTime); i > 1; i--) Engine.Frame();
					break;
				case "show": Show(); break;
				case "inspect": Inspect(_name); break;
				case "prefs":
					foreach (var _pref in PlayerPrefs.All) Console.WriteLine(_pref.Key + " = " + _pref.Value);
					break;
				default: Console.WriteLine("unknown command " + _w[0]); break;
			}
		}
		catch (Exception _e)
		{
			Debug.LogException(_e);
		}
		Engine.Frame();
	}

	/// <summary>
	/// A UI button bound to a public method of a script in the scene, active or not.
	/// </summary>
	static void Call(string _type, string _method, string _value)
	{
		foreach (GameObject _go in Engine.Objects)
		{
			foreach (MonoBehaviour _script in _go.components.FindAll(_c => _c is MonoBehaviour && _c.GetType().Name == _type))
			{
				if (_script.GetType().GetMethod(_method) == null) break;
				Engine.Call(_script, _method, _value);
				return;
			}
		}
		Console.WriteLine("no script " + _type + " with a public " + _method);
	}

	static void Touch(GameObject _go)
	{
		if (_go == null) return;
		_go.SendMessage("OnMouseDown");
		_go.SendMessage("OnMouseUp");
	}

	/// <summary>
	/// The button goes down in the middle of the screen, moves _dx pixels over ten frames, then
	/// comes up.
	/// </summary>
	static void Drag(float _dx)
	{
		Vector3 _from = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		for (int i = 0; i <= 10; i++)
		{
			Input.SetMouse(_from + new Vector3(_dx * i / 10, 0, 0), true);
			Engine.Frame();
		}
		Input.SetMouse(_from + new Vector3(_dx, 0, 0), false);
	}

	/// <summary>
	/// The toggle's change event: it turns on, the others of its group off, and the group goes to
	/// GearTogglesUI.GetActiveToggle.
	/// </summary>
	static void Toggle(string _name)
	{
		Toggle _toggle = Engine.objects.Find(_go => _go.name == _name && _go.GetComponent<Toggle>() != null).GetComponent<Toggle>();
		foreach (Toggle _other in _toggle.group.toggles) _other.isOn = _other == _toggle;
		UnityEngine.Object.FindObjectOfType<GearTogglesUI>().GetActiveToggle(_toggle.group);
	}

	/// <summary>
	/// Driving: puts the object at x y z, turned to the yaw when given; a car whose controls are
	/// off does not move.
	/// </summary>
	static void Move(GameObject _go, string[] _w)
	{
		if (_go == null) return;
		RCC_CarControllerV3 _car = _go.GetComponent<RCC_CarControllerV3>();
		if (_car != null && !_car.canControl)
		{
			Console.WriteLine(_go.name + " can't be driven now");
			return;
		}
		_go.transform.position = new Vector3(Number(_w[2]), Number(_w[3]), Number(_w[4]));
		if (_w.Length > 5) _go.transform.rotation = Quaternion.Euler(0, Number(_w[5]), 0);
	}

	/// <summary>
	/// The scene, StaticVariables' state, every active text and every playing sound.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
		string _state = "";
		foreach (FieldInfo _field in typeof(StaticVariables).GetFields())
		{
			if (_field.FieldType != typeof(string)) _state += (_state == "" ? "" : ", ") + _field.Name + " " + _field.GetValue(null);
		}
		Console.WriteLine("state: " + _state);
		foreach (GameObject _go in Engine.Objects)
		{
			Text _text = _go.GetComponent<Text>();
			TextMesh _mesh = _go.GetComponent<TextMesh>();
			if (_go.activeInHierarchy && _text != null && _text.enabled) Console.WriteLine(_go.name + ": " + _text.text);
			if (_go.activeInHierarchy && _mesh != null) Console.WriteLine(_go.name + ": " + _mesh.text.Replace("\n", " "));
		}
		foreach (GameObject _go in Engine.Objects)
		{
			AudioSource _audio = _go.GetComponent<AudioSource>();
			if (_audio != null && _audio.isPlaying) Console.WriteLine("playing: " + _go.name);
		}
	}

	static void Inspect(string _name)
	{
		GameObject _go = GameObject.Find(_name);
		foreach (GameObject _any in Engine.Objects)
		{
			if (_go == null && _any.name == _name) _go = _any;
		}
		if (_go == null)
		{
			Console.WriteLine("no object " + _name);
			return;
		}
		Transform _t = _go.transform;
		Console.WriteLine(_name + ": active " + _go.activeInHierarchy + ", position " + _t.position + ", euler " + _t.eulerAngles + ", scale " + _t.localScale
			+ (_t is RectTransform ? ", anchoredPosition " + ((RectTransform)_t).anchoredPosition : ""));
		Image _image = _go.GetComponent<Image>();
		if (_image != null) Console.WriteLine("  image: enabled " + _image.enabled + ", alpha " + Math.Round(_image.color.a * _image.canvasAlpha, 2)
			+ ", fillAmount " + Math.Round(_image.fillAmount, 2) + ", sprite " + (_image.sprite == null ? "none" : _image.sprite.name));
		SpriteRenderer _sprite = _go.GetComponent<SpriteRenderer>();
		if (_sprite != null) Console.WriteLine("  sprite colour " + _sprite.color);
		Text _text = _go.GetComponent<Text>();
		if (_text != null) Console.WriteLine("  text: " + _text.text);
		TextMesh _mesh = _go.GetComponent<TextMesh>();
		if (_mesh != null) Console.WriteLine("  text: " + _mesh.text.Replace("\n", " "));
		if (_go.GetComponent<iTween>() != null) Console.WriteLine("  iTween running");
	}
}
