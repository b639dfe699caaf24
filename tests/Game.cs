using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scene as a fresh run and drives it with the example's own commands.
/// </summary>
public class Game
{
	public readonly string Prefs;
	readonly StringWriter output = new StringWriter();

	/// <summary>A new run on a new prefs file, or on the file of an earlier run.</summary>
	public Game(string prefs = null, params string[] screen)
	{
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
		// Every static of the scripts goes back to its first value, as in a new process.
		foreach (var (f, v) in firstValues) f.SetValue(null, Copy(v));
		Console.SetOut(output);
		Program.Start(new[] { Prefs }.Concat(screen).ToArray());
	}

	static readonly List<(FieldInfo, object)> firstValues = typeof(FloorScript).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToList();

	static object Copy(object v)
	{
		if (v is Array a) return a.Clone();
		if (v is IList list)
		{
			IList copy = (IList)Activator.CreateInstance(v.GetType());
			foreach (object o in list) copy.Add(o);
			return copy;
		}
		if (v == null || v is string || v.GetType().IsValueType || v is UnityEngine.Object) return v;
		return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) Program.Command(c);
		return output.ToString().Substring(from);
	}

	public static GameObject Find(string name) => GameObject.Find(name);

	public static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	public string Where(string name) => Run("where " + name).Trim();

	/// <summary>A tap (or a down or move) on the screen where the main camera sees that point.</summary>
	public string TapAt(Vector3 point, string command = "tap")
	{
		Vector3 p = Camera.main.WorldToScreenPoint(point);
		return Run(FormattableString.Invariant($"{command} {p.x} {p.y}"));
	}
}
