using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game through the host: PlayerPrefs in memory (with the values given), the statics
/// cleared, MenuScene loaded; Do runs the host's commands and returns what they printed.
/// </summary>
public sealed class Play : IDisposable
{
	readonly TextWriter mw_console = Console.Out;
	readonly StringWriter mw_out = new StringWriter();

	public Play(params object[] _prefs)
	{
		Console.SetOut(mw_out);
		PlayerPrefs.DeleteAll();
		for (int i = 0; i + 1 < _prefs.Length; i += 2)
		{
			if (_prefs[i + 1] is int) PlayerPrefs.SetInt((string)_prefs[i], (int)_prefs[i + 1]);
			else PlayerPrefs.SetString((string)_prefs[i], (string)_prefs[i + 1]);
		}
		foreach (FieldInfo _field in typeof(StaticVariables).GetFields())
		{
			if (_field.FieldType != typeof(string)) _field.SetValue(null, Activator.CreateInstance(_field.FieldType));
		}
		Program.Start();
	}

	public string Do(params string[] _commands)
	{
		return Printed(() => { foreach (string _command in _commands) Program.Run(_command); });
	}

	public string Printed(Action _call)
	{
		int _from = mw_out.GetStringBuilder().Length;
		_call();
		return mw_out.ToString().Substring(_from);
	}

	/// <summary>
	/// From the menu through the car and level selections into the focused level.
	/// </summary>
	public string ToLevel(params string[] _inLevelSelection)
	{
		Do("wait 4", "click Play", "wait 4", "click CarSelect", "wait 4");
		Do(_inLevelSelection);
		return Do("click LevelSelect", "wait 4");
	}

	public static GameObject Find(string _name) { return GameObject.Find(_name); }

	public static T Script<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }

	public void Dispose()
	{
		Console.SetOut(mw_console);
		Assert.DoesNotContain("Exception", mw_out.ToString());
	}
}
