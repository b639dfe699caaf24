// Stand-in for the game engine's API (not the engine): the host API (Engine) and the scene, frame and message machinery behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>What a test or host uses to build a scene, feed input and run frames.</summary>
	public static class Engine
	{
		public static readonly List<string> log = new List<string>();
		public static readonly List<string> gui = new List<string>();
		public static bool quit;

		public static void Reset()
		{
			World.Reset();
			Input.Reset();
			GuiPass.Clear();
			GUI.skin = new GUISkin();
			GUI.matrix = Matrix4x4.identity;
			PlayerPrefs.Reset();
			Time.timeScale = 1;
			SetScreen(480, 800);
			log.Clear();
			gui.Clear();
			quit = false;
		}

		/// <summary>Start, Update, Invokes, coroutines, LateUpdate, OnPreCull, OnGUI, animation and bodies, then removals.</summary>
		public static void Frame()
		{
			World.frame++;
			World.time += Time.deltaTime;
			StartScripts();
			World.Each("Update", s => true);
			var due = World.invokes.Where(i => i.due <= World.time + 1e-6).OrderBy(i => i.due).ThenBy(i => i.seq).ToList();
			foreach (var i in due)
				if (World.invokes.Remove(i) && i.mb.Live) World.Call(i.mb, i.method);
			foreach (var c in World.routines.ToArray())
				if (!c.owner.Live) c.done = true;
				else if (c.Ready) c.Run();
			World.routines.RemoveAll(c => c.done);
			World.Each("LateUpdate", s => true);
			World.Each("OnPreCull", s => s.GetComponent<Camera>() is Camera c && c.enabled);
			GuiPass.Begin();
			World.Each("OnGUI", s => true);
			GuiPass.Clear();
			foreach (var g in World.objects.ToArray().Where(g => g.Live))
				foreach (var c in g.components.ToArray())
					if (c is Animation a && a.enabled) a.Step(Time.deltaTime);
					else if (c is Rigidbody r) r.Step();
			World.Flush();
			Input.EndFrame();
		}

		/// <summary>Start on the live, enabled scripts not yet started, as before a physics step or an Update.</summary>
		public static void StartScripts()
		{
			foreach (var s in World.scripts.ToArray())
				if (s.Live && s.enabled && !s.started) { s.started = true; World.Call(s, "Start"); }
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		/// <summary>The objects in the scene, in the order they came.</summary>
		public static List<GameObject> Objects() => World.objects.Where(g => g).ToList();

		/// <summary>Takes go and its hierarchy out of the scene, to be cloned with Instantiate.</summary>
		public static void Prefab(GameObject go)
		{
			foreach (var g in go.Tree()) { g.inScene = false; World.objects.Remove(g); }
		}

		public static void OpenPrefs(string path) => PlayerPrefs.Open(path);
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		public static void Key(string name) => Input.keys.Add(name);
		public static void Tap(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Input.mouseDown = true; }
		/// <summary>The button pressed at that pixel and held until Release; Move moves the held pointer.</summary>
		public static void Press(float x, float y) { Tap(x, y); Input.mouseHeld = true; }
		public static void Move(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
		public static void Release() { Input.mouseHeld = false; Input.mouseUp = true; }
		public static void Touch(TouchPhase phase, Vector2 deltaPosition, float deltaTime) =>
			Input.touch = new Touch { phase = phase, deltaPosition = deltaPosition, deltaTime = deltaTime, position = Input.mousePosition };
		public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;

		public static void Click(string caption) => GuiPass.clickCaption = caption;
		public static void Click(int buttonNumber) => GuiPass.clickNumber = buttonNumber;
		public static void Type(int textFieldNumber, string text) => GuiPass.typed[textFieldNumber] = text;
		public static void Slide(int sliderNumber, float value) => GuiPass.slid[sliderNumber] = value;
		public static void Drag(float dx, float dy) => GuiPass.drag = new Vector2(dx, dy);
	}

	/// <summary>The scene and the script machinery.</summary>
	internal static class World
	{
		internal sealed class Pending { internal MonoBehaviour mb; internal string method; internal double due; internal long seq; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static long frame, seq;
		internal static double time;
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		internal static void Reset()
		{
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); scripts.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear();
			frame = seq = 0; time = 0;
		}

		internal static void Log(string line) { Engine.log.Add(line); Console.Out.WriteLine(line); }

		/// <summary>Calls the named method on every live, enabled, started script that passes the filter.</summary>
		internal static void Each(string method, Func<MonoBehaviour, bool> filter)
		{
			foreach (var s in scripts.ToArray())
				if (s.Live && s.enabled && s.started && filter(s)) Call(s, method);
		}

		/// <summary>Instance methods of that name with 0 or 1 parameters, also private ones of base scripts; most derived first.</summary>
		static MethodInfo[] Methods(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			var list = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
			return methods[(type, name)] = list.ToArray();
		}

		internal static void Call(MonoBehaviour s, string name)
		{
			var m = Methods(s.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m != null) Invoke(s, m, null);
		}

		static void Invoke(MonoBehaviour s, MethodInfo m, object[] args)
		{
			object r;
			try { r = m.Invoke(s, args); }
			catch (TargetInvocationException e) when (e.InnerException != null) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (r is IEnumerator it) s.StartCoroutine(it);
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			foreach (var s in go.components.OfType<MonoBehaviour>().Where(s => !s.destroyed).ToArray())
			{
				var ms = Methods(s.GetType(), name);
				if (ms.Length == 0) continue;
				received = true;
				int want = hasValue ? 1 : 0;
				var m = ms.FirstOrDefault(x => x.GetParameters().Length == want) ?? ms[0];
				var ps = m.GetParameters();
				Invoke(s, m, ps.Length == 0 ? null : new[] { Arg(value, ps[0].ParameterType) });
			}
			if (!received) Log("SendMessage " + name + " has no receiver!");
		}

		static object Arg(object v, Type t)
		{
			if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(v)) return v;
			if (v is IConvertible && (t.IsPrimitive || t == typeof(decimal) || t == typeof(string)))
				return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
			return v;
		}

		/// <summary>End of frame: what Destroy marked leaves the scene and compares equal to null.</summary>
		internal static void Flush()
		{
			var list = doomed.ToArray();
			doomed.Clear();
			foreach (var o in list)
			{
				if (o is GameObject go)
				{
					go.transform.p?.kids.Remove(go.transform);
					foreach (var g in go.Tree())
					{
						g.destroyed = true;
						foreach (var c in g.components) c.dying = c.destroyed = true;
						objects.Remove(g);
					}
				}
				else if (o is Component c && !(c is Transform))
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
				else o.destroyed = true;
			}
			scripts.RemoveAll(s => s.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
			invokes.RemoveAll(i => i.mb.destroyed);
		}
	}
}
