// Stand-in for the game engine's API (not the engine): camera, colliders, bodies, renderers, assets and animation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Camera : Behaviour
	{
		public static Camera main => World.objects.Where(g => g.Live && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public float fieldOfView { get; set; } = 60;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;
		public float aspect => (float)Screen.width / Screen.height;
		bool customProjection;
		Matrix4x4 projection;

		/// <summary>Camera space is right-handed and looks down -z; the transform looks down its +z.</summary>
		public Matrix4x4 worldToCameraMatrix => Matrix4x4.Scale(new Vector3(1, 1, -1)) * transform.Matrix.inverse;
		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (customProjection) return projection;
				float f = 1 / (float)Math.Tan(fieldOfView * Math.PI / 360), n = nearClipPlane, r = farClipPlane;
				var m = new Matrix4x4();
				m[0, 0] = f / aspect; m[1, 1] = f;
				m[2, 2] = (r + n) / (n - r); m[2, 3] = 2 * r * n / (n - r); m[3, 2] = -1;
				return m;
			}
			set { projection = value; customProjection = true; }
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var v = worldToCameraMatrix.MultiplyPoint3x4(position);
			var c = projectionMatrix * new Vector4(v.x, v.y, v.z, 1);
			return new Vector3((c.x / c.w + 1) / 2 * Screen.width, (c.y / c.w + 1) / 2 * Screen.height, -v.z);
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			var inv = (projectionMatrix * worldToCameraMatrix).inverse;
			float nx = 2 * position.x / Screen.width - 1, ny = 2 * position.y / Screen.height - 1;
			Vector3 eye = transform.position, fwd = transform.forward, dir = Vector3.zero;
			foreach (float z in new[] { -1f, 1f, 0f })
			{
				var h = inv * new Vector4(nx, ny, z, 1);
				if (Math.Abs(h.w) < 1e-12f) continue;
				dir = new Vector3(h.x / h.w, h.y / h.w, h.z / h.w) - eye;
				if (dir.magnitude > 1e-4f) break;
			}
			return new Ray(eye, Vector3.Dot(dir, fwd) < 0 ? -dir : dir);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger { get; set; }
		/// <summary>The world axis-aligned box around the transformed unit cube.</summary>
		public Bounds bounds
		{
			get
			{
				var m = transform.Matrix;
				Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
				for (int i = 0; i < 8; i++)
				{
					var p = m.MultiplyPoint3x4(new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f));
					lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
					hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}
		/// <summary>
		/// A hit is tested against the world axis-aligned box around the transformed unit cube, not
		/// the collider's real shape, so in this stub a rotated or non-box collider is hit wherever
		/// that box is, unlike Unity, which tests the collider's actual geometry.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Bounds b = bounds;
			Vector3 lo = b.min, hi = b.max, o = ray.origin, d = ray.direction;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int a = 0; a < 3; a++)
			{
				float oa = a == 0 ? o.x : a == 1 ? o.y : o.z, da = a == 0 ? d.x : a == 1 ? d.y : d.z;
				float la = a == 0 ? lo.x : a == 1 ? lo.y : lo.z, ha = a == 0 ? hi.x : a == 1 ? hi.y : hi.z;
				if (Math.Abs(da) < 1e-12f) { if (oa < la || oa > ha) return false; continue; }
				float t1 = (la - oa) / da, t2 = (ha - oa) / da;
				tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmin > tmax || tmin < 0 || tmin > maxDistance) return false;
			hitInfo.point = ray.GetPoint(tmin);
			hitInfo.distance = tmin;
			return true;
		}
	}

	public class Collision
	{
		public Collider collider { get; }
		public Vector3 relativeVelocity { get; }
		public Collision(Collider collider, Vector3 relativeVelocity) { this.collider = collider; this.relativeVelocity = relativeVelocity; }
	}

	/// <summary>Mass 1, no gravity: forces change the velocity, which moves the object each frame.</summary>
	public class Rigidbody : Component
	{
		bool kinematic;
		internal Vector3 velocity;
		public bool isKinematic { get => kinematic; set { kinematic = value; if (value) velocity = Vector3.zero; } }
		public void AddForce(Vector3 force) { if (!kinematic) velocity += force * Time.deltaTime; }
		/// <summary>
		/// The body moves straight by its velocity with no collision checks, so this stub never
		/// stops it at other colliders or raises OnCollisionEnter from contact, unlike Unity's
		/// physics.
		/// </summary>
		internal void Step() { if (!kinematic) transform.position += velocity * Time.deltaTime; }
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1;
		public int plays;
		/// <summary>
		/// In this stub no sound plays: the call only counts plays and logs the name and volume,
		/// unlike Unity, which plays the clip.
		/// </summary>
		public void Play()
		{
			plays++;
			World.Log("play " + name + " volume " + volume.ToString("0.##", CultureInfo.InvariantCulture));
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		internal Texture() { }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public int[] triangles { get; set; } = new int[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }
	}

	public class MeshParticleEmitter : ParticleEmitter { }

	public enum WrapMode { Once, Loop }
	public enum AnimationBlendMode { Blend, Additive }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; } = WrapMode.Once;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) => events.Add(evt);
	}

	/// <summary>A message sent to the animated object when its clip's time passes this time.</summary>
	public class AnimationEvent
	{
		public string functionName { get; set; }
		public float time { get; set; }
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		public string name { get; internal set; }
		public float speed { get; set; } = 1;
		public float time { get; set; }
		public float length => clip.length;
		public AnimationBlendMode blendMode { get; set; }
		/// <summary>True while playing.</summary>
		public bool enabled { get; set; }
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	/// <summary>Clips only keep time; they move nothing.</summary>
	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		internal override void AfterClone() => states = states.Select(s => s.Copy()).ToList();
		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { clip = clip, name = newName });
		}
		public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
		/// <summary>Starts the clip and stops (and rewinds) every other playing one.</summary>
		public void Play(string animation)
		{
			var st = this[animation];
			if (st == null) return;
			foreach (var s in states) if (s != st && s.enabled) { s.enabled = false; s.time = 0; }
			st.enabled = true;
		}
		public void Blend(string animation) { var st = this[animation]; if (st != null) st.enabled = true; }
		public bool IsPlaying(string name) => this[name]?.enabled == true;
		internal void Step(float dt)
		{
			foreach (var s in states.Where(s => s.enabled))
			{
				float before = s.time;
				s.time += dt * s.speed;
				foreach (var e in s.clip.events)
					if (e.time > Mathf.Min(before, s.time) && e.time <= Mathf.Max(before, s.time)) gameObject.SendMessage(e.functionName);
				if (s.clip.wrapMode == WrapMode.Once && (s.time > s.length || s.time < 0)) { s.enabled = false; s.time = 0; }
			}
		}
	}
}
