using UnityEngine;

/// <summary>
/// Sits on "Mid Plane": the game-wide flags, the recorded hints of the four balls, and the taps
/// that open the screens during play.
/// </summary>
[System.Serializable]
public class MainLevelScript : MonoBehaviour
{
	public static bool optioning;
	public static bool customing;
	public static bool leveling;
	public static bool addwalling;
	public static bool testask;
	public static bool sounding = true;
	public static int damperTimeMax = 1;
	// Indexed by icon number, 1 to 6.
	public static int[] iconStates = new int[7];
	public static Hint RedHint = new Hint(0, 1, 0, 0, 0, 0, 0, 0);
	public static Hint GreenHint = new Hint(0, 2, 0, 0, 0, 0, 0, 0);
	public static Hint BlueHint = new Hint(0, 3, 0, 0, 0, 0, 0, 0);
	public static Hint OrangeHint = new Hint(0, 4, 0, 0, 0, 0, 0, 0);
	// A launch's speed is this times the length of the pull.
	private const float launchFactor = 250;
	private const float smoothTime = 0.3f;
	// The ball being pulled (0: none), where the pull began, when, and the smoothing's speed.
	private int pullBall;
	private Vector3 begin;
	private float pullTime;
	private Vector3 velocity;

	public virtual void StopMain()
	{
		CancelInvoke();
	}

	private static Transform Ball(int ballNo)
	{
		return GameObject.Find(new string[] { "Red", "Green", "Blue", "Orange" }[ballNo - 1] + " Ball").transform;
	}

	public static Hint BallHint(int ballNo)
	{
		return new Hint[] { RedHint, GreenHint, BlueHint, OrangeHint }[ballNo - 1];
	}

	/// <summary>
	/// Where the pointer's ray meets the floor.
	/// </summary>
	private static Vector3 FloorPoint(Ray ray)
	{
		return ray.GetPoint(-ray.origin.y / ray.direction.y);
	}

	/// <summary>
	/// Ball n, put at the launch point, flies away from begin like a slingshot, as fast as the
	/// pull is long; its hint records the launch, in seconds since the level was loaded.
	/// </summary>
	public static void Launch(int ballNo, Vector3 begin, Vector3 launch)
	{
		Transform ball = Ball(ballNo);
		ball.position = new Vector3(launch.x, ball.position.y, launch.z);
		Vector3 pull = begin - ball.position;
		pull.y = 0;
		ball.rigidbody.isKinematic = false;
		ball.rigidbody.AddForce(pull * launchFactor);
		ball.SendMessage("SetD");
		Hint hint = BallHint(ballNo);
		hint.launchTime = Time.time - FloorScript.startTime;
		hint.beginX = begin.x;
		hint.beginZ = begin.z;
		hint.launchX = launch.x;
		hint.launchZ = launch.z;
	}

	/// <summary>
	/// Every wall within 10 units of ball n gets the blast; the ball goes home and is over.
	/// </summary>
	public static void Detonate(int ballNo)
	{
		Transform ball = Ball(ballNo);
		foreach (GameObject wall in FloorScript.Walls())
		{
			Transform cube = wall.transform.Find("Cube");
			if (Vector3.Distance(cube.position, ball.position) < 10)
				cube.SendMessage("ReceiveBlast");
		}
		BallHint(ballNo).detTime = Time.time - FloorScript.startTime;
		ball.SendMessage("GoHome");
		ball.SendMessage("SetOver");
	}

	/// <summary>
	/// A press on a pad: the armed ball's starts a pull, a "D" pad detonates its ball.
	/// </summary>
	private void PressPads(Vector3 point)
	{
		for (int n = 1; n < 5; n++)
		{
			// The pad is where BallScript.GoHome rests ball n.
			if (Vector3.Distance(point, new Vector3(-35, 0, -35 + 3 * n)) >= 1.5f)
				continue;
			if (n == FloorScript.GameBallState[0] && FloorScript.GameLaunchState[n] == 1)
			{
				pullBall = n;
				begin = point;
				pullTime = Time.time;
				velocity = Vector3.zero;
			}
			else if (FloorScript.GameLaunchState[n] == 2)
				Detonate(n);
		}
	}

