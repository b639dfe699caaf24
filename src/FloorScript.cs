/*
 * Holds the level-game setup for a Unity scene: assets assigned in the inspector (wall and ball
 * materials, prefabs, animation clips) alongside static fields that carry game state, custom level
 * data and settings shared across scripts. On Start it prepares icons and copies the highest level
 * number to TargetScript. It then reads preferences and either starts the game normally or jumps
 * straight into one given level.
 */
using UnityEngine;
using System.Collections.Generic; 

[System.Serializable]
public partial class FloorScript:MonoBehaviour
{
	public static bool IsDemo = false;
	public int maxLevel;
	public Material wallMaterial;
	public Material[] wallMats = new Material[12];
	public Transform wallPrefab;
	public Transform firePrefab;
	public AnimationClip animGoingUp;
	public AnimationClip animGoingDown;
	public AnimationClip animMove;
	public AnimationClip[] animS = new AnimationClip[5];
	public AnimationClip animSpin;
	public AnimationClip animBob;
	public AnimationClip animRot;
	public Material matCombustible;
	public Material matSwitch;
	public int endLevel;
	public Transform redBall;
	public Transform blueBall;
	public Transform greenBall;
	public Transform orangeBall;
	private Transform useBall;
	public Material redMat;
	public Material blueMat;
	public Material greenMat;
	public Material orangeMat;
	public Material whiteMat;
	public Material r4;
	public Material g4;
	public Material b4;
	public Material o4;
	public Material r3;
	public Material g3;
	public Material b3;
	public Material r2;
	public Material g2;
	public Material r1;
	/// <summary>
	/// These static fields are shared by every FloorScript instance and by other scripts, and
	/// unlike the instance fields above they keep their values across scene loads for the rest of
	/// the run.
	/// </summary>
	public static Material user4;
	public static Material useg4;
	public static Material useb4;
	public static Material useo4;
	public static Material user3;
	public static Material useg3;
	public static Material useb3;
	public static Material user2;
	public static Material useg2;
	public static Material user1;
	public static Material useRedMat;
	public static Material useBlueMat;
	public static Material useGreenMat;
	public static Material useOrangeMat;
	public static Material useWhiteMat;
	public static int currentChoice = 0;
	public static bool ShowTheHint = true;
	public static int Tries = 0;
	public static int TriesBeforeHint = 3;
	/// <summary>
	/// HighestLevel must stay declared above GameMaxLevel, because static initializers run in
	/// textual order: GameMaxLevel copies 44 here, but would copy 0 if the two lines were swapped.
	/// </summary>
	public static int HighestLevel = 44;
	public static int GameState = -1;
	public static int GameLevel;
	public static int CustomLevel = 1;
	public static int CustomLevelMax = 1;
	public static int PlayerMaxLevel = 1;
	public static int GameMaxLevel = HighestLevel;
	public static int DemoLevels = 10;
	public static Transform FlameStuff;
	public static int rightCounter = 0;
	public static int leftCounter = 0;
	public static float camHeight = 77;
	public static float startTime;
	public static bool DemoState = false;
	/// <summary>
	/// Both arrays start as five zeros.
	/// </summary>
	public static int[] GameLaunchState = new int[5];
	public static int[] GameBallState = new int[5];
	public static bool WorkingCustoms = false;
	/// <summary>
	/// Each custom-data kind has a pair of static lists, such as CustomLevels and CLs, each
	/// starting empty.
	/// </summary>
	public static List<Level> CustomLevels = new List<Level>();
	public static List<Level> CLs = new List<Level>();
	public static List<Wall> CustomWalls = new List<Wall>();
	public static List<Wall> CWs = new List<Wall>();
	public static List<WallCurved> CustomCurvedWalls = new List<WallCurved>();
	public static List<WallCurved> CCWs = new List<WallCurved>();
	public static List<Hint> CustomHints = new List<Hint>();
	public static List<Hint> CHs = new List<Hint>();
	public static string NameThisLevel = string.Empty;
	public static bool LoadWallQuick = false;
	public static bool floorPlaying = false;
	public static UnityScript.Lang.Array LevelsDone = new UnityScript.Lang.Array();
	private string customLevelsList;
	private string customWallsList;
	private string customCurvedWallsList;
	private string customHintsList;
	private float[] blueHints = new float[6];
	private float[] redHints = new float[6];
	private float[] greenHints = new float[6];
	private float[] orangeHints = new float[6];
	private float setRedTime;
	private float pullRedTime;
	private float detRedTime;
	private float setGreenTime;
	private float pullGreenTime;
	private float detGreenTime;
	private float setBlueTime;
	private float pullBlueTime;
	private float detBlueTime;
	private float setOrangeTime;
	private float pullOrangeTime;
	private float detOrangeTime;
	private int playsounds = 1;
	private int Damping = 1;
	private float TutTime;
	public static bool GettingPads = false;
	private int PadsThisLevel = 0;
	
	/// <summary>
	/// The first branch runs when html5GetLevel is 0. Any other value loads that level directly, in
	/// non-demo mode with the hint shown.
	/// </summary>
	public virtual void Start (){
		this.SetInitIcons();
		// TargetScript.maxLevel becomes 44 unless HighestLevel was changed before this Start ran.
		TargetScript.maxLevel = FloorScript.HighestLevel;
		var html5GetLevel = 0;
		if (html5GetLevel == 0) {
			this.GetPrefs();
			InitGame ();
		} else {
			// GetPrefs runs before the assignments below, so GameLevel, DemoState, ShowTheHint and
			// TriesBeforeHint end up with these values whatever it loaded.
			this.GetPrefs();
			FloorScript.GameLevel = html5GetLevel;
			FloorScript.DemoState = false;
			FloorScript.ShowTheHint = true;
			// With TriesBeforeHint at 0, no failed tries are required before the hint applies.
			FloorScript.TriesBeforeHint = 0;
			this.LoadCurrentLevelFast();
		}
	}
}
