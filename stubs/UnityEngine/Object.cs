// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, behaviours and
// transforms, written for this project's scripts and its host; not Unity's code. The frame loop
// that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Alive(Object _o) { return !ReferenceEquals(_o, null) && !_o.destroyed; }

		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object _o) { return Alive(_o); }
		public static bool operator ==(Object _a, Object _b)
		{
			if (!Alive(_a) || !Alive(_b)) return Alive(_a) == Alive(_b);
			return ReferenceEquals(_a, _b);
		}
		public static bool operator !=(Object _a, Object _b) { return !(_a == _b); }
		public override bool Equals(object _o) { return ReferenceEquals(this, _o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Destroys at once, children and components included, whereas Unity's Destroy takes effect
		/// only after the current Update loop.
		/// </summary>
		public static void Destroy(Object _o) { Engine.Destroy(_o); }
		/// <summary>
		/// Only a GameObject is accepted: a component throws an InvalidCastException here, while
		/// Unity keeps that component's game object.
		/// </summary>
		public static void DontDestroyOnLoad(Object _o) { Engine.persistent.Add(((GameObject)_o).transform.root.gameObject); }

		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject _go in Engine.objects.ToArray())
			{
				T _c = _go.activeInHierarchy ? _go.GetComponent<T>() : null;
				if (_c != null && (!(_c is Behaviour) || (_c as Behaviour).enabled)) return _c;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string _name, params Type[] _components)
		{
			name = _name;
			Engine.objects.Add(this);
			transform = (Transform)AddComponent(Array.IndexOf(_components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
			foreach (Type _type in _components)
			{
				if (_type != typeof(RectTransform)) AddComponent(_type);
			}
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool _value)
		{
			if (active == _value) return;
			bool _was = activeInHierarchy;
			active = _value;
			if (_was != activeInHierarchy && !Engine.loading) Engine.Activation(this, _value);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type _type)
		{
			Component _c = (Component)Activator.CreateInstance(_type);
			_c.gameObject = this;
			components.Add(_c);
			if (_c is MonoBehaviour && activeInHierarchy && !Engine.loading) Engine.Wake((MonoBehaviour)_c);
			return _c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component _c in components)
			{
				if (_c is T && !_c.destroyed) return (T)_c;
			}
			return null;
		}

		public T GetComponentInParent<T>() where T : Component { return transform.GetComponentInParent<T>(); }

		/// <summary>
		/// Any string is compared, unlike Unity, which reports an error for a tag that is not
		/// defined in the tag manager.
		/// </summary>
		public bool CompareTag(string _tag) { return tag == _tag; }

		/// <summary>
		/// A method that no behaviour has is skipped silently, while Unity with its default options
		/// logs an error when the message has no receiver.
		/// </summary>
		public void SendMessage(string _method, object _value = null)
		{
			foreach (Component _c in components.ToArray())
			{
				if (_c is MonoBehaviour && !_c.destroyed) Engine.Send((MonoBehaviour)_c, _method, _value);
			}
		}

		public static GameObject Find(string _name)
		{
			return Engine.objects.Find(_go => _go.name == _name && _go.activeInHierarchy && !_go.destroyed);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform _t = transform; _t != null; _t = _t.parent)
			{
				T _c = _t.GetComponent<T>();
				if (_c != null) return _c;
			}
			return null;
		}

		public bool CompareTag(string _tag) { return gameObject.CompareTag(_tag); }
	}

	public class Behaviour : Component
	{
		bool mb_enabled = true;
		internal bool awake, live, started;

		public bool enabled
		{
			get { return mb_enabled; }
			set { mb_enabled = value; if (this is MonoBehaviour) Engine.Refresh((MonoBehaviour)this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object _message) { Debug.Log(_message); }

		public Coroutine StartCoroutine(IEnumerator _routine) { return Engine.StartRoutine(this, _routine, null); }

		public Coroutine StartCoroutine(string _method)
		{
			return Engine.StartRoutine(this, Engine.Call(this, _method, null) as IEnumerator, _method);
		}

		public void StopCoroutine(string _method)
		{
			foreach (Coroutine _c in Engine.routines)
			{
				if (_c.owner == this && _c.method == _method) _c.done = true;
			}
		}

		public void Invoke(string _method, float _delay)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = _method, at = Time.time + _delay });
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float _seconds) { seconds = _seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal int resumeFrame;
		internal float resumeAt;
		internal Coroutine inner;
		internal bool done;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public Transform root { get { return parent == null ? this : parent.root; } }
		public Transform GetChild(int _index) { return children[_index]; }

		public void SetParent(Transform _parent, bool _worldPositionStays = true)
		{
			Vector3 _position = position, _scale = lossyScale;
			Quaternion _rotation = rotation;
			if (parent != null) parent.children.Remove(this);
			parent = _parent;
			if (parent != null) parent.children.Add(this);
			if (!_worldPositionStays) return;
			position = _position;
			rotation = _rotation;
			localScale = parent == null ? _scale : Vector3.Divide(_scale, parent.lossyScale);
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : Vector3.Divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 _point) { return position + rotation * Vector3.Scale(lossyScale, _point); }

		public void Rotate(float _x, float _y, float _z) { localRotation = localRotation * Quaternion.Euler(_x, _y, _z); }
	}

	public class RectTransform : Transform
	{
		// Anchors sit at the parent's centre, so the anchored position is the local x and y.
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string _header) { } }
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
}