	/// <summary>
	/// The pulled ball follows the pointer, smoothed for the first damperTimeMax seconds (always
	/// with 0, never with 4), and is launched on release.
	/// </summary>
	private void Pull()
	{
		Transform ball = Ball(pullBall);
		if (Input.GetMouseButton(0))
		{
			Vector3 point = FloorPoint(Camera.main.ScreenPointToRay(Input.mousePosition));
			if (damperTimeMax == 0 || (damperTimeMax < 4 && Time.time - pullTime < damperTimeMax))
			{
				point.x = Mathf.SmoothDamp(ball.position.x, point.x, ref velocity.x, smoothTime);
				point.z = Mathf.SmoothDamp(ball.position.z, point.z, ref velocity.z, smoothTime);
			}
			ball.position = new Vector3(point.x, ball.position.y, point.z);
		}
		if (Input.GetMouseButtonUp(0))
		{
			Launch(pullBall, begin, ball.position);
			pullBall = 0;
		}
	}

	/// <summary>
	/// The menu key wakes CameraScript, whose Update then opens the options; a tap on an icon acts
	/// by that icon's state. While a level is played and no screen is open, presses launch and
	/// detonate the balls and switch the switch walls.
	/// </summary>
	public virtual void Update()
	{
		CameraScript cameraScript = GameObject.Find("Main Camera").GetComponent(typeof(CameraScript)) as CameraScript;
		if (!cameraScript.enabled && Input.GetKeyDown("menu"))
			cameraScript.enabled = true;
		bool playing = FloorScript.GameState == 1 && !optioning && !leveling && !testask
			&& (!CameraScript.customBox || CameraScript.testing || CameraScript.customplaying);
		if (playing && !CameraScript.customBox && (Input.GetKeyDown("left") || Input.GetKeyDown("right")))
		{
			GameObject floor = GameObject.Find("Floor");
			if (Input.GetKeyDown("left"))
				floor.SendMessage("ChangeLevel", Mathf.Max(FloorScript.GameLevel - 1, 0));
			else
				floor.SendMessage("ChangeLevel", Mathf.Min(FloorScript.GameLevel + 1, FloorScript.PlayerMaxLevel));
			floor.SendMessage("LoadCurrentLevelFast");
		}
		if (pullBall > 0)
			Pull();
		if (!Input.GetMouseButtonDown(0))
			return;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if (playing)
		{
			if (!FloorScript.DemoState)
				PressPads(FloorPoint(ray));
			foreach (GameObject wall in GameObject.FindGameObjectsWithTag("switcher"))
				if (wall.transform.Find("Cube").collider.Raycast(ray, out hit, 100.0f))
					wall.SendMessage("BallCollide");
		}
		for (int i = 1; i < 7; i++)
		{
			if (!GameObject.Find("Icon Plane " + i).collider.Raycast(ray, out hit, 100.0f))
				continue;
			if (i == 1 && iconStates[i] == 1)
			{
				// The hint bulb: the level again, played by its hint; in normal play the next
				// level opens.
				GameObject.Find("Floor").SendMessage(CameraScript.customplaying ? "LoadCustomLevelForPlaying" : "LoadCurrentLevelFast");
				FloorScript.DemoState = true;
				if (!CameraScript.customplaying)
					TargetScript.OpenNextLevel();
				continue;
			}
			if (i == 5 && iconStates[i] == 5)
			{
				customing = false;
				optioning = true;
				CameraScript.optionBox = true;
				Time.timeScale = 0;
			}
			else if (i == 2 && iconStates[i] == 2)
			{
				CameraScript.infoBox = true;
				optioning = true;
				Time.timeScale = 0;
			}
			else if (i == 2 && iconStates[i] == 8)
			{
				CameraScript.testing = false;
				CameraScript.customplaying = false;
				CameraScript.customBox = true;
				CameraScript.customState = 0;
				cameraScript.SetLevelData0();
			}
			else
				continue;
			cameraScript.enabled = true;
		}
	}
}
