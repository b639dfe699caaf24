using UnityEngine;

public partial class CameraScript : MonoBehaviour {

    /// <summary>
    /// Rebuilds the current custom level's walls from the cached CWs and CCWs lists without
    /// rereading storage. WallsThisLevel and CurvedWallsThisLevel must already match those lists,
    /// as SetLevelData0 and SetLevelData1 set them.
    /// </summary>
    public  virtual void QuickLoadCustomWalls () {	
						// Quickly loads walls used for "Test" mode - walls cache in Editor mode for speed. Note - expects a full Wall/Curved Wall Object already set with attributes
		FloorScript fs = GameObject.Find ("Floor").GetComponent(typeof(FloorScript)) as FloorScript;
		int i=0;
		// Balls are sent home and the old walls destroyed before any new wall is built, so old and
		// new walls never exist together.
		FloorScript.SendAllHome();
		FloorScript.DestroyWallsFast();
		GameObject.FindWithTag("target").SendMessage("MoveUp");
		FloorScript.GettingPads = false;	
		
		if (WallsThisLevel > 0) {		
		// The flag stays on across both loops and is only cleared once every wall has been
		// created.
		FloorScript.LoadWallQuick = true;
		for (i=0; i<WallsThisLevel; i++) {
				fs.CW(
					FloorScript.CWs[i].usn, FloorScript.CWs[i].xc,FloorScript.CWs[i].yc,FloorScript.CWs[i].zc,
    				FloorScript.CWs[i].ln,FloorScript.CWs[i].ht,FloorScript.CWs[i].th,FloorScript.CWs[i].an,
					FloorScript.CWs[i].tlt,FloorScript.CWs[i].skw,FloorScript.CWs[i].typ,
					FloorScript.CWs[i].spd,FloorScript.CWs[i].spn,FloorScript.CWs[i].rot,FloorScript.CWs[i].bob,
					FloorScript.CWs[i].ppox,FloorScript.CWs[i].ppoy,FloorScript.CWs[i].ppoz,FloorScript.CWs[i].pprx,
					FloorScript.CWs[i].ppry,FloorScript.CWs[i].pprz,FloorScript.CWs[i].ppdi,FloorScript.CWs[i].pptt,
					FloorScript.CWs[i].pptb,FloorScript.CWs[i].ppdb,FloorScript.CWs[i].ppde);
			// Each build can leave currGO2 set. It is destroyed after each wall except in
			// customState 23.
			if (currGO2 != null && customState != 23) Destroy(currGO2);	// It is null if viewing the wall
			
		}
		}
		
		if (CurvedWallsThisLevel > 0) {				
		FloorScript.LoadWallQuick = true;		
		for (i=0; i<CurvedWallsThisLevel; i++) {		
			fs.CCW(FloorScript.CCWs[i].usn, FloorScript.CCWs[i].xc,FloorScript.CCWs[i].yc,FloorScript.CCWs[i].zc,
    				FloorScript.CCWs[i].r1,FloorScript.CCWs[i].r2,FloorScript.CCWs[i].sa,FloorScript.CCWs[i].ea,FloorScript.CCWs[i].ht,
    				FloorScript.CCWs[i].btm,FloorScript.CCWs[i].an,FloorScript.CCWs[i].tlt,FloorScript.CCWs[i].skw,FloorScript.CCWs[i].typ,
					FloorScript.CCWs[i].spd,FloorScript.CCWs[i].spn,FloorScript.CCWs[i].rot,FloorScript.CCWs[i].bob,
					FloorScript.CCWs[i].ppox,FloorScript.CCWs[i].ppoy,FloorScript.CCWs[i].ppoz,FloorScript.CCWs[i].pprx,
					FloorScript.CCWs[i].ppry,FloorScript.CCWs[i].pprz,FloorScript.CCWs[i].ppdi,FloorScript.CCWs[i].pptt,
					FloorScript.CCWs[i].pptb,FloorScript.CCWs[i].ppdb,FloorScript.CCWs[i].ppde);
			if (currGO2 != null && customState != 23) Destroy(currGO2);	// It is null if viewing the wall
			}
		}
		FloorScript.LoadWallQuick = false;		
		// Pads are set up after the walls. currCustomShowPads is stored one lower than the pad
		// count, so 2 here means 3 pads.
		FloorScript.InitPads(currCustomShowPads+1);		
    }
	/// <summary>
	/// Builds the level as script text twice: eml is URL-encoded for a mail body, with %22 for
	/// quotes and %0D%0A for line breaks, and p is plain text printed only in the editor.
	/// </summary>
	public  virtual void EmailLevel(){		// very handy.. operates hte code that emails the current level code. Not currently advertised
		int i;
		string p = null;
		
		bool InEditor=Application.isEditor;		
		eml = "";		
		// CustomLevels is 0-based while currCustomLevel starts at 1, so the level must be at least
		// 1.
		eml = "LLD(" + FloorScript.CustomLevels[currCustomLevel-1].levelPads + ",%22" + currCustomName + "%22);";	
		
		if (InEditor) p = "LLD(" + FloorScript.CustomLevels[currCustomLevel-1].levelPads + ",\"" + currCustomName + "\");";
		if (WallsThisLevel>0)  for(i=0; i<WallsThisLevel; i++) {
				eml = eml+"%0D%0A"+FloorScript.CWs[i].wCode();
				if (InEditor) p = p +"\n"+ FloorScript.CWs[i].wCode();
			}
		if (CurvedWallsThisLevel>0) for(i=0; i<CurvedWallsThisLevel; i++) {
				eml = eml+"%0D%0A"+FloorScript.CCWs[i].cCode();
				if (InEditor) p = p +"\n"+ FloorScript.CCWs[i].cCode();					
			}
 
		// Balls 1 to 4. Only the first stored hint for each ball is written, and a ball with no
		// hint adds nothing.
		for(i=1; i<5;i++) {
			FloorScript.CHs =  FloorScript.CustomHints.FindAll(delegate(Hint s){return (s.levelNo==currCustomLevel && s.ballNo == i);});
			if (FloorScript.CHs.Count > 0) {
				eml = eml+"%0D%0A"+FloorScript.CHs[0].hCode();
				if (InEditor) p = p +"\n"+ FloorScript.CHs[0].hCode();	
			}
		}
		if (InEditor) print (p);
	}
   /// <summary>
   /// Loads the selected custom level's settings, filters its walls into the working lists,
   /// corrects its status and then rebuilds the walls.
   /// </summary>
   public  virtual void SetLevelData0() {	// called from camera animation position 0. uses the custom level setup - only load the walls for this level into the array
	
    StopInvoke();
    cursorLive = false;
    // Cleared here as well because ClearWallEditing does not run when switching from two hints.
    MainLevelScript.addwalling = false; // we shouldn't be doing this, we should rely on ClearWallEditing BUT it does not happen if you switch from two hints
	currCustomName = FloorScript.CustomLevels[currCustomLevel-1].levelName;
	updateCustomName = currCustomName;	
	// levelPads is stored 1-based and held here one lower. It is passed back with +1 on the next
	// line.
	currCustomPads = FloorScript.CustomLevels[currCustomLevel-1].levelPads-1;
	currCustomShowPads = currCustomPads;
    FloorScript.InitPads(currCustomShowPads+1);
	currCustomStatus = FloorScript.CustomLevels[currCustomLevel-1].levelStatus;
	print("Custom Status = "+ currCustomStatus);
	LevelLabel = "Custom Level " +((currCustomName != string.Empty) ? "\n"+currCustomName : string.Empty);
	print(FloorScript.CustomLevels[currCustomLevel-1].lCode());
	WallsThisLevel = 0;
	if(FloorScript.CustomWalls.Count>0)
	{							// this can only be done once the camera moves to 0, so move it in the Create CAm here - issue is the first time in a session..
			// FindAll returns a new list holding only this level's walls. When no walls exist at
			// all, the old list is cleared instead so stale walls from another level are not
			// rebuilt.
			FloorScript.CWs = FloorScript.CustomWalls.FindAll(delegate(Wall s) {return s.level == currCustomLevel;});
			WallsThisLevel = FloorScript.CWs.Count;
										// This must be done on level move - when you move from Level 1,2 etc...
	}
	else FloorScript.CWs.Clear();
	
	CurvedWallsThisLevel = 0;
	if(FloorScript.CustomCurvedWalls.Count>0)
	{
			FloorScript.CCWs = FloorScript.CustomCurvedWalls.FindAll(delegate(WallCurved s) {return s.level == currCustomLevel;});
			CurvedWallsThisLevel = FloorScript.CCWs.Count;
	}
	else FloorScript.CCWs.Clear();

	// Status rule: a level below 2 becomes 1 if it has any wall, otherwise 0. Status 2, a saved
	// solution, is kept unless the level has no walls left.
	if (currCustomStatus < 2 ) currCustomStatus =  (WallsThisLevel>0 || CurvedWallsThisLevel>0) ? 1 : 0;
	if (WallsThisLevel==0 && CurvedWallsThisLevel==0) { 
		currCustomStatus = 0;
		// The level list is written to PlayerPrefs only when the stored status actually changes,
		// so an empty level does not trigger a write every time.
		if (FloorScript.CustomLevels[currCustomLevel-1].levelStatus != 0) {
			FloorScript.CustomLevels[currCustomLevel-1].levelStatus = 0;
			PlayerPrefs.SetString("customLevelsList",FloorScript.SetLevelList());
		}
	}
	SetIconsForCustom();						// replace the two custom level icons with starting custom icons
	// Must come last, because it uses the counts and lists filled in above.
	QuickLoadCustomWalls();						// This is the quick load mechanism - using the walls we just set some lines ago.. 
	
	}

