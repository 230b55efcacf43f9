// Stand-in for the Unity engine's player loop and services (UnityEngine,
// UnityEngine.SceneManagement): the frame loop in Unity's order, messages and calls by method
// name, coroutines, Invoke, scenes by name and build index, PlayerPrefs, Debug, Time, Input and
// Screen; written for this project's scripts and its host, not Unity's code. Engine is the host's
// handle on the loop: it registers the scenes the host builds and runs one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> persistent = new HashSet<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool loading;
		internal static int frame, activeScene = -1, pendingScene = -1;
		internal static AsyncOperation operation;

		/// <summary>
		/// Scenes take build indices in the order they are added; build runs while the scene loads,
		/// before any Awake.
		/// </summary>
		public static void AddScene(string _name, Action _build) { scenes.Add(new KeyValuePair<string, Action>(_name, _build)); }

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>
		/// One frame: Start for behaviours not yet started, triggers, Update, Invoke, coroutines, then
		/// a scene load asked for during the frame.
		/// </summary>
		public static void Frame()
		{
			frame++;
			for (bool _more = true; _more;)
			{
				_more = false;
				foreach (MonoBehaviour _b in Live())
				{
					if (_b.started || !_b.live) continue;
					_b.started = _more = true;
					Send(_b, "Start");
				}
			}
			Physics.Step();
			foreach (MonoBehaviour _b in Live())
			{
				if (_b.live) Send(_b, "Update");
			}
			foreach (Invocation _i in invokes.ToArray())
			{
				if (Time.time < _i.at - 1e-4f) continue;
				invokes.Remove(_i);
				if (!_i.owner.destroyed) Send(_i.owner, _i.method);
			}
			foreach (Coroutine _c in routines.ToArray())
			{
				if (!_c.done && frame >= _c.resumeFrame && Time.time >= _c.resumeAt - 1e-4f && (_c.inner == null || _c.inner.done)) Step(_c);
			}
			routines.RemoveAll(_c => _c.done);
			Input.EndFrame();
			if (operation != null)
			{
				operation.progress = Mathf.Min(0.9f, operation.progress + 0.15f);
				if (operation.progress >= 0.9f && operation.allowSceneActivation) pendingScene = operation.scene;
			}
			if (pendingScene >= 0) LoadNow(pendingScene);
		}

		/// <summary>
		/// Destroys every object, kept ones too, and clears the clock: a fresh start for a test.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject _go in objects.ToArray())
			{
				if (_go.transform.parent == null) Destroy(_go);
			}
			routines.Clear();
			invokes.Clear();
			persistent.Clear();
			frame = 0;
			activeScene = pendingScene = -1;
			operation = null;
			Physics.touching.Clear();
		}

		static void LoadNow(int _index)
		{
			pendingScene = -1;
			if (operation != null) { operation.progress = 1; operation.isDone = true; operation = null; }
			foreach (GameObject _go in objects.ToArray())
			{
				if (_go.transform.parent == null && !persistent.Contains(_go)) Destroy(_go);
			}
			activeScene = _index;
			int _first = objects.Count;
			loading = true;
			try { scenes[_index].Value(); }
			catch (Exception _e) { Debug.LogException(_e); }
			finally { loading = false; }
			foreach (GameObject _go in objects.GetRange(_first, objects.Count - _first))
			{
				if (_go.transform.parent == null && _go.active && !_go.destroyed) Activation(_go, true);
			}
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> _list = new List<MonoBehaviour>();
			foreach (GameObject _go in objects.ToArray())
			{
				foreach (Component _c in _go.components.ToArray())
				{
					if (_c is MonoBehaviour && ((MonoBehaviour)_c).live) _list.Add((MonoBehaviour)_c);
				}
			}
			return _list;
		}

		internal static void Wake(MonoBehaviour _b)
		{
			if (!_b.awake)
			{
				_b.awake = true;
				Send(_b, "Awake");
			}
			Refresh(_b);
		}

		internal static void Refresh(MonoBehaviour _b)
		{
			bool _live = _b.awake && _b.enabled && !_b.destroyed && _b.gameObject.activeInHierarchy;
			if (_live == _b.live) return;
			_b.live = _live;
			Send(_b, _live ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// An object and its active children coming on wake their behaviours; going off disables
		/// them and stops their coroutines.
		/// </summary>
		internal static void Activation(GameObject _go, bool _on)
		{
			foreach (Component _c in _go.components.ToArray())
			{
				if (!(_c is MonoBehaviour)) continue;
				if (_on) Wake((MonoBehaviour)_c);
				else
				{
					Refresh((MonoBehaviour)_c);
					StopAll((MonoBehaviour)_c);
				}
			}
			foreach (Transform _child in _go.transform.children.ToArray())
			{
				if (_child.gameObject.active && !_child.gameObject.destroyed) Activation(_child.gameObject, _on);
			}
		}

		static void StopAll(MonoBehaviour _b)
		{
			foreach (Coroutine _c in routines)
			{
				if (_c.owner == (object)_b) _c.done = true;
			}
		}

		internal static void Destroy(Object _o)
		{
			if (!_o) return;
			GameObject _go = _o as GameObject;
			if (_go != null)
			{
				foreach (Transform _child in _go.transform.children.ToArray()) Destroy(_child.gameObject);
				foreach (Component _c in _go.components.ToArray()) Destroy(_c);
				_go.destroyed = true;
				objects.Remove(_go);
				persistent.Remove(_go);
				if (_go.transform.parent != null) _go.transform.parent.children.Remove(_go.transform);
				return;
			}
			Component _component = (Component)_o;
			_component.destroyed = true;
			if (_component is MonoBehaviour)
			{
				Refresh((MonoBehaviour)_component);
				StopAll((MonoBehaviour)_component);
			}
			_component.gameObject.components.Remove(_component);
		}

		internal static Coroutine StartRoutine(MonoBehaviour _owner, IEnumerator _routine, string _method)
		{
			if (_routine == null) return null;
			if (!_owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + _owner.name + "' is inactive!");
				return null;
			}
			Coroutine _c = new Coroutine { owner = _owner, routine = _routine, method = _method };
			routines.Add(_c);
			Step(_c);
			return _c;
		}

		static void Step(Coroutine _c)
		{
			try
			{
				if (!_c.routine.MoveNext()) { _c.done = true; return; }
			}
			catch (Exception _e) { Debug.LogException(_e); _c.done = true; return; }
			object _yield = _c.routine.Current;
			_c.resumeFrame = frame + 1;
			_c.resumeAt = _yield is WaitForSeconds ? Time.time + ((WaitForSeconds)_yield).seconds : 0;
			_c.inner = _yield as Coroutine;
		}

		static MethodInfo Method(Type _type, string _name)
		{
			MethodInfo _m;
			string _key = _type.FullName + ":" + _name;
			if (methods.TryGetValue(_key, out _m)) return _m;
			for (Type _t = _type; _t != null && _m == null; _t = _t.BaseType)
			{
				_m = Array.Find(_t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
					_x => _x.Name == _name && _x.GetParameters().Length <= 1);
			}
			return methods[_key] = _m;
		}

		/// <summary>
		/// Calls a method by name, private ones too, converting the value to its parameter's type; an
		/// exception in it is printed and the caller goes on, as in Unity. Null when there is none.
		/// </summary>
		public static object Call(MonoBehaviour _b, string _name, object _value)
		{
			MethodInfo _m = Method(_b.GetType(), _name);
			if (_m == null) return null;
			ParameterInfo[] _p = _m.GetParameters();
			try { return _m.Invoke(_b, _p.Length == 0 ? null : new object[] { Convert(_value, _p[0].ParameterType) }); }
			catch (TargetInvocationException _e) { Debug.LogException(_e.InnerException); }
			catch (Exception _e) { Debug.LogException(_e); }
			return null;
		}

		/// <summary>
		/// A message as SendMessage sends it: a method that returns an IEnumerator runs as a coroutine.
		/// </summary>
		internal static void Send(MonoBehaviour _b, string _name, object _value = null)
		{
			IEnumerator _routine = Call(_b, _name, _value) as IEnumerator;
			if (_routine != null) StartRoutine(_b, _routine, null);
		}

		static object Convert(object _value, Type _type)
		{
			if (_value == null || _type.IsInstanceOfType(_value)) return _value;
			if (_type == typeof(int) && _value is float) return (int)Math.Round((float)_value);
			if (_type.IsEnum && _value is string) return Enum.Parse(_type, (string)_value);
			return System.Convert.ChangeType(_value, _type, CultureInfo.InvariantCulture);
		}
	}

	public sealed class AsyncOperation
	{
		internal int scene;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return (float)(Engine.frame * 0.02); } }
	}

	public static class Debug
	{
		public static void Log(object _message) { Console.WriteLine(_message); }
		public static void LogError(object _message) { Console.WriteLine("Error: " + _message); }

		public static void LogException(Exception _e)
		{
			string _at = (_e.StackTrace ?? "").Trim().Split('\n')[0].Trim();
			Console.WriteLine("Exception: " + _e.GetType().Name + ": " + _e.Message + " " + _at);
		}
	}

	public enum KeyCode { None, P, X }

	/// <summary>
	/// Keys pressed and the mouse, as the host sets them for the coming frame.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool mb_held, mb_down;
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode _key) { return keys.Contains(_key); }
		public static bool GetMouseButton(int _button) { return _button == 0 && mb_held; }
		public static bool GetMouseButtonDown(int _button) { return _button == 0 && mb_down; }

		public static void PressKey(KeyCode _key) { keys.Add(_key); }

		public static void SetMouse(Vector3 _position, bool _held)
		{
			mb_down = _held && !mb_held;
			mb_held = _held;
			mousePosition = _position;
		}

		internal static void EndFrame()
		{
			keys.Clear();
			mb_down = false;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.activeScene; } }
		public static void LoadLevel(int _index) { SceneManager.LoadScene(_index); }
	}

	/// <summary>
	/// Ints and strings under string keys, in memory; with path set, Save writes them to that file
	/// and Load reads them back.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static string path;

		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

		public static bool HasKey(string _key) { return values.ContainsKey(_key); }
		public static int GetInt(string _key, int _default = 0) { object _v; return values.TryGetValue(_key, out _v) && _v is int ? (int)_v : _default; }
		public static string GetString(string _key, string _default = "") { object _v; return values.TryGetValue(_key, out _v) && _v is string ? (string)_v : _default; }
		public static void SetInt(string _key, int _value) { values[_key] = _value; }
		public static void SetString(string _key, string _value) { values[_key] = _value; }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (path == null) return;
			List<string> _lines = new List<string>();
			foreach (KeyValuePair<string, object> _kv in values) _lines.Add(_kv.Key + "\t" + (_kv.Value is int ? "int" : "string") + "\t" + _kv.Value);
			File.WriteAllLines(path, _lines);
		}

		public static void Load()
		{
			if (!File.Exists(path)) return;
			foreach (string _line in File.ReadAllLines(path))
			{
				string[] _f = _line.Split('\t');
				if (_f.Length == 3) values[_f[0]] = _f[1] == "int" ? (object)int.Parse(_f[2]) : _f[2];
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		static int Index(string _name)
		{
			int _index = Engine.scenes.FindIndex(_s => _s.Key == _name);
			if (_index < 0) Debug.LogError("Scene '" + _name + "' couldn't be loaded because it has not been added to the build settings");
			return _index;
		}

		// Takes effect at the end of the frame.
		public static void LoadScene(string _name) { LoadScene(Index(_name)); }
		public static void LoadScene(int _index) { if (_index >= 0) Engine.pendingScene = _index; }

		public static AsyncOperation LoadSceneAsync(string _name)
		{
			int _index = Index(_name);
			return _index < 0 ? null : Engine.operation = new AsyncOperation { scene = _index };
		}

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.activeScene, name = Engine.activeScene < 0 ? "" : Engine.scenes[Engine.activeScene].Key };
		}
	}
}
