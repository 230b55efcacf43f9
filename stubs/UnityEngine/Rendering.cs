// Stand-in for the Unity engine's rendering, audio and UI components (UnityEngine, UnityEngine.UI):
// they hold what the scripts set (colours, sprites, fill, text, playing) so the host can show it;
// nothing is drawn or heard. Written for this project's scripts, not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Material
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetColor(string _name, Color _color) { colors[_name] = _color; }
		public Color GetColor(string _name) { Color _c; return colors.TryGetValue(_name, out _c) ? _c : Color.white; }
		public void SetTextureOffset(string _name, Vector2 _offset) { offsets[_name] = _offset; }
	}

	public class Renderer : Component
	{
		Material m_material;
		public Material material { get { return m_material ?? (m_material = new Material()); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		float mf_from = 1, mf_to = 1, mf_start, mf_duration;

		/// <summary>
		/// The alpha that CrossFadeAlpha fades, over the colour's own, where the fade has reached now.
		/// </summary>
		public float canvasAlpha
		{
			get { return mf_from + (mf_to - mf_from) * (mf_duration <= 0 ? 1 : Mathf.Clamp((Time.time - mf_start) / mf_duration, 0, 1)); }
		}

		public void CrossFadeAlpha(float _alpha, float _duration, bool _ignoreTimeScale)
		{
			mf_from = canvasAlpha;
			mf_to = _alpha;
			mf_start = Time.time;
			mf_duration = _duration;
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
		ToggleGroup m_group;
		public ToggleGroup group { get { return m_group; } set { m_group = value; value.toggles.Add(this); } }
	}

	public class ToggleGroup : Behaviour
	{
		internal readonly List<Toggle> toggles = new List<Toggle>();
		public IEnumerable<Toggle> ActiveToggles() { return toggles.FindAll(_t => _t.isOn); }
	}
}

namespace UnityEngine.EventSystems { }
namespace UnityEngine.Advertisements { }
