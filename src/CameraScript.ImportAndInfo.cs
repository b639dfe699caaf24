/*
 * Applies bulk edits to the walls of the custom level being edited, starts and finishes importing
 * an existing level into the editor, and draws the three scrolling help screens. The bulk edits
 * walk FloorScript's shared wall lists and change only entries whose level equals currCustomLevel.
 * They then save the walls, call SetLevelData0 and reset multiClick and customState. The help
 * screens place each widget by projecting a fixed world point through SetBP, which leaves its
 * result in the bPoint field that the next GUI call reads, so SetBP must run right before each
 * placement.
 */
using UnityEngine;

public partial class CameraScript : MonoBehaviour
{
    /// <summary>
    /// Sets the speed of every straight and curved wall in the current custom level to sp, persists
    /// it, and returns the editor to customState 1 with the multi-tap counter cleared.
    /// </summary>
    public virtual void ApplyAllLevelSpeed(float sp)
    {
        int i;
        Wall wall;
        WallCurved curvedWall;
        // The straight-wall loop runs only when FloorScript.CWs has entries, although it walks and
        // edits CustomWalls.
        if (FloorScript.CWs.Count > 0)
        {
            for (i = 0; i < FloorScript.CustomWalls.Count; i++)
            {
                if (FloorScript.CustomWalls[i].level == currCustomLevel)
                {
                    // The entry is read into a local, changed, and stored back at index i, so the
                    // edit lands in the list even when Wall is a value type.
                    wall = FloorScript.CustomWalls[i];
                    wall.spd = sp;
                    FloorScript.CustomWalls[i] = wall;
                }
            }
        }
        if (FloorScript.CCWs.Count > 0)
        {
            for (i = 0; i < FloorScript.CustomCurvedWalls.Count; i++)
            {
                if (FloorScript.CustomCurvedWalls[i].level == currCustomLevel)
                {
                    curvedWall = FloorScript.CustomCurvedWalls[i];
                    curvedWall.spd = sp;
                    FloorScript.CustomCurvedWalls[i] = curvedWall;
                }
            }
        }
        // Saving happens after both lists are edited, so one file write covers straight and curved
        // walls together.
        SaveWallsToFile();
        SetLevelData0();
        multiClick = 0;
        customState = 1;
    }

    /// <summary>
    /// Moves every wall of the current custom level by the same offset, which shifts the whole
    /// level in one step.
    /// </summary>
    public virtual void ApplyAllLevelOffsets(float x, float y, float z)
    {
        int i;
        Wall wall;
        WallCurved curvedWall;
        // An all-zero offset returns before any save, so nothing is written and multiClick and
        // customState keep their values.
        if (x == 0 && y == 0 && z == 0)
        {
            return;
        }
        if (FloorScript.CWs.Count > 0)
        {
            for (i = 0; i < FloorScript.CustomWalls.Count; i++)
            {
                if (FloorScript.CustomWalls[i].level == currCustomLevel)
                {
                    wall = FloorScript.CustomWalls[i];
                    // Offsets add to the stored centre, e.g. xc 5 with x 2 becomes 7, and applying
                    // the same offset twice moves the walls twice.
                    wall.xc += x;
                    wall.yc += y;
                    wall.zc += z;
                    FloorScript.CustomWalls[i] = wall;
                }
            }
        }
        if (FloorScript.CCWs.Count > 0)
        {
            for (i = 0; i < FloorScript.CustomCurvedWalls.Count; i++)
            {
                if (FloorScript.CustomCurvedWalls[i].level == currCustomLevel)
                {
                    curvedWall = FloorScript.CustomCurvedWalls[i];
                    curvedWall.xc += x;
                    curvedWall.yc += y;
                    curvedWall.zc += z;
                    FloorScript.CustomCurvedWalls[i] = curvedWall;
                }
            }
        }
        SaveWallsToFile();
        SetLevelData0();
        multiClick = 0;
        customState = 1;
    }

	/// <summary>
	/// Marks the custom box as open, loads the level chosen in levelToImport into
	/// FloorScript.GameLevel, and drops the current custom hints before the floor reloads its
	/// walls.
	/// </summary>
	public virtual void ImportLevel()
	{
		customBox = true;
		clUsn = 0;
		FloorScript.GameLevel = levelToImport;
		UnloadCustomLevelHints();
		// SendMessage calls LoadWalls on the components of the object named Floor; GameObject.Find
		// returns null if no active object has that name.
		GameObject.Find("Floor").SendMessage("LoadWalls");
	}

