/*
 * Draws two immediate-mode GUI panels: a wall rotation editor and a custom animation offsets
 * panel. Each widget is placed by calling SetBP with a point, then building its Rect from bPoint
 * divided by tScale, with y flipped against Screen.height, so SetBP must run before each Rect.
 * Both panels share the multiClick counter. An invisible button raises it on each click and wraps
 * it past 9 to 0, and from 5 upward each panel switches to an alternate mode with Cancel and APPLY
 * buttons. Buttons hand control to other panels by writing customState, while rotation is written
 * straight onto the "Cube" child of currGO.
 */
using UnityEngine;

public partial class CameraScript : MonoBehaviour
{
	/// <summary>
	/// Below 5 the sliders edit the wall's currWRt angles; from 5 upward they edit the ix, iy and
	/// iz iteration values instead. Unity only allows GUI calls during an OnGUI pass, so this is
	/// only valid from there.
	/// </summary>
	public virtual void ShowRotation ()
	{
		// Only set and read in the iteration branch.
		string str;
		if (multiClick < 5) {
			SetBP (-24.2f, 0, -19.0f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Wall Rotation");
			SetBP (-24.3f, 0, -22.5f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "X Rot: " + currWRtX);
			SetBP (-23.0f, 0, -26.0f);
			// The float from the slider is cast to int, which truncates toward zero (45.7 becomes
			// 45, -0.9 becomes 0), so angles stay whole degrees in -180..180.
			currWRtX = (int)GUI.HorizontalSlider (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 20), currWRtX, -180, 180);
			SetBP (-23.9f, 0, -29.5f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Y Rot: " + currWRtY);
			SetBP (-22.7f, 0, -33.0f);
			currWRtY = (int)GUI.HorizontalSlider (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 20), currWRtY, -180, 180);
			SetBP (-23.6f, 0, -36.5f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Z Rot: " + currWRtZ);
			SetBP (-22.4f, 0, -40.0f);
			currWRtZ = (int)GUI.HorizontalSlider (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 20), currWRtZ, -180, 180);
			// Each arrow is drawn only while its step stays in range, so at 180 only the left
			// arrow shows and the angle can't pass the slider limits.
			if (currWRtX > -180) { // Left buttons
				SetBP (-21.8f, 0, -21.8f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), leftIcon))
					currWRtX--;
			}
			if (currWRtX < 180) { // Right buttons
				SetBP (-3.0f, 0, -21.8f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), rightIcon))
					currWRtX++;
			}
			if (currWRtY > -180) {
				SetBP (-21.6f, 0, -28.8f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), leftIcon))
					currWRtY--;
			}
			if (currWRtY < 180) {
				SetBP (-3.0f, 0, -28.9f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), rightIcon))
					currWRtY++;
			}
			if (currWRtZ > -180) {
				SetBP (-21.4f, 0, -35.8f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), leftIcon))
					currWRtZ--;
			}
			if (currWRtZ < 180) {
				SetBP (-3.0f, 0, -36.0f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), rightIcon))
					currWRtZ++;
			}
			// Runs on every GUI pass while currGO is set, so slider and arrow changes show at
			// once; Unity's Euler applies Z, then X, then Y.
			if (currGO != null)
				currGO.transform.Find ("Cube").rotation = Quaternion.Euler (currWRtX, currWRtY, currWRtZ);
		} else {
			// Same layout as above, drawn with the guiSkinMult skin and bound to the iteration
			// values.
			SetBP (-24.2f, 0, -19.0f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "** Rotate Iteration **", guiSkinMult.label);
			SetBP (-24.3f, 0, -22.5f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "X Rot: " + ix, guiSkinMult.label);
			SetBP (-23.0f, 0, -26.0f);
			ix = (int)GUI.HorizontalSlider (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 20), ix, -180, 180);
			SetBP (-23.9f, 0, -29.5f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Y Rot: " + iy, guiSkinMult.label);
			SetBP (-22.7f, 0, -33.0f);
			iy = (int)GUI.HorizontalSlider (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 20), iy, -180, 180);
			SetBP (-23.6f, 0, -36.5f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Z Rot: " + iz, guiSkinMult.label);
			SetBP (-22.4f, 0, -40.0f);
			iz = (int)GUI.HorizontalSlider (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 20), iz, -180, 180);
			if (ix > -180) { // Left buttons
				SetBP (-21.8f, 0, -21.8f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), leftIcon))
					ix--;
			}
			if (ix < 180) { // Right buttons
				SetBP (-3.0f, 0, -21.8f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), rightIcon))
					ix++;
			}
			if (iy > -180) {
				SetBP (-21.6f, 0, -28.8f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), leftIcon))
					iy--;
			}
			if (iy < 180) {
				SetBP (-3.0f, 0, -28.9f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), rightIcon))
					iy++;
			}
			if (iz > -180) {
				SetBP (-21.4f, 0, -35.8f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), leftIcon))
					iz--;
			}
			if (iz < 180) {
				SetBP (-3.0f, 0, -36.0f);
				if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35, 35), rightIcon))
					iz++;
			}
		}

		// The info label and the invisible toggle button share this point, so the button sits over
		// the label.
		SetBP (4.1f, 0, -19.0f);
		if (multiClick < 5)
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 160), "Rotation ranges from -180 to 180 degrees");
		else {
			// GetCoord also sets txtO as a side effect, so it must run before str is built from
			// txtO.
			string coord = GetCoord(ix, iy, iz);
			str = "Apply iteration\n" + coord + " => " + txtO + " DEG\n+ sym   - full";
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), str, guiSkinMult.label);
		}
		// -1 is set by APPLY below, and this return hides the toggle and the buttons while the
		// value stays -1.
		if (multiClick == -1)
			return;
		// Each click raises the counter: going from 4 to 5 enters iteration mode, and going from 9
		// to 10 wraps to 0, back to normal mode.
		if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), "", guiSkinOptions.button)) {
			multiClick++;
				print (multiClick);
			if (multiClick > 9)
				multiClick = 0;
			// The reset happens only on entering at exactly 5, so the values persist through
			// clicks 6 to 9.
			if (multiClick == 5) {
				ix = 0;
				iy = 0;
				iz = 0;
			}
		}
		if (multiClick == -1)
			return;

		// Done sets customState to 2, which leaves this panel.
		if (multiClick < 5) {
			SetBP (4.0f, 0, -35.7f);
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 48), "Done"))
				customState = 2;
		} else {
			SetBP (4.0f, 0, -29.1f);
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "Cancel", guiSkinMult.button))
				multiClick = 0;
			SetBP (4.0f, 0, -36.0f);
			// Setting -1 before the coroutine starts hides APPLY on later passes, so a second
			// click can't start another run. The ints are passed by value, so slider moves after
			// this point don't reach the coroutine.
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "APPLY", guiSkinMult.button)) {
				multiClick = -1;
				StartCoroutine (ApplyIteration (ix, iy, iz));
			}
		}
	}

	/// <summary>
	/// Tests the parameters in Z, Y, X order, so a later axis overwrites an earlier one and X wins
	/// over Y, and Y over Z. For example, (0, 30, -45) gives "Y" with txtO set from iy, and all
	/// zeros give "X" with txtO "0". The shown text comes from the ix, iy and iz fields, not the
	/// parameters.
	/// </summary>
	public virtual string GetCoord (int x, int y, int z)
	{
		string coord = "X";
		txtO = "0";
		if (z != 0) {
			coord = "Z";
			txtO = iz.ToString ();
		}
		if (y != 0) {
			coord = "Y";
			txtO = iy.ToString ();
		}
		if (x != 0) {
			coord = "X";
			txtO = ix.ToString ();
		}
		return coord;
	}

	/// <summary>
	/// Shows the current custom animation values as buttons, each opening an editor state (28 to
	/// 31) after copying its values into txtX, txtY and txtZ. Both branches draw the same buttons;
	/// normal mode adds Clear and uses the default label skin.
	/// </summary>
	public virtual void ShowCustom ()
	{
		if (multiClick < 5) {
			// The cursor is turned off while the panel is open; Done turns it back on only when
			// editingwall is set.
			cursorLive = false;
			SetBP (-24.2f, 0, -19.0f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), "Custom Animation");
			SetBP (-24.0f, 0, -23.1f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), "Set Offsets");
			SetBP (-23.8f, 0, -27.3f);
			currWPosString = "Pos(" + flFor (currppox) + "," + flFor (currppoy) + "," + flFor (currppoz) + ")";
			// The skin choice compares the built text with its all-zero form, so it depends on how
			// flFor formats zero.
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), currWPosString, (currWPosString != "Pos(0,0,0)") ? guiSkinTog.button : guiSkinCustom.button)) {
				txtX = flFor (currppox);
				txtY = flFor (currppoy);
				txtZ = flFor (currppoz);
				customState = 28;
			}
			SetBP (-23.6f, 0, -31.2f);
			// Rotation values are concatenated without flFor, and no txt fields are filled before
			// switching to state 29.
			currWRtString = "Rot(" + currpprx + "," + currppry + "," + currpprz + ")";
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), currWRtString, (currWRtString != "Rot(0,0,0)") ? guiSkinTog.button : guiSkinCustom.button))
				customState = 29;
			SetBP (-23.4f, 0, -35.1f);
			currWRtString = "Times(" + flFor (currpptt) + "," + flFor (currpptb) + ")";
			// Times has two fields only, so txtZ keeps whatever it held before.
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), currWRtString, (currWRtString != "Times(0,0)") ? guiSkinTog.button : guiSkinCustom.button)) {
				txtX = flFor (currpptt);
				txtY = flFor (currpptb);
				customState = 30;
			}
			SetBP (-23.2f, 0, -38.9f);
			currWRtString = "Delay(" + flFor (currppdi) + "," + flFor (currppdb) + "," + flFor (currppde) + ")";
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), currWRtString, (currWRtString != "Delay(0,0,0)") ? guiSkinTog.button : guiSkinCustom.button)) {
				txtX = flFor (currppdi);
				txtY = flFor (currppdb);
				txtZ = flFor (currppde);
				customState = 31;
			}

			// A custom is valid only when at least one Pos or Rot value is nonzero and both times
			// are above 0. For example, Pos(1,0,0) with Times(2,0) is invalid because currpptb is
			// not above 0. The negated test also rejects NaN.
			currWCustom = true;
			if (currppox == 0 && currppoy == 0 && currppoz == 0 && currpprx == 0 && currppry == 0 && currpprz == 0)
				currWCustom = false;
			else if (currpptt <= 0 || !(currpptb > 0))
				currWCustom = false;
			SetBP (8.9f, 0, -35.1f);
			// Clear is highlighted only for a valid custom; it switches to state 40.
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 140, 35), "Clear", (currWCustom) ? guiSkinTog.button : guiSkinCustom.button))
				customState = 40;

			// When a redo is pending for a wall being edited, UnloadLoad runs first and validity
			// is worked out again afterwards. Only a valid custom makes the wall run
			// AnimateWallForCustom. Clearing redoWall limits this to one run per request.
			if (redoWall && editingwall) {
				UnloadLoad ();
				currWCustom = true;
				if (currppox == 0 && currppoy == 0 && currppoz == 0 && currpprx == 0 && currppry == 0 && currpprz == 0)
					currWCustom = false;
				else if (currpptt <= 0 || !(currpptb > 0))
					currWCustom = false;
				if (currWCustom)
					currGO.SendMessage ("AnimateWallForCustom");
				redoWall = false;
			}
		} else {
			// Alternate mode repeats the same editor buttons but has no Clear button.
			cursorLive = false;
			SetBP (-24.2f, 0, -19.0f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), "Custom Animation", guiSkinMult.label);
			SetBP (-24.0f, 0, -23.1f);
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), "Set Offsets", guiSkinMult.label);
			SetBP (-23.8f, 0, -27.3f);
			currWPosString = "Pos(" + flFor (currppox) + "," + flFor (currppoy) + "," + flFor (currppoz) + ")";
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), currWPosString, (currWPosString != "Pos(0,0,0)") ? guiSkinTog.button : guiSkinCustom.button)) {
				txtX = flFor (currppox);
				txtY = flFor (currppoy);
				txtZ = flFor (currppoz);
				customState = 28;
			}
			SetBP (-23.6f, 0, -31.2f);
			currWRtString = "Rot(" + currpprx + "," + currppry + "," + currpprz + ")";
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), currWRtString, (currWRtString != "Rot(0,0,0)") ? guiSkinTog.button : guiSkinCustom.button))
				customState = 29;
			SetBP (-23.4f, 0, -35.1f);
			currWRtString = "Times(" + flFor (currpptt) + "," + flFor (currpptb) + ")";
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), currWRtString, (currWRtString != "Times(0,0)") ? guiSkinTog.button : guiSkinCustom.button)) {
				txtX = flFor (currpptt);
				txtY = flFor (currpptb);
				customState = 30;
			}
			SetBP (-23.2f, 0, -38.9f);
			currWRtString = "Delay(" + flFor (currppdi) + "," + flFor (currppdb) + "," + flFor (currppde) + ")";
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 300, 35), currWRtString, (currWRtString != "Delay(0,0,0)") ? guiSkinTog.button : guiSkinCustom.button)) {
				txtX = flFor (currppdi);
				txtY = flFor (currppdb);
				txtZ = flFor (currppde);
				customState = 31;
			}

			currWCustom = true;
			if (currppox == 0 && currppoy == 0 && currppoz == 0 && currpprx == 0 && currppry == 0 && currpprz == 0)
				currWCustom = false;
			else if (currpptt <= 0 || !(currpptb > 0))
				currWCustom = false;
			if (redoWall && editingwall) {
				UnloadLoad ();
				currWCustom = true;
				if (currppox == 0 && currppoy == 0 && currppoz == 0 && currpprx == 0 && currppry == 0 && currpprz == 0)
					currWCustom = false;
				else if (currpptt <= 0 || !(currpptb > 0))
					currWCustom = false;
				if (currWCustom)
					currGO.SendMessage ("AnimateWallForCustom");
				redoWall = false;
			}
		}

		// Label for the right column: the validity rule in normal mode, the level-wide question in
		// alternate mode.
		SetBP (9.23f, 0, -19.0f);
		if (multiClick < 5)
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 140, 150), "Both Times and at least 1 Pos or Rot must be set");
		else
			GUI.Label (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 140, 95), "Apply this custom to all walls in level?", guiSkinMult.label);
		// Unlike ShowRotation, this toggle has no -1 check and resets nothing; each click raises
		// multiClick and wraps it from 10 to 0.
		if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), "", guiSkinOptions.button)) {
			multiClick++;
						print (multiClick);
			if (multiClick > 9)
				multiClick = 0;
		}

		if (multiClick < 5) {
			SetBP (8.85f, 0, -39.0f);
			// When editing a wall, Done reloads through UnloadLoad, destroys currGO2 if present
			// and restores the cursor; either way it returns to state 2.
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 140, 35), "Done")) {
				if (editingwall) {
					UnloadLoad ();
					if (currGO2 != null)
						Destroy (currGO2);
					cursorLive = true;
				}
				customState = 2;
			}
		} else {
			SetBP (8.85f, 0, -29.1f);
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 140, 60), "Cancel", guiSkinMult.button)) {
				multiClick = 0;				
			}
			SetBP (8.85f, 0, -36.0f);
			// APPLY calls ApplyAllLevelCustom and leaves multiClick unchanged here, so the panel
			// stays in alternate mode unless that method changes it.
			if (GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 140, 60), "APPLY", guiSkinMult.button)) {
				ApplyAllLevelCustom ();
			}
		}
	}
}
