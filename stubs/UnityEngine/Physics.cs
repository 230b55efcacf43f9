// Stand-in for the Unity engine's physics (UnityEngine): box colliders as axis-aligned boxes,
// raycasts against them, and trigger enter and exit between a Rigidbody's collider and trigger
// colliders, checked once a frame. There is no simulation: bodies move only when moved. Written
// for this project's scripts, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

		internal void Bounds(out Vector3 _min, out Vector3 _max)
		{
			Vector3 _c = transform.TransformPoint(center), _s = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			_s = new Vector3(Math.Abs(_s.x), Math.Abs(_s.y), Math.Abs(_s.z));
			_min = _c - _s;
			_max = _c + _s;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
	}

	public enum ConfigurableJointMotion { Locked, Free }

	public class ConfigurableJoint : Component
	{
		public ConfigurableJointMotion angularXMotion, angularYMotion;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "ParkingZone" };
		public int value;
		public static implicit operator int(LayerMask _mask) { return _mask.value; }
		public static implicit operator LayerMask(int _value) { return new LayerMask { value = _value }; }
		public static int NameToLayer(string _name) { return Array.IndexOf(names, _name); }
	}

	public static class Physics
	{
		internal static HashSet<KeyValuePair<BoxCollider, BoxCollider>> touching = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();

		static List<BoxCollider> Colliders()
		{
			List<BoxCollider> _list = new List<BoxCollider>();
			foreach (GameObject _go in Engine.objects)
			{
				foreach (Component _c in _go.components)
				{
					if (_c is BoxCollider && ((BoxCollider)_c).Live) _list.Add((BoxCollider)_c);
				}
			}
			return _list;
		}

		/// <summary>
		/// The nearest box on the mask that the ray meets within the distance; a box that holds the
		/// origin is not hit.
		/// </summary>
		public static bool Raycast(Vector3 _origin, Vector3 _direction, out RaycastHit _hit, float _maxDistance, int _layerMask)
		{
			_hit = new RaycastHit { distance = float.MaxValue };
			Vector3 _dir = _direction * (1 / _direction.magnitude);
			foreach (BoxCollider _box in Colliders())
			{
				if ((_layerMask & (1 << _box.gameObject.layer)) == 0) continue;
				Vector3 _min, _max;
				_box.Bounds(out _min, out _max);
				float _near = 0, _far = _maxDistance;
				bool _inside = true;
				for (int _axis = 0; _axis < 3 && _near <= _far; _axis++)
				{
					_inside &= _origin[_axis] > _min[_axis] && _origin[_axis] < _max[_axis];
					if (Math.Abs(_dir[_axis]) < 1e-6f)
					{
						if (_origin[_axis] < _min[_axis] || _origin[_axis] > _max[_axis]) _near = float.MaxValue;
						continue;
					}
					float _t1 = (_min[_axis] - _origin[_axis]) / _dir[_axis], _t2 = (_max[_axis] - _origin[_axis]) / _dir[_axis];
					_near = Math.Max(_near, Math.Min(_t1, _t2));
					_far = Math.Min(_far, Math.Max(_t1, _t2));
				}
				if (_inside || _near > _far || _near >= _hit.distance) continue;
				_hit = new RaycastHit { collider = _box, distance = _near };
			}
			return _hit.collider != null;
		}

		static bool Overlap(BoxCollider _a, BoxCollider _b)
		{
			Vector3 _aMin, _aMax, _bMin, _bMax;
			_a.Bounds(out _aMin, out _aMax);
			_b.Bounds(out _bMin, out _bMax);
			for (int _axis = 0; _axis < 3; _axis++)
			{
				if (_aMax[_axis] <= _bMin[_axis] || _bMax[_axis] <= _aMin[_axis]) return false;
			}
			return true;
		}

		/// <summary>
		/// Sends OnTriggerEnter and OnTriggerExit to both objects as a body's box starts or stops
		/// overlapping a trigger box; a box switched off leaves without an exit, as in Unity.
		/// </summary>
		internal static void Step()
		{
			List<BoxCollider> _all = Colliders();
			HashSet<KeyValuePair<BoxCollider, BoxCollider>> _now = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();
			foreach (BoxCollider _body in _all)
			{
				if (_body.GetComponent<Rigidbody>() == null) continue;
				foreach (BoxCollider _trigger in _all)
				{
					if (_trigger.isTrigger && _trigger.gameObject != _body.gameObject && Overlap(_body, _trigger))
						_now.Add(new KeyValuePair<BoxCollider, BoxCollider>(_body, _trigger));
				}
			}
			foreach (KeyValuePair<BoxCollider, BoxCollider> _pair in _now)
			{
				if (touching.Contains(_pair)) continue;
				_pair.Key.gameObject.SendMessage("OnTriggerEnter", _pair.Value);
				_pair.Value.gameObject.SendMessage("OnTriggerEnter", _pair.Key);
			}
			foreach (KeyValuePair<BoxCollider, BoxCollider> _pair in touching)
			{
				if (_now.Contains(_pair) || !_pair.Key.Live || !_pair.Value.Live) continue;
				_pair.Key.gameObject.SendMessage("OnTriggerExit", _pair.Value);
				_pair.Value.gameObject.SendMessage("OnTriggerExit", _pair.Key);
			}
			touching = _now;
		}
	}
}
