// The host's part (not the engine, not the game): the scene that the engine would load, built in
// code from the game's own scripts. Art is blank: materials and textures are names only.
using UnityEngine;

public static class Scene
{
	static GameObject Make(string name, string tag, Vector3 position, params System.Type[] components)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		go.transform.position = position;
		foreach (System.Type t in components) go.AddComponent(t);
		return go;
	}

	static AnimationClip Clip(string name, float length, WrapMode wrap)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		clip.wrapMode = wrap;
		return clip;
	}

	static Material[] Materials(params string[] names)
	{
		return System.Array.ConvertAll(names, n => new Material(n));
	}

	/// <summary>
	/// Every object the scripts look for. "Mid Plane" comes before "Main Camera", so the menu key
	/// that wakes CameraScript reaches its Update in the same frame; "Floor" comes last, so every
	/// other script has had its Start when FloorScript.Start sets the icons and builds the level.
	/// </summary>
	public static void Build()
	{
		GameObject drag = Make("Drag Plane", null, Vector3.zero, typeof(Collider));
		drag.transform.localScale = new Vector3(200, 0.01f, 200);
		Make("Mid Plane", null, Vector3.zero, typeof(MainLevelScript));

		GameObject cam = Make("Main Camera", "MainCamera", new Vector3(0, FloorScript.camHeight, 0), typeof(Camera));
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		// Wide enough to see the icons and the launch pads at the sides of the play area.
		((Camera)cam.GetComponent(typeof(Camera))).fieldOfView = 80;
		CameraScript cs = (CameraScript)cam.AddComponent(typeof(CameraScript));
		cs.guiSkin = new GUISkin(); cs.guiSkinBig = new GUISkin(); cs.guiSkinOptions = new GUISkin(); cs.guiSkinCustom = new GUISkin();
		cs.guiSkinInfo = new GUISkin(); cs.guiSkinTog = new GUISkin(); cs.guiSkinMult = new GUISkin();
		for (int i = 0; i < cs.guiInfoPics.Length; i++) cs.guiInfoPics[i] = new Texture2D("info" + i);
		cs.icon = new Texture2D("cursor");
		cs.leftIcon = new Texture2D("left");
		cs.rightIcon = new Texture2D("right");
		cs.checkedIcon = new Texture2D("checked");
		cs.uncheckedIcon = new Texture2D("unchecked");
		cs.checkIconSize = 40;
		cs.sideIconSize = 35;

		string[] colours = { "Red", "Green", "Blue", "Orange" };
		for (int i = 0; i < 4; i++)
		{
			Make(colours[i] + " Ball", "ball", new Vector3(-35, 5, -32 + 3 * i), typeof(Rigidbody), typeof(AudioSource), typeof(Collider), typeof(BallScript));
			Make(colours[i] + " Letter", null, new Vector3(-35, 1, -32 + 3 * i), typeof(TextMesh));
		}
		Make("Left Ball", null, new Vector3(-30, 1, -40), typeof(LightningBolt));
		Make("Right Ball", null, new Vector3(30, 1, -40), typeof(LightningBolt));
		Make("Target", "target", new Vector3(0, 5, 35), typeof(Collider), typeof(TargetScript));
		Make("Bounds", null, new Vector3(0, -20, 0), typeof(Collider), typeof(BoundsScript)).collider.isTrigger = true;
		for (int i = 1; i < 7; i++)
		{
			GameObject icon = Make("Icon Plane " + i, null, Vector3.zero, typeof(Renderer), typeof(Collider), typeof(IconScript));
			IconScript script = (IconScript)icon.GetComponent(typeof(IconScript));
			script.IconMats = Materials("icon" + i + "-1", "icon" + i + "-2", "icon" + i + "-3", "icon" + i + "-4", "icon" + i + "-5",
				"icon" + i + "-6", "icon" + i + "-7", "icon" + i + "-8", "icon" + i + "-9");
		}

		// The small helpers, each where it acts.
		GameObject rolling = Make("Rolling Ball", null, new Vector3(0, 1, 0), typeof(Rigidbody), typeof(Collider), typeof(RollABall));
		((RollABall)rolling.GetComponent(typeof(RollABall))).speed = 600;
		((FollowTransform)Make("Follower", null, Vector3.zero, typeof(FollowTransform)).GetComponent(typeof(FollowTransform))).targetTransform = rolling.transform;
		((SmoothFollow2D)Make("Smooth Follower", null, new Vector3(0, 0, -10), typeof(SmoothFollow2D)).GetComponent(typeof(SmoothFollow2D))).target = rolling.transform;
		GameObject mirror = Make("Mirror Camera", null, new Vector3(0, 20, -60), typeof(Camera));
		mirror.transform.rotation = Quaternion.Euler(20, 0, 0);
		((ObliqueNear)mirror.AddComponent(typeof(ObliqueNear))).plane = Make("Mirror Plane", null, new Vector3(0, 0, -40)).transform;

		// The wall prefab: WallScript on the root finds its "Cube" in Awake, so the Cube comes first.
		GameObject wall = new GameObject("Wall");
		GameObject cube = Make("Cube", null, Vector3.zero, typeof(MeshFilter), typeof(Renderer), typeof(Collider), typeof(Animation), typeof(WallMeshScript));
		cube.transform.parent = wall.transform;
		((MeshFilter)cube.GetComponent(typeof(MeshFilter))).mesh = new Mesh();
		Animation anim = (Animation)cube.GetComponent(typeof(Animation));
		foreach (string loop in new string[] { "spin", "rotate", "bob", "move" }) anim.AddClip(Clip(loop, 2, WrapMode.Loop), loop);
		anim.AddClip(Clip("switch", 2, WrapMode.Once), "switch");
		anim.AddClip(Clip("GoingUp", 2, WrapMode.Once), "GoingUp");
		// A wall that has gone down removes itself, by the event at the end of its clip.
		AnimationClip down = Clip("GoingDown", 3, WrapMode.Once);
		AnimationEvent destroy = new AnimationEvent();
		destroy.functionName = "DestroyWall";
		destroy.time = 3;
		down.AddEvent(destroy);
		anim.AddClip(down, "GoingDown");
		wall.AddComponent(typeof(WallScript));
		Engine.Prefab(wall);

		GameObject fire = Make("Fire", null, Vector3.zero, typeof(MeshFilter), typeof(MeshParticleEmitter));
		Engine.Prefab(fire);

		GameObject floor = Make("Floor", "floor", Vector3.zero, typeof(Collider));
		floor.transform.localScale = new Vector3(60, 0.01f, 100);
		FloorScript fs = (FloorScript)floor.AddComponent(typeof(FloorScript));
		fs.wallPrefab = wall.transform;
		fs.firePrefab = fire.transform;
		fs.wallMats = Materials("green", "white", "silver", "yellow", "red", "pink", "purple", "orange", "blue", "black", "gray", "brown");
	}
}
