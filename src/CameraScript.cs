/*
 * Runs the custom-level wall editor. The wall being edited lives in the static curr… fields, which
 * are copied to and from the FloorScript.CustomWalls and CustomCurvedWalls lists by matching usn,
 * and both lists are saved as strings in PlayerPrefs. A click on a wall arrives through
 * WallSelected, which keeps the nearest report. One frame later Update rebuilds UsnList for the
 * current level and calls SetEditWall, which finds the tagged object, loads its values, blinks it
 * and calls EW2 to place the drag plane and the 50×50 cursor window over it. ErectWall builds a
 * new wall under a fresh usn, UnloadLoad rebuilds the current one from the curr… values, and
 * DoMyWindow moves it by raycasting the window centre onto the drag plane. Update also turns
 * escape and menu keys into steps back through customState.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public partial class CameraScript : MonoBehaviour {
	// GUIStyles and skins
	public Camera staticCam;
	public GUISkin guiSkin;
	public GUISkin guiSkinBig;
	public GUISkin guiSkinOptions;
	public GUISkin guiSkinCustom;
	public GUISkin guiSkinInfo;
	public GUISkin guiSkinTog;			// toggles
	public GUISkin guiSkinMult;			// for MultiAndAll control
	public Texture2D[] guiInfoPics = new Texture2D[12];
	public float nativeVertRes = 800.0f; // will be converted to a ratio to fix current screen resolution
	public bool customChanged;

	public static string gTxt = "";
	private bool deletingWalls;
	/// <summary>
	/// Usns of the straight and curved walls on currCustomLevel, sorted ascending by SetUsnList;
	/// ForwardUsn and BackUsn move activeUsn through it with wrap-around.
	/// </summary>
	private List<int> UsnList = new List<int>();
	private Vector3 bPoint;
	private Vector3 iPoint;
	public Vector3 bOff;					// position for the edit buttons
	private Transform cam;
	/// <summary>
	/// Divisor from screen pixels to GUI units, multiplied back in DoMyWindow; at 1 the two
	/// coincide.
	/// </summary>
	private float tScale = 1;				// for scaled GUI
	public static bool tilted;
	private float cDistance;
	//GUI
	private string eml;					// for the messages at the bottom
	private string LevelLabel = "";
	private char chr;
	private bool cursorLive;
	private Vector2 centerCursor;
	public static bool editingwall;
	private bool finetuning;
	private float maxValue;
	private int wallButton;
	// for duplicating in testing
	private float copyX = 5;
	private float copyY = 0;
	private float copyZ = 0;
	// for info overrides
	public static int levelToImport;
	public static bool tapCube;
	// wall matrix
	private float fx,fy,fz;
	private int ix,iy,iz;
	public static bool infoBox;
	public static bool optionBox;
	private bool resetlevels;
	public static bool testing;
	public static bool testask;
	public static bool infotesting;
	public static bool infocustom;
	public static bool customplaying;
	public static bool customleveling;
	public static int clUsn;
	private int multiClick;
	/// <summary>
	/// Usn of the nearest wall reported by WallSelected; 0 means no selection is waiting for
	/// Update.
	/// </summary>
	private int clickUsn;
	/// <summary>
	/// Makes Update wait one frame after clickUsn is first set, so later WallSelected reports in
	/// that frame can still replace it with a nearer wall.
	/// </summary>
	private bool wsSwitch;
	/// <summary>
	/// Smallest distance seen for the pending selection; Update resets it to 1000 after handling
	/// one, so the next report under 1000 registers.
	/// </summary>
	private float wsDist;
	public static string updateCustomName = "";
	public static int currCustomShowPads = -1;
	public static GameObject currGO;
	public static GameObject currGO2;
	private bool customLevelsChanged;
	public static bool customBox;
	/// <summary>
	/// Editor screen state read by Update's escape handling: 0 leaves the editor, 1 returns to 0, 2
	/// returns to 1, 19–22 and 50 return to 2, 51 returns to 50, 23–27 return to 2 and 28–40 return
	/// to 27.
	/// </summary>
	public static int customState;
	public static int currCustomLevel;
	public static string currCustomName = "";
	public static int currCustomStatus;
	public static int currCustomLevelMax;
	public static int currCustomPads;
	private string[] toolbarPads = new string[]{"1","2","3","4"};
	private string[] toolbarType = new string[]{"R","C","S1","S2","S3","S4","S5"};
	private int WallsThisLevel;
	private int CurvedWallsThisLevel;
	private string txtX,txtY,txtZ,txtXX,txtYY,txtZZ,txtR1,txtR2,txtSA,txtEA,txtHT,txtBTM,txtO;
	private int int1,int2,int3;
	private float float1;
	private bool redoWall;
	private int bobPausePercent;
	private float bobbing;
	private int activeUsn;
	public static int currUsn;
	public static bool currIsCurved;
	public static float currWPosX;
	public static float currWPosY;
	public static float currWPosZ;
	private string currWPosString = "";
	private string currWScString = "";
	/// <summary>
	/// These starting sizes match the defaults that ResetCustomVars restores.
	/// </summary>
	public static float currWScX = 10;
	public static float currWScY = 10;
	public static float currWScZ = 1;
	public static int currWRtX;
	public static int currWRtY;
	public static int currWRtZ;
	private string currWRtString = "";
	public static int currWType;
	public static float currWSpeed;
	public static float currWSpin;
	public static float currWRot;
	public static float currWBob;
	public static float currppox;
	public static float currppoy;
	public static float currppoz;
	public static int currpprx;
	public static int currppry;
	public static int currpprz;
	public static float currppdi;
	public static float currpptt;
	public static float currpptb;
	public static float currppdb;
	public static float currppde;
	public static bool currWCustom;
	public static float currR1;
	public static float currR2;
	public static float currSA;
	public static float currEA;
	public static float currHT;
	public static float currBTM;
	private float currWDTH = 1;
	public static Rect windowRect;
	public Texture2D icon;
	public int sideIconSize;
	public Texture2D rightIcon;
	public Texture2D leftIcon;
	public int checkIconSize;
	public Texture2D checkedIcon;
	public Texture2D uncheckedIcon;
	// howtoplay scrollview stuff
	private float timeTouchPhaseEnded;
	private float scrollVelocity;
	private float inertiaDuration = .5f;
	public static Vector2 scrollViewVector = Vector2.zero;
	public static float speedSliderValue;
	public static bool guiPlaySounds = true;
	public static int guiDamping = 1;
	public static string choiceText = "";
	private Collider dColl;
	private Transform dTrans;
	private int tempInt;

	public virtual void Awake () {
		// Cached transform of the object this script sits on.
		cam = transform;    // camera object
	}
	public virtual void Start () {
		// The drag plane's collider is the raycast target in DoMyWindow, and EW2 moves its
		// transform to the height of the wall being edited.
		dColl = GameObject.Find("Drag Plane").GetComponent(typeof(Collider)) as Collider;
		dTrans = GameObject.Find("Drag Plane").transform;
		// The component starts disabled, so Update runs only after other code enables it.
		enabled = false;
	}

	/********************** - Functions - *******************************/
	public virtual int TogWall (int n, int i) {    // n is the usn of the target; i is the comparitor -- sets or clears the bits
		int j;
		if (n == i || n == i+10 || n == i+20  || n == i+30) {
			j = n + 10;
			if (j > 39) {
				j = i;
			}
		} else   {
			j = i;
		}
		return j;
	}
	public virtual void TestCustomLevel () {
		// testing is set before the icons are switched and before the Floor loads the level.
		testing = true;
		SetIconsForTesting();
		GameObject.Find("Floor").SendMessage("LoadCustomLevelForTesting");
	}
	public virtual void SaveHintsToFile () {
		if (FloorScript.CustomHints.Count > -1) {
			// FloorScript.SetHintsList serialises the hints into one string stored under this key.
			PlayerPrefs.SetString("customHintsList",FloorScript.SetHintsList());
		}else   {
			PlayerPrefs.SetString("customHintsList","0");
		}
	}
	/// <summary>
	/// Straight and curved walls go under separate keys; callers run this after each change to
	/// either list so PlayerPrefs stays in step.
	/// </summary>
	public virtual void SaveWallsToFile () {
		if (FloorScript.CustomWalls.Count > -1) {
			PlayerPrefs.SetString("customWallsList",FloorScript.SetWallsList());
		}else   {
			PlayerPrefs.SetString("customWallsList","0");
		}
		if (FloorScript.CustomCurvedWalls.Count > -1) {
			PlayerPrefs.SetString("customCurvedWallsList", FloorScript.SetCurvedWallsList());
		}else   {
			PlayerPrefs.SetString("customCurvedWallsList","0");
		}
	}
	/// <summary>
	/// Removes only the first entry whose usn equals currUsn, from the list chosen by currIsCurved;
	/// a currUsn of 0 or less removes nothing. UnloadLoad, by contrast, removes every match.
	/// </summary>
	public virtual void RemoveWallFromList () {
		int i;
		if (currUsn > 0) {
			if (!currIsCurved) {
				for (i=0; i<FloorScript.CustomWalls.Count; i++) {
					if (FloorScript.CustomWalls[i].usn == currUsn) {
						FloorScript.CustomWalls.Remove(FloorScript.CustomWalls[i]);
						break;
					}
				}
			}else   {
				for (i=0; i<FloorScript.CustomCurvedWalls.Count; i++) {
					if (FloorScript.CustomCurvedWalls[i].usn == currUsn) {
						FloorScript.CustomCurvedWalls.Remove(FloorScript.CustomCurvedWalls[i]);
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// The list entry is removed and the lists saved before the object is sent TargetBlast, so
	/// currGO must be set when this is called. The editor then returns to the level screen, state
	/// 1.
	/// </summary>
	public virtual void DeleteWall () {
		editingwall = false;
		cursorLive = false;
		RemoveWallFromList();
		SaveWallsToFile();
		// DeleteGO
		currGO.SendMessage("TargetBlast");
		currGO = null;
		SetLevelData1();
		multiClick = 0;
		customState = 1;
	}
	public virtual void DeleteAllWalls () {
		cursorLive = false;
		editingwall = false;
		GameObject.Find("Floor").SendMessage("TargetDestroyWalls");
		// Only walls on the current level are dropped; walls stored for other levels stay in both
		// lists.
		FloorScript.CustomWalls.RemoveAll(delegate(Wall s){ return s.level == currCustomLevel; });
		FloorScript.CustomCurvedWalls.RemoveAll(delegate(WallCurved s){ return s.level == currCustomLevel; });
		currCustomName = "";
		SaveWallsToFile();
		SetLevelData1();
		multiClick = 0;
		customState = 1;
	}
	/// <summary>
	/// Writes the curr… values into the list entry whose usn equals currUsn; level and usn are left
	/// unchanged.
	/// </summary>
	public virtual void SaveWallToList () {
		int i;
		if (currUsn > 0) {
			if (!currIsCurved) {
				for (i=0; i<FloorScript.CustomWalls.Count; i++) {
					// The entry is copied out, changed and stored back at index i, so the change
					// reaches the list whether Wall is a struct or a class.
					Wall cwall = FloorScript.CustomWalls[i];
					if (cwall.usn == currUsn) {
						cwall.xc = currWPosX;
						cwall.yc = currWPosY;
						cwall.zc = currWPosZ;
						cwall.ln = currWScX;
						cwall.ht = currWScY;
						cwall.th = currWScZ;
						// Rotation is stored as tlt from X, an from Y and skw from Z; LoadCurrs
						// reads it back the same way.
						cwall.tlt = currWRtX;
						cwall.an = currWRtY;
						cwall.skw = currWRtZ;
						cwall.typ = currWType;
						cwall.spd = currWSpeed;
						cwall.spn = currWSpin;
						cwall.rot = currWRot;
						cwall.bob = currWBob;
						cwall.ppox = currppox;
						cwall.ppoy = currppoy;
						cwall.ppoz = currppoz;
						cwall.pprx = currpprx;
						cwall.ppry = currppry;
						cwall.pprz = currpprz;
						cwall.ppdi = currppdi;
						cwall.pptt = currpptt;
						cwall.pptb = currpptb;
						cwall.ppdb = currppdb;
						cwall.ppde = currppde;
						FloorScript.CustomWalls[i] = cwall;
						break;
					}
				}
			}else   {
				for (i=0; i<FloorScript.CustomCurvedWalls.Count; i++) {
					// Curved walls keep radii, angles, height and bottom instead of the three
					// scale values.
					WallCurved cwall = FloorScript.CustomCurvedWalls[i];
					if (cwall.usn == currUsn) {
						cwall.xc = currWPosX;
						cwall.yc = currWPosY;
						cwall.zc = currWPosZ;
						cwall.r1 = currR1;
						cwall.r2 = currR2;
						// The start and end angles are stored as ints, so 45.7 is kept as 45.
						cwall.sa = (int)currSA;
						cwall.ea = (int)currEA;
						cwall.ht = currHT;
						cwall.btm = currBTM;
						cwall.tlt = currWRtX;
						cwall.an = currWRtY;
						cwall.skw = currWRtZ;
						cwall.typ = currWType;
						cwall.spd = currWSpeed;
						cwall.spn = currWSpin;
						cwall.rot = currWRot;
						cwall.bob = currWBob;
						cwall.ppox = currppox;
						cwall.ppoy = currppoy;
						cwall.ppoz = currppoz;
						cwall.pprx = currpprx;
						cwall.ppry = currppry;
						cwall.pprz = currpprz;
						cwall.ppdi = currppdi;
						cwall.pptt = currpptt;
						cwall.pptb = currpptb;
						cwall.ppdb = currppdb;
						cwall.ppde = currppde;
						FloorScript.CustomCurvedWalls[i] = cwall;
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// The reverse of SaveWallToList, keyed by activeUsn. currIsCurved must already be set, because
	/// it picks which list is searched. currUsn changes only when a match is found; otherwise every
	/// curr… value is left as it was.
	/// </summary>
	public virtual void LoadCurrs () {
		int i;
		if (activeUsn > 0) {
			if (!currIsCurved) {
				for (i=0; i<FloorScript.CustomWalls.Count; i++) {
					Wall cwall = FloorScript.CustomWalls[i];
					if (cwall.usn == activeUsn) {
						currUsn = activeUsn;
						currWPosX = cwall.xc;
						currWPosY = cwall.yc;
						currWPosZ = cwall.zc;
						currWScX = cwall.ln;
						currWScY = cwall.ht;
						currWScZ = cwall.th;
						currWRtX = cwall.tlt;
						currWRtY = cwall.an;
						currWRtZ = cwall.skw;
						currWType = cwall.typ;
						currWSpeed = cwall.spd;
						currWSpin = cwall.spn;
						currWRot = cwall.rot;
						currWBob = cwall.bob;
						currppox = cwall.ppox;
						currppoy = cwall.ppoy;
						currppoz = cwall.ppoz;
						currpprx = cwall.pprx;
						currppry = cwall.ppry;
						currpprz = cwall.pprz;
						currppdi = cwall.ppdi;
						currpptt = cwall.pptt;
						currpptb = cwall.pptb;
						currppdb = cwall.ppdb;
						currppde = cwall.ppde;
						break;
					}
				}
			}else   {
				for (i=0; i<FloorScript.CustomCurvedWalls.Count; i++) {
					WallCurved cwall = FloorScript.CustomCurvedWalls[i];
					if (cwall.usn == activeUsn) {
						currUsn = activeUsn;
						currWPosX = cwall.xc;
						currWPosY = cwall.yc;
						currWPosZ = cwall.zc;
						currR1 = cwall.r1;
						currR2 = cwall.r2;
						currSA = cwall.sa;
						currEA = cwall.ea;
						currHT = cwall.ht;
						currBTM = cwall.btm;
						currWRtX = cwall.tlt;
						currWRtY = cwall.an;
						currWRtZ = cwall.skw;
						currWType = cwall.typ;
						currWSpeed = cwall.spd;
						currWSpin = cwall.spn;
						currWRot = cwall.rot;
						currWBob = cwall.bob;
						currppox = cwall.ppox;
						currppoy = cwall.ppoy;
						currppoz = cwall.ppoz;
						currpprx = cwall.pprx;
						currppry = cwall.ppry;
						currpprz = cwall.pprz;
						currppdi = cwall.ppdi;
						currpptt = cwall.pptt;
						currpptb = cwall.pptb;
						currppdb = cwall.ppdb;
						currppde = cwall.ppde;
						break;
					}
				}
			}
		}
	}
	public virtual void BlinkGO () {
		// No blink while deletingWalls is set.
		if (currGO != null && !deletingWalls) {
			currGO.SendMessage("Blink");
		}
	}
	/// <summary>
	/// Moves activeUsn to the next usn in UsnList and wraps at the end: with [2,5,9] and activeUsn
	/// 9 it becomes 2. If activeUsn is not in the list, nothing changes.
	/// </summary>
	public virtual void ForwardUsn () {
		if (UsnList.Count > 0) {
			int i;
			int j = -1;
			int k = -1;
			for (i=0; i<UsnList.Count; i++) {
				if (UsnList[i] == activeUsn) {
					j = i;
				}
			}
			if (j > -1) {
				k = j + 1;
				if (k >= UsnList.Count) {
					k = 0;
				}
				activeUsn = UsnList[k];
			}
		}
	}
	public virtual bool IsInUsnList (int u) {
		bool found = false;
		if (UsnList.Count > 0) {
			int i;
			for (i=0; i<UsnList.Count; i++) {
				if (UsnList[i] == u) {
					found = true;
				}
			}
		}
		return found;
	}
	/// <summary>
	/// Moves activeUsn to the previous usn and wraps to the end: with [2,5,9] and activeUsn 2 it
	/// becomes 9.
	/// </summary>
	public virtual void BackUsn () {
		if (UsnList.Count > 0) {
			int i;
			int j = -1;
			int k = -1;
			for (i=0; i<UsnList.Count; i++) {
				if (UsnList[i] == activeUsn) {
					j = i;
				}
			}
			if (j > -1) {
				k = j - 1;
				if (k < 0) {
					k = UsnList.Count - 1;
				}
				activeUsn = UsnList[k];
			}
		}
	}
	/// <summary>
	/// Searches objects tagged regular, then combustible, then switcher, and the first one whose
	/// WallScript usn equals activeUsn wins. Every object with these tags must carry a WallScript,
	/// or the cast yields null and reading usn throws. If nothing matches, the state stays as it
	/// is.
	/// </summary>
	public virtual void SetEditWall () {
		multiClick = 0;
		// find walls with matching usn
		if (activeUsn > 0) {    // search walls
			int i;
			GameObject[] go = GameObject.FindGameObjectsWithTag("regular");
			for (i=0; i<go.Length; i++) {
				if (((WallScript)go[i].GetComponent(typeof(WallScript))).usn == activeUsn) {
					currGO = go[i];
					// An object counts as curved by its name alone, and LoadCurrs relies on that
					// to pick the right list.
					currIsCurved = go[i].name == "Curved Wall";
					LoadCurrs();
					BlinkGO();
					// EW2 runs before editingwall and the state change, so the drag plane and
					// cursor window are already over the wall when editing starts.
					EW2();
					editingwall = true;
					customState = 2;
					return;
				}
			}
			GameObject[] gob = GameObject.FindGameObjectsWithTag("combustible");   // search combustables
			for (i=0; i<gob.Length; i++) {
				if (((WallScript)gob[i].GetComponent(typeof(WallScript))).usn == activeUsn) {
					currGO = gob[i];
					currIsCurved = gob[i].name == "Curved Wall";
					LoadCurrs();
					BlinkGO();
					EW2();
					editingwall = true;
					customState = 2;
					return;
				}
			}
			GameObject[] goc = GameObject.FindGameObjectsWithTag("switcher");    // search switchers
			for (i=0; i<goc.Length; i++) {
				if (((WallScript)goc[i].GetComponent(typeof(WallScript))).usn == activeUsn) {
					currGO = goc[i];
					currIsCurved = goc[i].name == "Curved Wall";
					LoadCurrs();
					BlinkGO();
					EW2();
					editingwall = true;
					customState = 2;
					break;
				}
			}
		}
	}
	/// <summary>
	/// Rebuilds UsnList from both lists for currCustomLevel only. activeUsn becomes the highest
	/// usn, or 0 when the level has no walls.
	/// </summary>
	public virtual void SetUsnList () {
		int i;
		activeUsn = 0;
		UsnList.Clear();
		if (FloorScript.CustomWalls.Count > 0) {
			for (i=0; i<FloorScript.CustomWalls.Count; i++) {
				if (FloorScript.CustomWalls[i].level == currCustomLevel) {
					UsnList.Add(FloorScript.CustomWalls[i].usn);
				}
			}
		}
		if (FloorScript.CustomCurvedWalls.Count > 0) {
			for (i=0; i<FloorScript.CustomCurvedWalls.Count; i++) {
				if (FloorScript.CustomCurvedWalls[i].level == currCustomLevel) {
					UsnList.Add(FloorScript.CustomCurvedWalls[i].usn);
				}
			}
		}
		UsnList.Sort();
		if (UsnList.Count > 0) {
			activeUsn = UsnList[UsnList.Count - 1];
		}
		print(activeUsn);
		print(UsnList);
	}
	/// <summary>
	/// cws carries the usn in x and the distance in y. With wsDist 1000, reports (4, 12.5) and then
	/// (7, 8.0) leave clickUsn at 7.
	/// </summary>
	public virtual void WallSelected (Vector2 cws) {
		int usn = (int)cws.x;
		float dist = cws.y;
		if (dist < wsDist){
			wsDist = dist;
			clickUsn = usn;
		}
	}
	public virtual void Update () {
	 	if (clickUsn > 0) {    // there was a camera switch, change curr target wall
			if (wsSwitch) {
				SetUsnList();
				// A clicked usn is used only if it belongs to the current level; otherwise
				// SetEditWall selects the highest usn that SetUsnList chose.
				if (IsInUsnList(clickUsn)) {
					activeUsn = clickUsn;
				}
				SetEditWall();
				wsSwitch = false;
				clickUsn = 0;
				wsDist = 1000;
			}
			else wsSwitch = true;
		}
		if (optionBox) {
			// Closing the options box also restores Time.timeScale, which was set to 0 when it
			// opened.
			if (Input.GetKeyDown("escape") || Input.GetKeyDown("menu")) {
				MainLevelScript.optioning = false;
				optionBox = false;
				Time.timeScale = 1;
			}
		}else   {
			if (infoBox || infotesting || infocustom) {
				if (Input.touchCount > 0) {
					if (Input.GetTouch(0).phase == TouchPhase.Moved) {
						// The finger's movement is doubled and turned into GUI units through
						// tScale.
						scrollViewVector.y += Input.GetTouch(0).deltaPosition.y*2/tScale;
					}
					if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						// A release with less than 10 pixels of movement in its last frame stops the
						// scroll, so a slow lift neither starts a fling nor restarts an earlier one.
						if (Mathf.Abs(Input.GetTouch(0).deltaPosition.y) >= 10) {
							// deltaPosition over deltaTime gives the release speed in pixels per
							// second.
							scrollVelocity = Input.GetTouch(0).deltaPosition.y/Input.GetTouch(0).deltaTime;
						}
						else scrollVelocity = 0;
						timeTouchPhaseEnded = Time.time;
					}					
				}else   {	// start inertial scrolling
					if (scrollVelocity != 0) {
						// t runs from 0 to 1 over inertiaDuration, easing the velocity down to
						// zero, where the fling stops.
						float t = (Time.time - timeTouchPhaseEnded)/inertiaDuration;
						float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
						// For example, with scrollVelocity 800 and 0.25 s since release, t is 0.5
						// and frameVelocity 400, which adds about 6.7 per frame at 60 fps.
						scrollViewVector.y += frameVelocity * Time.deltaTime;
						if (t >= 1) {
							scrollVelocity = 0;
						}
					}
				}
				if (Input.GetKeyDown("escape") || Input.GetKeyDown("menu")) {
					MainLevelScript.optioning = false;
					infoBox = false;
					infotesting = false;
					infocustom = false;
					Time.timeScale = 1;
				}
			}else  if (!optionBox && !infoBox && Input.GetKeyDown("menu")) {
				// The menu key opens options only while IconScript.status is 5, and it pauses the
				// game.
				if (IconScript.status == 5) {
					MainLevelScript.customing = false;
					MainLevelScript.optioning = true;
					optionBox = true;
					Time.timeScale = 0;
				}
			}
		}
		if (customBox) {
			if (customState == 0) {
				// Escape in state 0 leaves the editor: it clears the editing flags and the Floor's
				// game state, sends the icon messages and reloads the current level.
				if (Input.GetKeyDown("escape")) {
					customBox = false;
					MainLevelScript.leveling = false;
					MainLevelScript.optioning = false;
					MainLevelScript.customing = false;
					GameObject.Find("Floor").SendMessage("SetIcons",10);
					FloorScript.DemoState = false;
					FloorScript.GameState = 0;
					FloorScript.Tries = 0;
					GameObject.Find("Floor").SendMessage("SetIcons",22);
					GameObject.Find("Floor").SendMessage("SetIcons",44);
					GameObject.Find("Floor").SendMessage("SetIcons",55);
					GameObject.Find("Floor").SendMessage("LoadCurrentLevelFast");
				}
			}else if (customState == 1) {
				if (Input.GetKeyDown("escape")) {
					editingwall = false;
					currGO = null;
					currCustomName = currCustomName.Trim();
					// currCustomLevel is 1-based, so its entry sits at index currCustomLevel - 1;
					// the trimmed name is stored before the list may be saved.
					FloorScript.CustomLevels[currCustomLevel - 1].levelName = currCustomName;
	// only write custom levels if their name was edited or deleted
					if (customLevelsChanged) {
						PlayerPrefs.SetString("customLevelsList",FloorScript.SetLevelList());
					}
					SetLevelData0();
					customState = 0;
				}
			}else   {
				if (customState == 2) {
					if (Input.GetKeyDown("escape")) {
						// Without an active wall this simply returns to state 1. While editing,
						// the curr… values are written to the list and saved before currGO is
						// cleared, so no edit is lost.
						if (!editingwall) {
							SetLevelData1();
							customLevelsChanged = false;
							cursorLive = false;
							multiClick = 0;
							customState = 1;
						}else   {
							SaveWallToList();
							SaveWallsToFile();
							cursorLive = false;
							editingwall = false;
							currGO = null;
							SetLevelData1();
							multiClick = 0;
							customState = 1;
						}
					}
				}else   {
					if (customState == 20) {
						if (Input.GetKeyDown("escape")) {    // reselect object
							if (currGO != null) {
								// Runs EW2 again to put the drag plane and cursor window back over
								// the selected object.
								EW2();
							}
							customState = 2;
						}
					}else   {
						if (customState == 19) {
							if (Input.GetKeyDown("escape")) {    // reselect wall
								customState = 2;
							}
						}else   {
							if (customState == 21) {
								if (Input.GetKeyDown("escape")) {    // reselect spotlight
									customState = 2;
								}
							}else   {
								if (customState == 22) {
									if (Input.GetKeyDown("escape")) {    // go to plate object
										customState = 2;
									}
								}else   {
									if (customState == 50) {
										if (Input.GetKeyDown("escape")) {    // go to square pad
											customState = 2;
										}
									}else   {
										if (customState == 51) {
											if (Input.GetKeyDown("escape")) {    // go to plane pad
												customState = 50;
											}
										}else   {
											if (customState > 22 && customState < 28) {
												if (Input.GetKeyDown("escape")) {    // go to plate object
													if (editingwall) {
														// UnloadLoad rebuilds the wall from the curr…
														// values; any currGO2 still present is then
														// destroyed and the drag cursor re-enabled.
														UnloadLoad();    // emulate stunt doubling
														if (currGO2 != null) {
															Object.Destroy(currGO2);
														}
														cursorLive = true;
													}
													customState = 2;
												}
											}else   {
												if (customState > 27 && customState < 41) {
													if (Input.GetKeyDown("escape")) {
														multiClick = 0;
														customState = 27;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Position, currUsn and the input strings for position are kept; only size, rotation, motion,
	/// pad, curved-shape values and cursorLive are reset.
	/// </summary>
	public virtual void ResetCustomVars () {   // for laying new walls, resets to default values
		print("ResetCustomVars");
		currWScX = 10;
		currWScY = 10;
		currWScZ = 1;
		currWScString = "";
		currWRtX = 0;
		currWRtY = 0;
		currWRtZ = 0;
		currWRtString = "";
		currWType = 0;
		currWSpeed = 0;
		currWSpin = 0;
		currWRot = 0;
		currWBob = 0;
		currWCustom = false;
		currppox = 0;
		currppoy = 0;
		currppoz = 0;
		currpprx = 0;
		currppry = 0;
		currpprz = 0;
		currppdi = 0;
		currpptt = 0;
		currpptb = 0;
		currppdb = 0;
		currppde = 0;
		currR1 = 4;
		currR2 = 5;
		currSA = 0;
		currEA = 180;
		currHT = 10;
		currBTM = 0;
		currWDTH = 1;
		cursorLive = false;
	}
	/// <summary>
	/// The next usn is one more than the larger of the last straight and last curved entries' usns,
	/// or 1 when both lists are empty. With a last straight usn of 7 and a last curved usn of 9 it
	/// returns 10. Only the last entry of each list is read, so this depends on entries being
	/// appended in rising usn order, as ErectWall does.
	/// </summary>
	public static int GetWallUsn () {
		int i = 1;
		int j = FloorScript.CustomWalls.Count;
		if (j > 0) {
			i = FloorScript.CustomWalls[j - 1].usn + 1;
		}
		j = FloorScript.CustomCurvedWalls.Count;
		if (j > 0) {
			if (FloorScript.CustomCurvedWalls[j - 1].usn >= i) {
				i = FloorScript.CustomCurvedWalls[j - 1].usn + 1;
			}
		}
		return i;
	}
	public virtual void DoMyWindow (int windowID) {
		// windowRect is 50×50, so adding 25 gives its centre in GUI units.
		centerCursor = new Vector2(windowRect.x+25, windowRect.y+25);
		// The centre is scaled back by tScale and y is flipped, because GUI y runs down from the
		// top while screen y runs up from the bottom.
		Ray ray = camera.ScreenPointToRay(new Vector3(centerCursor.x * tScale, Screen.height - centerCursor.y * tScale, 0));
		RaycastHit hit = new RaycastHit();
		float xc = currWPosX;
		float zc = currWPosZ;
		if (dColl.Raycast(ray,out hit, 100.0f)) {
			// Hits are rounded to two decimals, so 3.14159 becomes 3.14; Y is kept, and the object
			// moves only when X or Z actually changed.
			currWPosX = (Mathf.Round(hit.point.x*100)/100);
			currWPosZ = (Mathf.Round(hit.point.z*100)/100);
			if (currWPosX != xc || currWPosZ != zc) {
				currGO.transform.position = new Vector3(currWPosX,currWPosY, currWPosZ);
			}
		}
		// Lets the user drag the window; the next call raycasts from its new position.
		GUI.DragWindow();
	}
	/// <summary>
	/// Destroys both objects, drops every list entry with currUsn from the list chosen by
	/// currIsCurved, and erects the wall again from the curr… values. Because ErectWall takes a
	/// fresh usn from GetWallUsn, each rebuild gives the wall a new usn.
	/// </summary>
	public virtual void UnloadLoad () {   // unloads then reloads wall
		if (currGO != null) {
			Object.Destroy(currGO);
		}
		if (currGO2 != null) {
			Object.Destroy(currGO2);
		}
		if (currIsCurved) {
			if (FloorScript.CustomCurvedWalls.Count > 0) {
				int j;
				// The loop runs backwards so each removal does not shift entries that are still to
				// be checked.
				for (j = FloorScript.CustomCurvedWalls.Count - 1; j >= 0; j--) {
					if (FloorScript.CustomCurvedWalls[j].usn == currUsn) {
						FloorScript.CustomCurvedWalls.Remove(FloorScript.CustomCurvedWalls[j]);
					}
				}
			}
		}else   {
			if (FloorScript.CustomWalls.Count > 0) {
				int j;
				for (j = FloorScript.CustomWalls.Count - 1; j >= 0; j--) {
					if (FloorScript.CustomWalls[j].usn == currUsn) {
						FloorScript.CustomWalls.Remove(FloorScript.CustomWalls[j]);
					}
				}
			}
		}
		// With LoadWallQuick set, ErectWall calls EW2 at once instead of after two seconds; the
		// flag is cleared right afterwards.
		FloorScript.LoadWallQuick = true;
		ErectWall(new Vector3(currWPosX,currWPosY, currWPosZ));
		FloorScript.LoadWallQuick = false;
	}
	public virtual void ErectWall (Vector3 WP) {
		FloorScript floorScript = (FloorScript)GameObject.Find("Floor").GetComponent(typeof(FloorScript));
		// GetWallUsn runs before the new entry is added, so the usn is one past every usn stored
		// so far.
		currUsn = GetWallUsn();
		print("Erect wall at (" + WP.x.ToString("F2") + "," + WP.y.ToString("F2") + "," + WP.z.ToString("F2") + ") USN = " + currUsn);
		currWPosX = WP.x;
		currWPosY = WP.y;
		currWPosZ = WP.z;
		// Rounding to two decimals keeps the stored position the same as the one DoMyWindow
		// produces.
		currWPosX = Mathf.Round(currWPosX*100)/100;
		currWPosY = Mathf.Round(currWPosY*100)/100;
		currWPosZ = Mathf.Round(currWPosZ*100)/100;
		if (currIsCurved) {
			// Y rotation is passed before X both here and to the matching constructor, so the
			// object and its list entry agree.
			floorScript.CCW(currUsn, currWPosX, currWPosY, currWPosZ, currR1, currR2, (int)currSA, (int)currEA, currHT, currBTM, currWRtY, currWRtX, currWRtZ, currWType, currWSpeed, currWSpin, currWRot, currWBob, currppox, currppoy, currppoz, currpprx, currppry, currpprz, currppdi, currpptt, currpptb, currppdb, currppde);
			FloorScript.CustomCurvedWalls.Add(new WallCurved(currCustomLevel, currUsn, currWPosX, currWPosY, currWPosZ, currR1, currR2, (int)currSA, (int)currEA, currHT, currBTM, currWRtY, currWRtX, currWRtZ, currWType, currWSpeed, currWSpin, currWRot, currWBob, currppox, currppoy, currppoz, currpprx, currppry, currpprz, currppdi, currpptt, currpptb, currppdb, currppde));
		}else   {
			floorScript.CW(currUsn, currWPosX, currWPosY, currWPosZ, currWScX, currWScY, currWScZ, currWRtY, currWRtX, currWRtZ, currWType, currWSpeed, currWSpin, currWRot, currWBob, currppox, currppoy, currppoz, currpprx, currppry, currpprz, currppdi, currpptt, currpptb, currppdb, currppde);
			FloorScript.CustomWalls.Add(new Wall(currCustomLevel, currUsn, currWPosX, currWPosY, currWPosZ, currWScX, currWScY, currWScZ, currWRtY, currWRtX, currWRtZ, currWType, currWSpeed, currWSpin, currWRot, currWBob, currppox, currppoy, currppoz, currpprx, currppry, currpprz, currppdi, currpptt, currpptb, currppdb, currppde));
		}
		// currGO2 survives only in state 23.
		if (currGO2 != null && customState != 23) {
			Object.Destroy(currGO2);
		}
		editingwall = true;
		// Any pending EW2 is cancelled before a new one is scheduled, so an earlier two-second
		// Invoke cannot fire later.
		StopInvoke();
		if (FloorScript.LoadWallQuick) {
			EW2();
		}else   {
			Invoke("EW2",2.0f);
		}
	}
	public virtual void EW2 () {
		// The button point is taken 5 units above the wall, and the drag plane is raised to that
		// same height so DoMyWindow's raycast lands there.
		SetBP(currWPosX,currWPosY + 5, currWPosZ);
		float h = currWPosY + 5;
		Vector3 v = dTrans.position;
		v.y = h;
		dTrans.position = v;
		// Centres the window on bPoint in GUI units. With bPoint (400,300), a screen height of 800
		// and tScale 1 this gives (375,475,50,50), and DoMyWindow maps its centre back to screen
		// point (400,300).
		windowRect = new Rect(bPoint.x/tScale - 25, (Screen.height - bPoint.y)/tScale - 25,50,50);
		// The drag cursor goes live only when there is an object to move and the state is neither
		// 23 nor 27 or above.
		if (currGO != null && customState != 23 && customState < 27) {
			cursorLive = true;
		}
	}
}
