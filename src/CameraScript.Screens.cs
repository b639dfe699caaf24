using UnityEngine;

public partial class CameraScript : MonoBehaviour
{
	/// <summary>
	/// Draws the screen the state asks for: options, help, the level picker, testing and custom
	/// play, then the level editor by customState.
	/// </summary>
	public virtual void OnGUI ()
	{
		tapCube = false;
		if (optionBox) {
			if (resetlevels)
				ShowResetLevels ();
			else
				ShowOptions ();
		} else if (infoBox)
			ShowInfo ();
		else if (infotesting)
			ShowInfoTesting ();
		else if (infocustom)
			ShowInfoCustom ();
		else if (MainLevelScript.leveling)
			ShowLevelChoice ();
		else if (testask)
			ShowTestAsk ();
		else if (testing)
			ShowTesting ();
		else if (customplaying)
			ShowCustomPlaying ();
		else if (customBox)
			ShowCustomBox ();
	}

	/// <summary>
	/// A rect anchored like the other panels: at the screen point of (xx, 0, zz), in GUI units.
	/// </summary>
	private Rect BPRect (float xx, float zz, float w, float h)
	{
		SetBP (xx, 0, zz);
		return new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, w, h);
	}

	public virtual void ShowLevelChoice ()
	{
		GUI.skin = guiSkinOptions;
		SetTMatrix ();
		SetSmallBox ("Go To Level");
		choiceText = "Level " + FloorScript.currentChoice;
		GUI.Label (BPRect (-23.6f, -19, 290, 50), choiceText);
		speedSliderValue = GUI.HorizontalSlider (BPRect (-22.8f, -25, 400, 40), FloorScript.currentChoice, 0, FloorScript.PlayerMaxLevel);
		FloorScript.currentChoice = (int)Mathf.Round (speedSliderValue);
		if (GUI.Button (BPRect (8.9f, -29.1f, 140, 60), "Go")) {
			PlayerPrefs.SetInt ("savedLevel", FloorScript.currentChoice);
			FloorScript.GameLevel = FloorScript.currentChoice;
			MainLevelScript.leveling = false;
			GameObject.Find ("Floor").SendMessage ("LoadCurrentLevelFast");
		}
		if (GUI.Button (BPRect (8.8f, -36, 140, 60), "Cancel"))
			MainLevelScript.leveling = false;
	}

	public virtual void ShowCustomBox ()
	{
		GUI.skin = guiSkinCustom;
		SetTMatrix ();
		// Walls answer taps only on the level and wall screens.
		tapCube = (customState == 1 || customState == 2);
		if (customState == 0)
			ShowCustomLevel ();
		else if (customState == 1)
			ShowCustomEdit ();
		else if (customState == 2)
			ShowEditWall ();
		else if (customState == 19) {
			if (currIsCurved)
				ShowCurveSize ();
			else
				ShowSize ();
		} else if (customState == 20)
			ShowPosition ();
		else if (customState == 21)
			ShowRotation ();
		else if (customState == 23)
			ShowSpeed ();
		else if (customState == 24)
			ShowSpin ();
		else if (customState == 25)
			ShowRotate ();
		else if (customState == 26)
			ShowBob ();
		else if (customState == 27)
			ShowCustom ();
		else if (customState > 27 && customState < 41)
			ShowCustomField ();
		if (cursorLive)
			windowRect = GUI.Window (0, windowRect, DoMyWindow, icon);
	}

	public virtual void ShowCustomLevel ()
	{
		GUI.Label (BPRect (-24.2f, -19, 300, 60), LevelLabel);
		if (GUI.Button (BPRect (-24, -27, 140, 50), "Edit")) {
			SetLevelData1 ();
			customState = 1;
		}
		// Only a tested level, with a saved solution, can be played.
		if (currCustomStatus == 2 && GUI.Button (BPRect (-8, -27, 140, 50), "Play")) {
			customplaying = true;
			SetIconsForCustomPlaying ();
			GameObject.Find ("Floor").SendMessage ("LoadCustomLevelForPlaying");
		}
		if (GUI.Button (BPRect (8, -27, 140, 50), "Help"))
			infocustom = true;
	}

	public virtual void ShowCustomEdit ()
	{
		RaycastHit hit = new RaycastHit ();
		GUI.Label (BPRect (-24.2f, -19, 80, 35), "Name");
		string name = GUI.TextField (BPRect (-17, -19, 250, 35), currCustomName);
		if (name != currCustomName) {
			currCustomName = name;
			customLevelsChanged = true;
		}
		GUI.Label (BPRect (-24.2f, -23, 80, 35), "Pads");
		tempInt = GUI.Toolbar (BPRect (-17, -23, 250, 35), currCustomShowPads, toolbarPads);
		if (tempInt != currCustomShowPads) {
			currCustomShowPads = tempInt;
			FloorScript.CustomLevels[currCustomLevel - 1].levelPads = tempInt + 1;
			customLevelsChanged = true;
			FloorScript.InitPads (tempInt + 1);
		}
		if (GUI.Button (BPRect (-24, -27, 220, 40), "Add Straight Wall")) {
			ResetCustomVars ();
			currIsCurved = false;
			MainLevelScript.addwalling = true;
		}
		if (GUI.Button (BPRect (-4, -27, 220, 40), "Add Curved Wall")) {
			ResetCustomVars ();
			currIsCurved = true;
			MainLevelScript.addwalling = true;
		}
		// The next tap on the floor puts the new wall there.
		if (MainLevelScript.addwalling && Input.GetMouseButtonDown (0) && dColl.Raycast (camera.ScreenPointToRay (Input.mousePosition), out hit, 100.0f)) {
			MainLevelScript.addwalling = false;
			ErectWall (new Vector3 (hit.point.x, 0, hit.point.z));
			customState = 2;
		}
		if (GUI.Button (BPRect (-24, -31, 140, 40), "Edit Wall")) {
			SetUsnList ();
			SetEditWall ();
		}
		if (WallsThisLevel > 0 || CurvedWallsThisLevel > 0) {
			if (GUI.Button (BPRect (-11, -31, 140, 40), "Test"))
				TestCustomLevel ();
		} else {
			// Only an empty level can take a built-in one.
			levelToImport = (int)GUI.HorizontalSlider (BPRect (-24, -35, 200, 30), levelToImport, 1, FloorScript.PlayerMaxLevel);
			if (GUI.Button (BPRect (-6, -35, 140, 40), "Import " + levelToImport)) {
				customleveling = true;
				ImportLevel ();
			}
		}
		if (GUI.Button (BPRect (2, -31, 140, 40), "Delete All"))
			DeleteAllWalls ();
		if (GUI.Button (BPRect (-24, -39, 140, 40), "Email")) {
			EmailLevel ();
			Application.OpenURL ("mailto:feedback@studio.example?subject=Custom%20Level&body=" + eml);
		}
		if (GUI.Button (BPRect (8, -39, 140, 40), "Help"))
			infotesting = true;
	}

	public virtual void ShowEditWall ()
	{
		if (GUI.Button (BPRect (-24, -19, 60, 40), "<")) {
			SetUsnList ();
			activeUsn = currUsn;
			BackUsn ();
			SetEditWall ();
		}
		if (GUI.Button (BPRect (-19, -19, 60, 40), ">")) {
			SetUsnList ();
			activeUsn = currUsn;
			ForwardUsn ();
			SetEditWall ();
		}
		// Pressing a type again steps through its four colours.
		tempInt = GUI.Toolbar (BPRect (-13, -19, 330, 40), -1, toolbarType);
		if (tempInt > -1) {
			currWType = TogWall (currWType, tempInt);
			UnloadLoad ();
		}
		if (GUI.Button (BPRect (-24, -24, 140, 40), "Delete"))
			DeleteWall ();
		if (GUI.Button (BPRect (-24, -29, 140, 40), "Size")) {
			if (currIsCurved) {
				currWDTH = currR2 - currR1;
				txtX = flFor (currR2);
				txtY = flFor (currWDTH);
				txtHT = flFor (currHT);
				txtBTM = flFor (currBTM);
			} else {
				txtX = flFor (currWScX);
				txtY = flFor (currWScY);
				txtZ = flFor (currWScZ);
			}
			OpenPanel (19);
		}
		if (GUI.Button (BPRect (-11, -29, 140, 40), "Position")) {
			txtX = flFor (currWPosX);
			txtY = flFor (currWPosY);
			txtZ = flFor (currWPosZ);
			OpenPanel (20);
		}
		if (GUI.Button (BPRect (2, -29, 140, 40), "Rotation"))
			OpenPanel (21);
		if (GUI.Button (BPRect (-24, -34, 140, 40), "Speed")) {
			txtX = flFor (currWSpeed);
			int1 = (int)currWSpeed;
			OpenPanel (23);
		}
		if (GUI.Button (BPRect (-11, -34, 140, 40), "Spin")) {
			txtX = flFor (currWSpin);
			int1 = (int)currWSpin;
			OpenPanel (24);
		}
		if (GUI.Button (BPRect (2, -34, 140, 40), "Rotate")) {
			txtX = flFor (currWRot);
			int1 = (int)currWRot;
			OpenPanel (25);
		}
		if (GUI.Button (BPRect (-24, -39, 140, 40), "Bob")) {
			// currWBob packs the pause percent in the hundreds and the speed below.
			bobPausePercent = (int)(currWBob / 100);
			bobbing = currWBob - bobPausePercent * 100;
			txtX = flFor (bobbing);
			int1 = (int)bobbing;
			OpenPanel (26);
		}
		if (GUI.Button (BPRect (-11, -39, 140, 40), "Custom"))
			OpenPanel (27);
	}

	private void OpenPanel (int state)
	{
		multiClick = 0;
		finetuning = false;
		customState = state;
	}

	/// <summary>
	/// The four field screens of the custom animation (28 offsets, 29 rotation offsets, 30 times,
	/// 31 delays) and its Clear (40). Done keeps what parses and rebuilds the wall on screen 27.
	/// </summary>
	public virtual void ShowCustomField ()
	{
		if (customState == 29) {
			GUI.Label (BPRect (-24.2f, -19, 300, 35), "Rotation Offsets");
			currpprx = (int)GUI.HorizontalSlider (BPRect (-23, -26, 235, 20), currpprx, -180, 180);
			currppry = (int)GUI.HorizontalSlider (BPRect (-23, -31, 235, 20), currppry, -180, 180);
			currpprz = (int)GUI.HorizontalSlider (BPRect (-23, -36, 235, 20), currpprz, -180, 180);
		} else if (customState == 40)
			GUI.Label (BPRect (-24.2f, -19, 300, 35), "Clear the custom animation?");
		else {
			GUI.Label (BPRect (-24.2f, -19, 300, 35), (customState == 28) ? "Position Offsets" : (customState == 30) ? "Times To and Back" : "Delays Init, Begin and End");
			txtX = GUI.TextField (BPRect (-6.3f, -24.2f, 90, 30), txtX);
			txtY = GUI.TextField (BPRect (-6.3f, -30.3f, 90, 30), txtY);
			if (customState != 30)
				txtZ = GUI.TextField (BPRect (-6.2f, -36.4f, 90, 30), txtZ);
		}
		if (GUI.Button (BPRect (4, -29.1f, 187, 48), (customState == 40) ? "Clear" : "Done")) {
			if (customState == 28) {
				currppox = Parsed (txtX, currppox);
				currppoy = Parsed (txtY, currppoy);
				currppoz = Parsed (txtZ, currppoz);
			} else if (customState == 30) {
				currpptt = Parsed (txtX, currpptt);
				currpptb = Parsed (txtY, currpptb);
			} else if (customState == 31) {
				currppdi = Parsed (txtX, currppdi);
				currppdb = Parsed (txtY, currppdb);
				currppde = Parsed (txtZ, currppde);
			} else if (customState == 40) {
				currppox = currppoy = currppoz = 0;
				currpprx = currppry = currpprz = 0;
				currppdi = currpptt = currpptb = currppdb = currppde = 0;
			}
			redoWall = true;
			customState = 27;
		}
		if (customState == 40 && GUI.Button (BPRect (4, -36, 187, 48), "Cancel"))
			customState = 27;
	}

	private float Parsed (string txt, float old)
	{
		float f;
		return float.TryParse (txt, out f) ? f : old;
	}
}
