// Stand-in for the game engine's API (not the engine): objects, game objects, components, scripts and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool dying, destroyed;  // Destroy was called / the end of that frame has passed
		public string name { get => GetName(); set => SetName(value); }
		internal virtual string GetName() => objName;
		internal virtual void SetName(string n) => objName = n;
		static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Gone(o);
		public override bool Equals(object o) => o is Object b ? this == b : o == null && Gone(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";
		internal Object CloneRaw() { var c = (Object)MemberwiseClone(); c.dying = c.destroyed = false; return c; }
		internal virtual void AfterClone() { }

		/// <summary>Removed at the end of the current frame; a dying GameObject gets no more calls.</summary>
		public static void Destroy(Object obj)
		{
			if (Gone(obj) || obj.dying) return;
			obj.dying = true;
			if (obj is GameObject go) foreach (var g in go.Tree()) g.dying = true;
			World.doomed.Add(obj);
		}

		/// <summary>Clones the original's GameObject hierarchy into the scene at the given world pose.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject root = original as GameObject ?? (original as Component)?.gameObject;
			if (root == null) { var copy = original.CloneRaw(); copy.name = original.name + "(Clone)"; return copy; }
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var olds = root.Tree();
			foreach (var old in olds)
			{
				var n = new GameObject(old.name, false) { tag = old.tag };
				map[old] = n;
				foreach (var c in old.components.Where(c => !c.destroyed))
				{
					var k = (Component)c.CloneRaw();
					k.go = n;
					n.components.Add(k);
					map[c] = k;
					if (k is Transform t) n.transform = t;
				}
			}
			foreach (var old in olds)
			{
				var t = (Transform)map[old.transform];
				t.p = old == root ? null : (Transform)map[old.transform.p];
				t.kids = old.transform.kids.Select(k => (Transform)map[k]).ToList();
			}
			foreach (var k in map.Values.OfType<Component>()) { Remap(k, map); k.AfterClone(); }
			var clone = (GameObject)map[root];
			clone.name = root.name + "(Clone)";
			clone.transform.lp = position;
			clone.transform.lr = rotation;
			var gos = olds.Select(o => (GameObject)map[o]).ToList();
			foreach (var g in gos) { g.inScene = true; World.objects.Add(g); }
			var scripts = gos.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			World.scripts.AddRange(scripts);
			foreach (var s in scripts) World.Call(s, "Awake");
			return map[original];
		}

		static void Remap(Component k, Dictionary<Object, Object> map)
		{
			for (var t = k.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(k);
					if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(k, n);
					else if (v is Object[] arr && arr.Any(e => e is not null && map.ContainsKey(e)))
					{
						var copy = (Object[])arr.Clone();
						for (int i = 0; i < copy.Length; i++) if (copy[i] is not null && map.TryGetValue(copy[i], out var e)) copy[i] = e;
						f.SetValue(k, copy);
					}
				}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		public string tag = "Untagged";
		public Transform transform { get; internal set; }

		public GameObject(string name) : this(name, true)
		{
			transform = new Transform { go = this };
			components.Add(transform);
		}
		internal GameObject(string name, bool scene)
		{
			this.name = name;
			if (scene) { inScene = true; World.objects.Add(this); }
		}

		internal List<GameObject> Tree()
		{
			var list = new List<GameObject> { this };
			foreach (var k in transform.kids) list.AddRange(k.gameObject.Tree());
			return list;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb)
			{
				World.scripts.Add(mb);
				if (inScene) World.Call(mb, "Awake");
			}
			return c;
		}

		public void SendMessage(string methodName) => World.Send(this, methodName, null, false);
		public void SendMessage(string methodName, object value) => World.Send(this, methodName, value, true);

		internal bool Live => inScene && !dying;
		/// <summary>
		/// Compares the whole name only, while Unity's GameObject.Find also treats a name
		/// containing '/' as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => World.objects.FirstOrDefault(g => g.Live && g.name == name);
		public static GameObject FindWithTag(string tag) => World.objects.FirstOrDefault(g => g.Live && g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => World.objects.Where(g => g.Live && g.tag == tag).ToArray();

		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		internal override string GetName() => go.name;
		internal override void SetName(string n) => go.name = n;
		public string tag { get => go.tag; set => go.tag = value; }
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		public Component GetComponent(string type) => go.GetComponent(type);
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal override void AfterClone() => started = false;
		internal bool Live => !dying && go != null && go.Live;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, it = routine };
			World.routines.Add(c);
			c.Run();
			return c;
		}
		public void Invoke(string methodName, float time) =>
			World.invokes.Add(new World.Pending { mb = this, method = methodName, due = World.time + time, seq = World.seq++ });
		public void CancelInvoke() => World.invokes.RemoveAll(i => i.mb == (object)this);
		public static void print(object message) => World.Log(message is IFormattable f ? f.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : message?.ToString() ?? "Null");
	}

	public class Transform : Component
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform p;
		internal List<Transform> kids = new List<Transform>();

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		internal Matrix4x4 Matrix => p == null ? Matrix4x4.TRS(lp, lr, ls) : p.Matrix * Matrix4x4.TRS(lp, lr, ls);
		public Vector3 position
		{
			get => p == null ? lp : p.Matrix.MultiplyPoint3x4(lp);
			set => lp = p == null ? value : p.Matrix.inverse.MultiplyPoint3x4(value);
		}
		public Quaternion rotation
		{
			get => p == null ? lr : p.rotation * lr;
			set => lr = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}
		/// <summary>
		/// Multiplies this transform's and its ancestors' local scales component by component and
		/// ignores their rotations, whereas Unity derives lossyScale from the world matrix, so the
		/// two differ under rotated parents with non-uniform scale.
		/// </summary>
		public Vector3 lossyScale => p == null ? ls : Vector3.Scale(p.lossyScale, ls);
		/// <summary>Keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get => p;
			set
			{
				if (ReferenceEquals(value, p)) return;
				Vector3 pos = position, sc = lossyScale; Quaternion rot = rotation;
				p?.kids.Remove(this);
				p = value;
				p?.kids.Add(this);
				position = pos; rotation = rot;
				var ps = p == null ? Vector3.one : p.lossyScale;
				ls = new Vector3(Div(sc.x, ps.x), Div(sc.y, ps.y), Div(sc.z, ps.z));
			}
		}
		static float Div(float a, float b) => b == 0 ? a : a / b;
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		/// <summary>
		/// Looks only at direct children with exactly this name, while Unity's Transform.Find also
		/// accepts a '/'-separated path to a deeper descendant.
		/// </summary>
		public Transform Find(string name) => kids.FirstOrDefault(k => !k.destroyed && k.name == name);
		public void Rotate(Vector3 eulerAngles) => lr = lr * Quaternion.Euler(eulerAngles);
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator it;
		internal bool done;
		internal long frame = -1;   // any yield waits at least for a later frame
		internal double until = -1; // yield WaitForSeconds
		internal Coroutine waitFor;
		readonly List<Coroutine> waiters = new List<Coroutine>();

		internal bool Ready => !done && waitFor == null && World.frame > frame && World.time + 1e-6 >= until;
		internal void Run()
		{
			while (!done)
			{
				if (!it.MoveNext())
				{
					done = true;
					foreach (var w in waiters) { w.waitFor = null; if (!w.done && w.owner.Live) w.Run(); }
					return;
				}
				frame = World.frame; until = -1; waitFor = null;
				switch (it.Current)
				{
					case WaitForSeconds s: until = World.time + s.seconds; return;
					case Coroutine c when c.done: continue;
					case Coroutine c: frame = -1; waitFor = c; c.waiters.Add(this); return;
					default: return;
				}
			}
		}
	}
}
