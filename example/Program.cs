// The host example (not the engine, not the game): starts the scene of Scene.cs on the engine
// stand-in and runs it by commands on standard input, printing what the scripts log and draw.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static void Main(string[] args)
	{
		Start(args);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// Arguments: the PlayerPrefs file (prefs.txt), then optionally the screen width and height.
	/// Builds the scene and runs its first frame.
	/// </summary>
	public static void Start(params string[] args)
	{
		Engine.Reset();
		Engine.OpenPrefs(args.Length > 0 ? args[0] : "prefs.txt");
		if (args.Length > 2) Engine.SetScreen(int.Parse(args[1]), int.Parse(args[2]));
		Scene.Build();
		Engine.Frame();
	}

	static float F(string s) { return float.Parse(s, Inv); }

	/// <summary>
	/// The object whose name starts the words (names may hold spaces); the words are used up.
	/// </summary>
	static GameObject Take(List<string> words)
	{
		for (int n = 1; n <= words.Count; n++)
		{
			GameObject go = GameObject.Find(string.Join(" ", words.Take(n)));
			if (go == null) continue;
			words.RemoveRange(0, n);
			return go;
		}
		throw new ArgumentException("no such object: " + string.Join(" ", words));
	}

	public static void Command(string line)
	{
		List<string> w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
		if (w.Count == 0) return;
		string rest = line.Trim().Substring(w[0].Length).Trim();
		try
		{
			switch (w[0])
			{
				case "frames": Engine.Frames(int.Parse(w[1])); break;
				case "key": Engine.Key(rest); Engine.Frame(); break;
				case "tap": Engine.Tap(F(w[1]), F(w[2])); Engine.Frame(); break;
				case "down": Engine.Press(F(w[1]), F(w[2])); Engine.Frame(); break;
				case "move": Engine.Move(F(w[1]), F(w[2])); Engine.Frame(); break;
				case "up": Engine.Release(); Engine.Frame(); break;
				case "click":
					if (rest.StartsWith("#")) Engine.Click(int.Parse(rest.Substring(1))); else Engine.Click(rest);
					Engine.Frame();
					break;
				case "type": Engine.Type(int.Parse(w[1]), rest.Substring(w[1].Length).Trim()); Engine.Frame(); break;
				case "slide": Engine.Slide(int.Parse(w[1]), F(w[2])); Engine.Frame(); break;
				case "drag": Engine.Drag(F(w[1]), F(w[2])); Engine.Frame(); break;
				case "touch": Engine.Touch(TouchPhase.Moved, new Vector2(0, F(w[1])), 1 / 60f); Engine.Frame(); break;
				case "release": Engine.Touch(TouchPhase.Ended, new Vector2(0, F(w[1])), 1 / 60f); Engine.Frame(); break;
				case "tilt": Engine.Tilt(new Vector3(F(w[1]), F(w[2]), 0)); break;
				case "hit":
				{
					w.RemoveAt(0);
					Engine.StartScripts();
					GameObject a = Take(w), b = Take(w);
					Vector3 v = new Vector3(0, 0, F(w[0]));
					a.SendMessage("OnCollisionEnter", new Collision(b.collider, v));
					b.SendMessage("OnCollisionEnter", new Collision(a.collider, -v));
					break;
				}
				case "enter":
				{
					w.RemoveAt(0);
					Engine.StartScripts();
					GameObject trigger = Take(w);
					trigger.SendMessage("OnTriggerEnter", Take(w).collider);
					break;
				}
				case "send":
				{
					w.RemoveAt(0);
					Engine.StartScripts();
					GameObject go = Take(w);
					if (w.Count > 1) go.SendMessage(w[0], F(w[1])); else go.SendMessage(w[0]);
					break;
				}
				case "where":
					foreach (GameObject go in Engine.Objects().Where(o => o.name == rest)) Console.WriteLine(Where(go));
					break;
				case "show": foreach (string g in Engine.gui) Console.WriteLine(g); break;
				case "quit": Engine.quit = true; break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is ArgumentOutOfRangeException)
		{
			Console.WriteLine("? " + line + ": " + e.Message);
		}
	}

	static string V(Vector3 v) { return string.Format(Inv, "({0:0.##}, {1:0.##}, {2:0.##})", v.x + 0f, v.y + 0f, v.z + 0f).Replace("-0,", "0,").Replace("-0)", "0)"); }

	/// <summary>
	/// One line on an object: pose, tag, text, what its renderer shows, its playing clips, emission.
	/// </summary>
	public static string Where(GameObject go)
	{
		Transform t = go.transform;
		string s = go.name + " at " + V(t.position) + " rot " + V(t.rotation.eulerAngles) + " scale " + V(t.localScale) + " tag " + go.tag;
		TextMesh text = (TextMesh)go.GetComponent(typeof(TextMesh));
		if (text != null) s += " text \"" + text.text + "\"";
		Renderer r = go.renderer;
		if (r != null) s += r.enabled ? " shows " + (r.material != null ? r.material.name : "") : " hidden";
		Animation anim = (Animation)go.GetComponent(typeof(Animation));
		if (anim != null)
			foreach (string clip in new[] { "spin", "rotate", "bob", "move", "switch", "GoingUp", "GoingDown" })
				if (anim.IsPlaying(clip)) s += string.Format(Inv, " {0}@{1:0.##}x{2:0.##}", clip, anim[clip].time, anim[clip].speed);
		ParticleEmitter pe = (ParticleEmitter)go.GetComponent("MeshParticleEmitter");
		if (pe != null && pe.emit) s += " emitting";
		return s;
	}
}