	/// <summary>
	/// Ends custom-level mode and writes the level list, walls and hints, so an imported level
	/// becomes part of the saved custom data.
	/// </summary>
	public virtual void ResumeImport()
	{
		customleveling = false;
		// The list text built by FloorScript.SetLevelList is stored in PlayerPrefs under
		// customLevelsList.
		PlayerPrefs.SetString("customLevelsList", FloorScript.SetLevelList());
		SaveWallsToFile();
		SaveHintsToFile();
		SetLevelData0();
	}

	/// <summary>
	/// Projects a world point plus the bOff offset to screen space and stores it in bPoint for the
	/// next widget placement.
	/// </summary>
	public virtual void SetBP(float xx, float yy, float zz)
	{
		bPoint = cam.camera.WorldToScreenPoint(new Vector3(xx, yy, zz) + bOff);
	}

	/// <summary>
	/// Same projection as SetBP but without bOff, writing iPoint instead.
	/// </summary>
	public virtual void SetIP(float xx, float yy, float zz)
	{
		iPoint = cam.camera.WorldToScreenPoint(new Vector3(xx, yy, zz));
	}

	public virtual void ShowInfo()
	{
		GUI.skin = guiSkinInfo;
		SetTMatrix();
		SetBigBox("Instructions");
		SetBP(-27, 0, 37);
		// WorldToScreenPoint measures y up from the bottom while GUI measures it down from the
		// top, hence Screen.height minus y; both are then divided by tScale. The 445 by 570
		// viewport scrolls over 425 by 1960 of content, and scrollViewVector is kept in a field so
		// the scroll position survives between GUI calls.
		scrollViewVector = GUI.BeginScrollView(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 445, 570), scrollViewVector, new Rect(0, 0, 425, 1960));
		GUILayout.BeginArea(new Rect(0, 0, 425, 1960));
		GUILayout.Label("The object of Destructage is to directly connect any DestructoBall with the purple ElectroTarget.");
		// This screen reads guiInfoPics 0 through 7; the other help screens also read 8 through
		// 11, so the array needs at least twelve entries.
		GUILayout.Label(guiInfoPics[0]);
		GUILayout.Label(string.Empty);
		GUILayout.Label("A DestructoBall is launched by touching a launchpad that says 'L', dragging away from the pad, and releasing to launch.");
		GUILayout.Label(guiInfoPics[1]);
		GUILayout.Label(string.Empty);
		GUILayout.Label("Obstacles to the player are straight or curved walls that can move through other walls.");
		GUILayout.Label(guiInfoPics[2]);
		GUILayout.Label("Green(light) walls are regular. Blue(dark) walls are timed switches activated by a touch or a nearby detonation. Red(reddish) walls can be destroyed by a nearby detonation.");
		GUILayout.Label(guiInfoPics[3]);
		GUILayout.Label("A DestructoBall can be detonated by touching its corresponding launchpad that says 'D'.");
		GUILayout.Label(guiInfoPics[4]);
		GUILayout.Label("By avoiding the walls and connecting the Target with a DestructoBall will cause Destructage, which will clear and advance the level.");
		GUILayout.Label(string.Empty);
		GUILayout.Label("If three failed attempts are made on level, the hint icon will appear. This will give a hint for the level.");
		GUILayout.Label(guiInfoPics[5]);
		GUILayout.Label("While the hint will not complete the level, it will open the next level to play.");
		GUILayout.Label(guiInfoPics[6]);
		GUILayout.Label("Use the arrow keys to change levels.");
		GUILayout.Label(string.Empty);
		GUILayout.Label(guiInfoPics[7]);
		GUILayout.Label(string.Empty);
		GUILayout.Label("Music by Sam Rivera");
		GUILayout.Label("Icons from pixel-mixer.com");
		GUILayout.Label("Send feedback to:");
		// The button is drawn with the text field style and opens the mail client through a mailto
		// link when tapped.
		if (GUILayout.Button("feedback@studio.example", guiSkinInfo.textField))
		{
			Application.OpenURL("mailto:feedback@studio.example?subject=Feedback");
		}
		// Shows the current screen size in pixels.
		GUILayout.Label("Resolution: " + Screen.width + " X " + Screen.height);
		GUILayout.EndArea();
		GUI.EndScrollView();
		SetBP(6.8f, 0, -31);
		// Done clears the options and info flags and sets Time.timeScale back to 1 so the game
		// runs again.
		if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 140, 100), "Done"))
		{
			MainLevelScript.optioning = false;
			infoBox = false;
			Time.timeScale = 1;
			// While the floor is playing, the CameraScript component on this object is disabled as
			// well.
			if (FloorScript.floorPlaying)
			{
				(GetComponent(typeof(CameraScript)) as CameraScript).enabled = false;
			}
		}
		SetBP(-21.5f, 0, -31);
		GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 260, 100), "DESTRUCTAGE v1.0.1\nCopyright 2011 by\nBright Anvil Games");
	}

	public virtual void ShowInfoTesting()
	{
		GUI.skin = guiSkinInfo;
		SetTMatrix();
		SetBigBox("Testing");
		SetBP(-27, 0, 37);
		// Content height is 1430 here; if text is added, both this rect and the area below must
		// grow or the extra text is cut off.
		scrollViewVector = GUI.BeginScrollView(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 445, 570), scrollViewVector, new Rect(0, 0, 425, 1430));
		GUILayout.BeginArea(new Rect(0, 0, 425, 1430));
		GUILayout.Label("You must test a custom level before it is final.");
		GUILayout.Label(string.Empty);
		GUILayout.Label("You test a level by simply solving the level. After you hit the target, you will be prompted to save the solution.  If it was too lucky of a solution or a better way would work, select Cancel and try again.");
		GUILayout.Label(string.Empty);
		GUILayout.Label("After saving a level make sure you Play Level and hit the Hint Bulb to make sure your solution is valid. Timing is crucial and a close call in your test may not hold up in the saved hint.  Once the hint works under Play Level, it should always work unless it is a very close call.  Try to make the hint miss the walls as far as possible to give the best solution.");
		// Uses picture 11, the highest index any help screen reads.
		GUILayout.Label(guiInfoPics[11]);
		GUILayout.Label(string.Empty);
		GUILayout.Label("After saving a solution, you may play it and show your friends.  You may also decide to donate it to Destructage. If you donate a level it may be used in a future update. The level may be slightly changed to fit better or solve better.");
		GUILayout.Label("Any level used in the game will be acknowledged by a reply email(only use of sending email address), and in the game by the name you chose for the level(if clean language). You may use a name like - Fluff by KaT.");
		GUILayout.Label(string.Empty);
		GUILayout.Label(guiInfoPics[7]);
		GUILayout.Label(string.Empty);
		GUILayout.EndArea();
		GUI.EndScrollView();
		SetBP(6.8f, 0, -31);
		// Unlike the instructions screen, Done here never disables CameraScript; it only clears
		// the testing flag and options and resumes time.
		if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 140, 100), "Done"))
		{
			infotesting = false;
			MainLevelScript.optioning = false;
			Time.timeScale = 1;
		}
		SetBP(-21.5f, 0, -31);
		GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 260, 100), "DESTRUCTAGE v1.0.1\nCopyright 2011 by\nBright Anvil Games");
	}

	public virtual void ShowInfoCustom()
	{
		GUI.skin = guiSkinInfo;
		SetTMatrix();
		SetBigBox("Custom");
		SetBP(-27, 0, 37);
		// The custom-level help is the longest text, so its scroll content is 4180 tall, matching
		// the layout area below.
		scrollViewVector = GUI.BeginScrollView(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 445, 570), scrollViewVector, new Rect(0, 0, 425, 4180));
		GUILayout.BeginArea(new Rect(0, 0, 425, 4180));
		GUILayout.Label("You are able to make your own levels!");
		GUILayout.Label(string.Empty);
		GUILayout.Label("Hit Create Level or Edit Level to make your own level.");
		GUILayout.Label(guiInfoPics[8]);
		GUILayout.Label(string.Empty);
		GUILayout.Label("After making and testing a level, you may donate the level back to Destructage where it could be included in future updates for the game!");
		GUILayout.Label(string.Empty);
		GUILayout.Label("Any level used in the game will be acknowledged by a reply email(only use of sending email address), and in the game by the name you chose for the level(if clean language). You may use a name like - Fluff by KaT.");
		GUILayout.Label(string.Empty);
		GUILayout.Label("In the level editor, you can Name your level, assign the number of launch pads, and add straight or curved walls.");
		GUILayout.Label(guiInfoPics[9]);
		GUILayout.Label(string.Empty);
		GUILayout.Label("If there are no walls currently in a custom level, you may import any level that has been unlocked in the game so far to see the settings of the walls and to perhaps improve the level or the solution.");
		GUILayout.Label("After making a level, you must Test the level and save a solution before you can either play it in the custom level slot or donate the level to Destructage.");
		GUILayout.Label(string.Empty);
		GUILayout.Label("To add a wall to the level, tap Add Straight Wall or Add Curved Wall and then tap on the floor of the level.");
		GUILayout.Label("You may position the new wall by dragging around the crossed arrows on the screen.");
		GUILayout.Label("You can set the Postion, Size, and Rotation of the current wall by pressing the corresponding button and entering in values directly.");
		GUILayout.Label(guiInfoPics[10]);
		GUILayout.Label(string.Empty);
		GUILayout.Label("Below you can change the type of wall.  Keep tapping the button to change wall colors.  Regular(green, white, silver, yellow), Combustable(red, pink, purple, orange), and Switch(blue, black, gray, brown).");
		GUILayout.Label("The five Switch wall buttons correspond to how many seconds the wall will stay down when switched(S2 is a 2 second switch wall).");
		GUILayout.Label(string.Empty);
		GUILayout.Label("Animations for the walls can be added.");
		GUILayout.Label("Speed sets how fast a wall moves left to right(negative values will move the wall right to left).");
		GUILayout.Label("Spin sets how fast the wall will spin clockwise(negative values will spin counter-clockwise).");
		GUILayout.Label("Rotate sets how fast the wall rotates top away(negative values will rotate top towards).");
		GUILayout.Label("Bob sets how fast the wall will bob up and down. Bob Pause lets you delay the start of a wall for purposes of moving at different times with other walls.");
		GUILayout.Label("Custom sets an offset for postion and rotation. You must then set the time it takes to move to that offset and how long it takes to get back. You may set a delay for before it starts, after the to animation, and after the back animation.");
		GUILayout.Label(string.Empty);
		GUILayout.Label("After you have these setting how you want, hit SAVE. Then add more walls or test the level.");
		GUILayout.Label(string.Empty);
		GUILayout.Label("Please see the help notes while Testing to see best ways to finish a level.");
		GUILayout.Label(string.Empty);
		GUILayout.Label("ADVANCED!");
		GUILayout.Label(string.Empty);
		GUILayout.Label("Tapping the Custom Level label or Edit Wall label 5 times will toggle a grid for precise editing.");
		GUILayout.Label("The label in the upper right of each wall setting box can be tapped 5 times to open a new function as follows.");
		GUILayout.Label("Position - apply an offset to all walls in level. This allows you to move the level in one press.");
		GUILayout.Label("Size - copy current wall to position offset. Easy to copy walls to precise position.");
		GUILayout.Label("Rot - choose an axis to iterate around while copying walls. Able to make bowl effect.");
		GUILayout.Label("Animations - allow you to copy the animation setting to all walls in the level. ");
		GUILayout.Label(string.Empty);
		GUILayout.Label(guiInfoPics[7]);
		GUILayout.Label(string.Empty);
		GUILayout.EndArea();
		GUI.EndScrollView();
		SetBP(6.8f, 0, -31);
		// Closes the custom help by clearing infocustom and options and restoring Time.timeScale
		// to 1.
		if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 140, 100), "Done"))
		{
			infocustom = false;
			MainLevelScript.optioning = false;
			Time.timeScale = 1;
		}
		SetBP(-21.5f, 0, -31);
		GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 260, 100), "DESTRUCTAGE v1.0.1\nCopyright 2011 by\nBright Anvil Games");
	}

	public virtual void Main()
	{
	}
}
