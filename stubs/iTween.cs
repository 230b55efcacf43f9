// Stand-in for the iTween tween library: Hash, ValueTo, ScaleTo, MoveTo and MoveAdd with the keys
// time, delay, from, to, scale, x, y, z, islocal, onupdate, onupdatetarget, oncomplete,
// oncompletetarget and looptype (case-insensitive). A running tween is an iTween component on its
// object, so GetComponent finds it and Destroy stops it; every ease is drawn as a straight line.
// Written from this project's calls, not iTween's code.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeOutElastic, easeOutBounce, easeOutQuint }
	public enum LoopType { none, loop, pingPong }

	string type, method;
	Hashtable args;
	Vector3 from, to;
	float begin, delay, time;
	bool running;

	public static Hashtable Hash(params object[] _args)
	{
		Hashtable _hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < _args.Length; i += 2) _hash[_args[i]] = _args[i + 1];
		return _hash;
	}

	public static void ValueTo(GameObject _target, Hashtable _args) { Launch(_target, "value", "to", _args); }
	public static void ScaleTo(GameObject _target, Hashtable _args) { Launch(_target, "scale", "to", _args); }
	public static void MoveTo(GameObject _target, Hashtable _args) { Launch(_target, "move", "to", _args); }
	public static void MoveAdd(GameObject _target, Hashtable _args) { Launch(_target, "move", "add", _args); }

	static void Launch(GameObject _target, string _type, string _method, Hashtable _args)
	{
		// A new scale or move tween replaces the one of its kind that runs on the object; value
		// tweens run side by side.
		foreach (Component _c in _target.components.ToArray())
		{
			if (_type != "value" && _c is iTween && ((iTween)_c).type == _type) Destroy(_c);
		}
		iTween _tween = _target.AddComponent<iTween>();
		_tween.type = _type;
		_tween.method = _method;
		_tween.args = _args;
		_tween.begin = Time.time;
		_tween.delay = _tween.Number("delay", 0);
		_tween.time = _tween.Number("time", 1);
	}

	float Number(string _key, float _default) { return args[_key] == null ? _default : Convert.ToSingle(args[_key]); }

	static Vector3 Vector(object _value)
	{
		if (_value is Vector3) return (Vector3)_value;
		if (_value is Vector2) return (Vector2)_value;
		return new Vector3(Convert.ToSingle(_value), 0, 0);
	}

	bool Local { get { return args["islocal"] is bool && (bool)args["islocal"]; } }

	void Begin()
	{
		running = true;
		if (type == "value")
		{
			from = Vector(args["from"]);
			to = Vector(args["to"]);
			return;
		}
		from = type == "scale" ? transform.localScale : Local || method == "add" ? transform.localPosition : transform.position;
		if (method == "add") to = from + new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
		else if (args["scale"] is Vector3) to = (Vector3)args["scale"];
		else to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
	}

	void Apply(float _share)
	{
		Vector3 _now = Vector3.Lerp(from, to, _share);
		if (type == "scale") transform.localScale = _now;
		else if (type == "move" && (Local || method == "add")) transform.localPosition = _now;
		else if (type == "move") transform.position = _now;
		else if (args["onupdate"] != null)
		{
			object _value = args["from"] is Vector3 ? _now : args["from"] is Vector2 ? (object)(Vector2)_now : _now.x;
			((args["onupdatetarget"] as GameObject) ?? gameObject).SendMessage((string)args["onupdate"], _value);
		}
	}

	void Update()
	{
		float _elapsed = Time.time - begin - delay;
		if (_elapsed < -1e-4f) return;
		if (!running) Begin();
		float _share = time <= 0 ? 1 : Mathf.Clamp(_elapsed / time, 0, 1);
		Apply(_share);
		if (_share < 1) return;
		object _loop = args["looptype"];
		if (_loop == null || (LoopType)_loop == LoopType.none)
		{
			Destroy(this);
			if (args["oncomplete"] != null) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"]);
			return;
		}
		if ((LoopType)_loop == LoopType.pingPong)
		{
			Vector3 _turn = from;
			from = to;
			to = _turn;
		}
		begin = Time.time;
		delay = 0;
	}
}