	/// <summary>
	/// Same filtering and status rule as SetLevelData0, but it also resets the click and
	/// wall-selection state and does not rebuild the walls or pads.
	/// </summary>
	public  virtual void SetLevelData1() {		// This is functionally the same as above but during playback mode
	
	WallsThisLevel = 0;
	clickUsn = 0;
	wsSwitch = false;
	// 1000 is the starting distance before any wall is selected.
	wsDist = 1000;
	
	if(FloorScript.CustomWalls.Count>0)
	{		
			FloorScript.CWs = FloorScript.CustomWalls.FindAll(delegate(Wall s) {return s.level == currCustomLevel;});
			WallsThisLevel = FloorScript.CWs.Count;

	}
	else FloorScript.CWs.Clear();
	
	CurvedWallsThisLevel = 0;
	if(FloorScript.CustomCurvedWalls.Count>0)
	{		
			FloorScript.CCWs = FloorScript.CustomCurvedWalls.FindAll(delegate(WallCurved s) {return s.level == currCustomLevel;});
			CurvedWallsThisLevel = FloorScript.CCWs.Count;
	}
	else FloorScript.CCWs.Clear();
	
	if (currCustomStatus < 2 ) currCustomStatus = (WallsThisLevel>0 || CurvedWallsThisLevel>0) ? 1 : 0;


	if (WallsThisLevel==0 && CurvedWallsThisLevel==0) { 
		currCustomStatus = 0;
		if (FloorScript.CustomLevels[currCustomLevel-1].levelStatus != 0) {
			FloorScript.CustomLevels[currCustomLevel-1].levelStatus = 0;
			PlayerPrefs.SetString("customLevelsList",FloorScript.SetLevelList());
		}
	}
	
	MainLevelScript.addwalling = false; // we shouldn't be doing this, we should rely on ClearWallEditing BUT it does not happen if you switch from two hints
	
	cursorLive = false;
	}

	
	/// <summary>
	/// Trims a two-decimal string for display: 2.0 gives "2.00" then "2", 0.5 gives "0.50", ".50",
	/// ".5", -0.25 gives "-.25", and 1.05 stays "1.05".
	/// </summary>
	public virtual string flFor(float f){						// OK so Unity displays alot of weird LOOKING floats with a scale to 2 plus, hence a load of, and well overly GC consuming hack happens in this string extension method.
		// ".00" has to be removed first, so whole numbers lose the point before the
		// single-trailing-zero replacements run.
		string ff = f.ToString("F2").Replace(".00","");
		// Only values strictly between -1 and 1 drop the leading zero, and exact zero stays "0".
		if ( (Mathf.Abs(f)>0) && (Mathf.Abs(f) <1)) ff = ff.Replace("0.","."); 
		ff = ff.Replace(".10",".1");
		ff = ff.Replace(".20",".2");
		ff = ff.Replace(".30",".3");
		ff = ff.Replace(".40",".4");
		ff = ff.Replace(".50",".5");
		ff = ff.Replace(".60",".6");
		ff = ff.Replace(".70",".7");
		ff = ff.Replace(".80",".8");
		ff = ff.Replace(".90",".9");
		return ff;
	}	
		
		
	public virtual void SetTMatrix() {
		// GUI is laid out in native-resolution units and scaled by this factor. With a 1536 screen
		// height and 768 native, tScale is 2, so a rect at x 100 draws at pixel 200.
		tScale = Screen.height / nativeVertRes;
		// Every rect below divides its bPoint position by tScale, which cancels this matrix so the
		// position lands on the intended screen pixel while the sizes scale up.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(tScale,tScale,1) );
	}
    public virtual void SetSmallBox(string lab) {				// A style so the option box always looks the same
		SetBP(-25.5f,0,-18);
		// Screen.height minus bPoint.y flips the bottom-up screen y into GUI's top-down y. The
		// same empty box is drawn three times so the skin background is layered, and only the last
		// one carries the label.
		GUI.Box( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 469, 250 ),string.Empty);
		GUI.Box( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 469, 250 ),string.Empty);		
		GUI.Box( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 469, 250 ),lab);
	}
    public virtual void SetBigBox(string lab) {					// A style so the big box always looks the same
		SetBP(-29,0,44);
		// Same triple layering as the small box, with the label on the last draw only.
		GUI.Box( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 467, 745 ),string.Empty);	
		GUI.Box( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 467, 745 ),string.Empty);	
		GUI.Box( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 467, 745 ),lab);	
	}
	/// <summary>
	/// Removes every stored hint for the current level. It is called before LoadCustomLevelHints so
	/// a save leaves at most one new copy per colour.
	/// </summary>
	public  virtual void UnloadCustomLevelHints() { FloorScript.CustomHints.RemoveAll(delegate( Hint s ) { return s.levelNo==currCustomLevel;} );}	

	/// <summary>
	/// Cancels only this component's invokes, while StopInvoke below also stops the floor and main
	/// plane and the target chain.
	/// </summary>
	public  virtual void StopCamera() { CancelInvoke();	}				// We want to cancel at the same time as all, but only from the camera script - things like core gameplay need to carry on.
	public  virtual void StopInvoke() {CancelInvoke();GameObject.Find("Floor").SendMessage("StopFloor"); GameObject.Find("Mid Plane").SendMessage("StopMain");TargetScript.chain=false;}

	/// <summary>
	/// Copies each of the four colour hints into CustomHints as a new Hint object tagged with the
	/// current level. A hint with launchTime 0 counts as unset and is skipped.
	/// </summary>
	public  virtual void LoadCustomLevelHints() {		// Horrible code right here, feel free to use to make a collection class for this ugliness. Note the use of declared Hint variables to be legible (as they typically have the levelNo set to 0)
  		print(MainLevelScript.RedHint.hCode());
  		print(MainLevelScript.GreenHint.hCode());    	
  		print(MainLevelScript.BlueHint.hCode());    	
  		print(MainLevelScript.OrangeHint.hCode());   	
  		if (MainLevelScript.RedHint.launchTime != 0) { 
			print("currCustomLevel = "+currCustomLevel);
			// levelNo is set on the source hint before the copy, so both the copy and the source
			// carry the current level.
			MainLevelScript.RedHint.levelNo = currCustomLevel;
            FloorScript.CustomHints.Add(new Hint(MainLevelScript.RedHint.levelNo,MainLevelScript.RedHint.ballNo,MainLevelScript.RedHint.launchTime, MainLevelScript.RedHint.beginX,MainLevelScript.RedHint.beginZ,MainLevelScript.RedHint.launchX,MainLevelScript.RedHint.launchZ,MainLevelScript.RedHint.detTime));
        }
		if (MainLevelScript.GreenHint.launchTime != 0) {
			MainLevelScript.GreenHint.levelNo = currCustomLevel;
				FloorScript.CustomHints.Add(new Hint(MainLevelScript.GreenHint.levelNo,MainLevelScript.GreenHint.ballNo,MainLevelScript.GreenHint.launchTime, MainLevelScript.GreenHint.beginX,MainLevelScript.GreenHint.beginZ,MainLevelScript.GreenHint.launchX,MainLevelScript.GreenHint.launchZ,MainLevelScript.GreenHint.detTime));
		}   
		if (MainLevelScript.BlueHint.launchTime != 0) {
			MainLevelScript.BlueHint.levelNo = currCustomLevel;
				FloorScript.CustomHints.Add(new Hint(MainLevelScript.BlueHint.levelNo,MainLevelScript.BlueHint.ballNo,MainLevelScript.BlueHint.launchTime, MainLevelScript.BlueHint.beginX,MainLevelScript.BlueHint.beginZ,MainLevelScript.BlueHint.launchX,MainLevelScript.BlueHint.launchZ,MainLevelScript.BlueHint.detTime));
		}       	
		if (MainLevelScript.OrangeHint.launchTime != 0) { 
			MainLevelScript.OrangeHint.levelNo = currCustomLevel;
				FloorScript.CustomHints.Add(new Hint(MainLevelScript.OrangeHint.levelNo,MainLevelScript.OrangeHint.ballNo,MainLevelScript.OrangeHint.launchTime, MainLevelScript.OrangeHint.beginX,MainLevelScript.OrangeHint.beginZ,MainLevelScript.OrangeHint.launchX,MainLevelScript.OrangeHint.launchZ,MainLevelScript.OrangeHint.detTime));
		} 
    }

    /// <summary>
    /// Confirm box shown after a test run. SAVE stores the tested hints as the level's solution and
    /// marks the level status as 2.
    /// </summary>
    public  virtual void ShowTestAsk() {						// When viewng a test solution, allow to overwrite solution

		GUI.skin = guiSkinCustom;
		SetTMatrix();
		SetSmallBox(string.Empty);
		SetBP(-23.6f,0,-19);
		GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 290, 200 ),"Do you want to save this as the main solution? You can still overwrite later if a better solution is found.");    
		SetBP(8.9f,0,-29.1f);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 140, 60 ), "SAVE",guiSkinTog.button ) ) {
			testask = false;
			MainLevelScript.testask = false;
			testing = false;
			// Unload has to run before load, or the level would get duplicate hints for the same
			// ball.
			UnloadCustomLevelHints();
			LoadCustomLevelHints();			
	   		SaveHintsToFile();	
			currCustomStatus = 2;
			FloorScript.CustomLevels[currCustomLevel-1].levelStatus = 2;
			PlayerPrefs.SetString("customLevelsList",FloorScript.SetLevelList());
			// The menu runs with the game paused, so time is restored before the level is reloaded
			// in edit mode.
			Time.timeScale = 1F;
			SetLevelData0();
			customState = 0;
		}
		SetBP(8.8f,0,-36);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 140, 60 ), "Cancel" )) {
			testask = false;
			MainLevelScript.testask = false;
			Time.timeScale = 1F;
			// Cancel keeps the stored solution and reloads the level for another test.
			GameObject.Find("Floor").SendMessage("LoadCustomLevelForTesting");
		}			
	}

    /// <summary>
    /// Each SetIcons number selects an icon set on the floor, and the three Set functions below
    /// differ only in the numbers they send.
    /// </summary>
    public  virtual void SetIconsForCustom() {
		GameObject.Find("Floor").SendMessage("SetIcons",17); // This level can only be accessed from the "Customise" Level
		GameObject.Find("Floor").SendMessage("SetIcons",20); // This level can only be accessed from the "Customise" Level		
		GameObject.Find("Floor").SendMessage("SetIcons",30); // no orb pad - now o0nly the homepad
		GameObject.Find("Floor").SendMessage("SetIcons",44); // The level must have a custom status of at least working		
		GameObject.Find("Floor").SendMessage("SetIcons",50); // "Next Level" Button appears in game during custom play
		GameObject.Find("Floor").SendMessage("SetIcons",60); // "Next Level" Button appears in game during custom play		
	}
	
    public  virtual void SetIconsForCustomPlaying() {
		GameObject.Find("Floor").SendMessage("SetIcons",11); // We got there using the custom level share button
		GameObject.Find("Floor").SendMessage("SetIcons",28); // We got into the custom level mode, so this level can display the level editor buttons etc.
		GameObject.Find("Floor").SendMessage("SetIcons",30); // no orb pad - now o0nly the homepad
		GameObject.Find("Floor").SendMessage("SetIcons",44); // The level must have a custom status of at least working
		GameObject.Find("Floor").SendMessage("SetIcons",59); // "Next Level" Button appears in game during custom play
		GameObject.Find("Floor").SendMessage("SetIcons",60); // "Next Level" Button appears in game during custom play

	}

	public  virtual void SetIconsForTesting() {
		GameObject.Find("Floor").SendMessage("SetIcons",17); // This level can only be accessed from the "Customise" Level
		GameObject.Find("Floor").SendMessage("SetIcons",28); // We got into the custom level mode, so this level can display the level editor buttons etc.		
		GameObject.Find("Floor").SendMessage("SetIcons",30); // no orb pad - now o0nly the homepad
		GameObject.Find("Floor").SendMessage("SetIcons",44); // The level must have a custom status of at least working
		GameObject.Find("Floor").SendMessage("SetIcons",59); // "Next Level" Button appears in game during custom play
		GameObject.Find("Floor").SendMessage("SetIcons",60); // "Next Level" Button appears in game during custom play
	}
	
	public virtual void ShowTesting() {									// When viewing a test solution, display relevant text

		GUI.skin = guiSkinBig;
		SetTMatrix();	
		if( gTxt!=string.Empty) {
			SetBP(-19.5f,0,13);
			GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 340, 350 ), gTxt);       	
		}	
	}
	/// <summary>
	/// Confirm box for wiping progress. Cancel and the Escape key both close it without changing
	/// anything.
	/// </summary>
	public  virtual void ShowResetLevels() {					// in "Options", is user sure about resetting levels?

		GUI.skin = guiSkinCustom;
		SetTMatrix();	
		SetSmallBox(string.Empty);
		SetBP(-23.6f,0,-19);
		GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 290, 200 ), "Are you sure you want to reset your progess of levels in this game?");    
		SetBP(8.9f,0,-29.1f);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 140, 60 ), "RESET LEVELS",guiSkinTog.button ) ) {
			// Saved level goes back to 0 and the highest unlocked level to 1, both in PlayerPrefs
			// and in memory, and the done list is emptied and saved.
			PlayerPrefs.SetInt("savedLevel",0);
			FloorScript.GameLevel = 0;
			PlayerPrefs.SetInt("playerMaxLevel",1);
			FloorScript.PlayerMaxLevel = 1;
			FloorScript.LevelsDone.Clear();
			if (!PlayerPrefsT.SetIntArray("savedLevelsDone",FloorScript.LevelsDone)) print ("Can't save level");
			MainLevelScript.optioning = false;
			CameraScript.optionBox = false;
			Time.timeScale = 1F;
			GameObject.Find("Floor").SendMessage("LoadCurrentLevelFast");
			resetlevels = false;
		}
		SetBP(8.8f,0,-36);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 140, 60 ), "Cancel" ) || Input.GetKeyDown("escape")) {
			resetlevels = false;
		}   	
	}	
	/// <summary>
	/// Options menu. Every control writes its setting straight to PlayerPrefs so it persists
	/// without a separate save step.
	/// </summary>
	public virtual void ShowOptions() {										// ugly to the hilt. Afraid so. Feel free to use BP system to make all this a bit less of a mess.. 
		Texture2D icon=null;
		GUI.skin = guiSkinOptions;
		SetTMatrix();	
		SetBigBox("Options");
		SetBP(-17,0,35);
		icon = (CameraScript.guiPlaySounds) ? checkedIcon : uncheckedIcon;
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, checkIconSize, checkIconSize ), icon )) {
			CameraScript.guiPlaySounds = !CameraScript.guiPlaySounds;
			// The ball and main level scripts keep their own sound flags, so all three are updated
			// together.
			BallScript.sounding = CameraScript.guiPlaySounds;
			MainLevelScript.sounding = CameraScript.guiPlaySounds;
			if (CameraScript.guiPlaySounds) PlayerPrefs.SetInt("playerSounds",1); else PlayerPrefs.SetInt("playerSounds",0); 
		}    
		SetBP(-11,0,35.2f);
		GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 400, 50 ), "Play Sounds");    				

		SetBP(-17,0,25);
		GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 400, 50 ), "Smooth Aiming");    	
		icon = uncheckedIcon;
		// Smoothing setting runs from 0 to 4 and maps to Always, 1, 2, 3 seconds and Never. The
		// same number goes into damperTimeMax.
		if (CameraScript.guiDamping == 0) icon = checkedIcon;
		SetBP(-17,0,19);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, checkIconSize, checkIconSize ), icon )) {
			CameraScript.guiDamping=0;
			MainLevelScript.damperTimeMax = CameraScript.guiDamping;
			PlayerPrefs.SetInt("playerDamping",CameraScript.guiDamping); 
		}    
		SetBP(-11,0,19.2f);
		GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 400, 50 ), "Always");    		
		
		icon = uncheckedIcon;
		if (CameraScript.guiDamping == 1) icon = checkedIcon;
		SetBP(-17,0,13);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, checkIconSize, checkIconSize ), icon )) {
			CameraScript.guiDamping=1;
			MainLevelScript.damperTimeMax = CameraScript.guiDamping;
			PlayerPrefs.SetInt("playerDamping",CameraScript.guiDamping); 
		}    
		SetBP(-11,0,13.2f);
		GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 400, 50 ), "1 second");    		
		icon = uncheckedIcon;
		if (CameraScript.guiDamping == 2) icon = checkedIcon;
		SetBP(-17,0,7);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, checkIconSize, checkIconSize ), icon )) {
			CameraScript.guiDamping=2;
			MainLevelScript.damperTimeMax = CameraScript.guiDamping;
			PlayerPrefs.SetInt("playerDamping",CameraScript.guiDamping); 
		}    
		SetBP(-11,0,7.2f);
		GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 400, 50 ), "2 seconds");    			
		icon = uncheckedIcon;
		if (CameraScript.guiDamping == 3) icon = checkedIcon;
		SetBP(-17,0,1);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, checkIconSize, checkIconSize ), icon )) {
			CameraScript.guiDamping=3;
			MainLevelScript.damperTimeMax = CameraScript.guiDamping;
			PlayerPrefs.SetInt("playerDamping",CameraScript.guiDamping); 
		}    
		SetBP(-11,0,1.2f);
		GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 400, 50 ), "3 Seconds");    						
		icon = uncheckedIcon;
		if (CameraScript.guiDamping == 4) icon = checkedIcon;
		SetBP(-17,0,-5);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, checkIconSize, checkIconSize ), icon )) {
			CameraScript.guiDamping=4;
			MainLevelScript.damperTimeMax = CameraScript.guiDamping;
			PlayerPrefs.SetInt("playerDamping",CameraScript.guiDamping); 
		}    		
		SetBP(-11,0,-4.8f);
		GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 400, 50 ), "Never");    			
		
		SetBP(-16,0,-12);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 300, 60 ), "Go To Level" ) ) {
			MainLevelScript.optioning = false;
			CameraScript.optionBox = false;
			Time.timeScale = 1F;
			GameObject.Find("Floor").SendMessage("LevelChoice");
		}  
		SetBP(-16,0,-19);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 300, 60 ), "Make A Level" ) ) {
		    // A custom level needs GameLevel of at least 1, so level 0 is moved up before
		    // InitCustom.
		    if (FloorScript.GameLevel == 0) FloorScript.GameLevel = 1;
			MainLevelScript.optioning = false;
			CameraScript.optionBox = false;
			Time.timeScale = 1F;
			GameObject.Find("Floor").SendMessage("InitCustom");
			// customState must be 0 before SetLevelData0, since the wall rebuild checks
			// customState.
			customState = 0;
			SetLevelData0();
			CameraScript.customBox = true;
		}  
		SetBP(-15.5f,0,-26);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 300, 60 ), "Reset Levels" )) {
			resetlevels = true;
		}    		
		SetBP(-19,0,-33);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 160, 60 ), "Play" )) {
			MainLevelScript.optioning = false;
			CameraScript.optionBox = false;
			Time.timeScale = 1F;
			// In GameState 1, closing options also disables this camera script.
			if (FloorScript.GameState==1) (GetComponent(typeof(CameraScript)) as CameraScript).enabled = false;
		}  
		SetBP(3,0,-33);
		if ( GUI.Button( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 160, 60 ), "Quit" ) ) {
			MainLevelScript.optioning = false;
			CameraScript.optionBox = false;
			Time.timeScale = 1F;
			Application.Quit();
		}   				
	}
	
	public virtual void ShowCustomPlaying() {										// Custom Level Display screen

		GUI.skin = guiSkinBig;
		SetTMatrix();	
		if( gTxt!=string.Empty) {
			SetBP(-19.5f,0,13);
			GUI.Label( new Rect( bPoint.x/tScale, (Screen.height-bPoint.y)/tScale, 340, 350 ), gTxt);       	
		}	
	}
}
