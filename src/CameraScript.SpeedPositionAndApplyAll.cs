/*
 * Draws the wall speed and wall position editing panels with Unity's immediate-mode GUI, and holds
 * the routines that push one value onto every wall of the current custom level. Each widget is
 * placed by calling SetBP and then reading bPoint, with y flipped against Screen.height and both
 * axes divided by tScale. multiClick, raised by an invisible clicker button, switches each panel
 * between single-wall editing (0 to 4) and an apply-to-all view (5 to 9). The apply routines
 * rewrite matching entries in FloorScript's wall lists, then call SaveWallsToFile and
 * SetLevelData0, reset multiClick and set customState to 1.
 */
using UnityEngine;
using System.Collections;

public partial class CameraScript : MonoBehaviour
{
	/// <summary>
	/// Immediate-mode GUI rebuilds the widgets on every call, so the text, button and slider keep
	/// their values only through fields such as txtX, int1 and currWSpeed. A rebuild of the edited
	/// wall happens in the same call that changes the speed. The two multiClick branches share the
	/// same logic and differ only in using guiSkinMult styles.
	/// </summary>
	public virtual void ShowSpeed()
	{
		if(multiClick < 5)
		{
			SetBP(-24.2f, 0, -19);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255f, 25f), "Wall Speed");
			SetBP(-24, 0, -23.2f);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160f, 35f), "Speed + or -");
			// A speed with a fractional part, such as 2.5, can't be shown by the whole-number
			// slider, so text entry is forced on; nothing in this method sets finetuning back to
			// false.
			if(currWSpeed % 1 != 0 ) finetuning = true;
			cursorLive = false;
			if (finetuning == true)
			{
				SetBP(-6.3f, 0, -23.2f);
				// txtO keeps the text from before this call's edit, so an unusable entry can be
				// put back below.
				txtO = txtX;
				print ("hello");
				print (txtX);
				txtX = GUI.TextField (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90f, 40f), txtX);
				// float1 is only a comparison value: when the text already parses to the current
				// speed, the nested if skips all handling, including both else branches, which
				// bind to the inner TryParse.
				float.TryParse(txtX, out float1);
				if (float1 != currWSpeed)
					if (float.TryParse(txtX, out currWSpeed))
				{
					// Clamp to the -10..10 range the help text states; typing 25 stores 10, and
					// flFor rewrites the text so the field shows the clamped value on the next
					// call.
					if(currWSpeed < -10) currWSpeed = -10;
					if(currWSpeed > 10) currWSpeed = 10;
					txtX = flFor(currWSpeed);
					
					if(editingwall == true) redoWall = true;
				}
				else if(txtX != string.Empty && txtX != "." && txtX != "-" && txtX != "-.") txtX = txtO;
				else
				{
					// Reached for empty text or a partial number ("." "-" "-."); the text is left
					// as typed so entry can go on, while the speed counts as 0 in the meantime.
					currWSpeed = 0;
					if(editingwall == true) redoWall = true;
				}
			}
			else
			{
				SetBP(-6.3f, 0, -23.2f);
				// Clicking the value button switches to text entry, seeded with the current speed.
				if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90f, 40f), flFor(currWSpeed)))
				{
					txtX = flFor(currWSpeed);
					finetuning = true;
				}
				SetBP(-22.8f, 0, -29.5f);
				// The slider returns a float from -10 to 10; the int cast truncates toward zero,
				// so 3.7 gives 3 and -3.7 gives -3, which keeps slider speeds whole.
				int1 = (int)GUI.HorizontalSlider(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235f, 40f), int1, -10f, 10f);
				// redoWall is raised here even when no wall is being edited, but the rebuild below
				// also needs editingwall.
				if (currWSpeed != int1)
				{
					redoWall = true;
					currWSpeed = int1;
				}
			}
			if(redoWall == true && editingwall == true)
			{
				// UnloadLoad runs first; with speed 0 nothing else follows, so the "move" clip is
				// not started.
				UnloadLoad();
				
				//build wall
				if(currWSpeed != 0)
				{
					// The shift of 40 units toward negative X is relative to the object's current
					// position, and is done before the child Cube's "move" clip gets the speed and
					// starts.
					currGO.transform.position = currGO.transform.position - Vector3.right * 40;
					
					// AnimationState.speed scales playback rate, so a negative speed plays the
					// clip backwards.
					currGO.transform.Find("Cube").GetComponent<Animation>()["move"].speed = currWSpeed;
					currGO.transform.Find("Cube").GetComponent<Animation>().Play("move");
					
					// No second wall is built while viewing one.
					if(currGO2 != null) {
					currGO2.transform.position = currGO2.transform.position - Vector3.right * 40;
					
					currGO2.transform.Find("Cube").GetComponent<Animation>()["move"].speed = currWSpeed;
					currGO2.transform.Find("Cube").GetComponent<Animation>().Play("move");
					}
					
				}
				// Cleared so the rebuild happens once per change rather than on every GUI call.
				redoWall = false;
			}
		}
		else
		{
			// Same logic as the branch above, drawn with guiSkinMult styles for the apply-to-all
			// view.
			SetBP(-24.2f, 0, -19);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255f, 25f), "Wall Speed", guiSkinMult.label);
			SetBP(-24, 0, -23.2f);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160f, 35f), "Speed + or -", guiSkinMult.label);
			if(currWSpeed % 1 != 0 ) finetuning = true;
			cursorLive = false;
			if (finetuning == true)
			{
				SetBP(-6.3f, 0, -23.2f);
				txtO = txtX;
				txtX = GUI.TextField (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90f, 40f), txtX, guiSkinMult.textField);
				float.TryParse(txtX, out float1);
				if (float1 != currWSpeed)
					if (float.TryParse(txtX, out currWSpeed))
				{
					if(currWSpeed < -10) currWSpeed = -10;
					if(currWSpeed > 10) currWSpeed = 10;
					txtX = flFor(currWSpeed);
					
					if(editingwall == true) redoWall = true;
				}
				else if(txtX != string.Empty && txtX != "." && txtX != "-" && txtX != "-.") txtX = txtO;
				else
				{
					currWSpeed = 0;
					if(editingwall == true) redoWall = true;
				}
			}
			else
			{
				SetBP(-6.3f, 0, -23.2f);
				if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90f, 40f), flFor(currWSpeed), guiSkinMult.button))
				{
					txtX = flFor(currWSpeed);
					finetuning = true;
				}
				SetBP(-22.8f, 0, -29.5f);
				int1 = (int)GUI.HorizontalSlider(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235f, 40f), int1, -10f, 10f);
				if (currWSpeed != int1)
				{
					redoWall = true;
					currWSpeed = int1;
				}
			}
			if(redoWall == true && editingwall == true)
			{
				UnloadLoad();
				
				//build wall
				if(currWSpeed != 0)
				{
					currGO.transform.position = currGO.transform.position - Vector3.right * 40;
					
					currGO.transform.Find("Cube").GetComponent<Animation>()["move"].speed = currWSpeed;
					currGO.transform.Find("Cube").GetComponent<Animation>().Play("move");

					// No second wall is built while viewing one.
					if(currGO2 != null) {
					currGO2.transform.position = currGO2.transform.position - Vector3.right * 40;
					
					currGO2.transform.Find("Cube").GetComponent<Animation>()["move"].speed = currWSpeed;
					currGO2.transform.Find("Cube").GetComponent<Animation>().Play("move");
					}
					
				}
				redoWall = false;
			}
		}
		// The clicker is an empty-text button in guiSkinOptions style over the help text; it steps
		// multiClick and wraps it after 9, so five clicks open the apply-to-all view and five more
		// close it.
		SetBP(4.1f, 0, -19);
		//clicker
		if(GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 95f), string.Empty, guiSkinOptions.button))
		{
			multiClick++;
			print(multiClick);
			if(multiClick > 9) multiClick = 0;
		}
		if(multiClick < 5)
			{
				SetBP(4.1f, 0, -19);
				GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 160f), "Speed ranges from\n-10 to 10");
				SetBP(4, 0, -35.7f);
				// Done leaves the panel: when a wall is being edited it calls UnloadLoad, destroys
				// currGO2 if present and gives the cursor back; customState becomes 2 either way.
				if(GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 48f), "Done"))
				{
					if(editingwall == true)
					{
						UnloadLoad();
						if(currGO2 != null) Destroy(currGO2);
						cursorLive = true;
					}
					customState = 2;
				}
			}
			else
			{
				SetBP(4.1f, 0, -19);
				GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 95f), "Apply this speed to all walls in level?", guiSkinMult.label);
				SetBP(4, 0, -29.1f);
				// Cancel only returns to the single-wall view; the speed stays as it is.
				if(GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 60f), "Cancel", guiSkinMult.button)) 
					multiClick = 0;
				SetBP(4, 0, -36);
				if(GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 60f), "APPLY", guiSkinMult.button))
				{
					// The current speed, whether set by slider or text, reaches ApplyAllLevelSpeed
					// through fx.
					fx = currWSpeed;
					ApplyAllLevelSpeed(fx);
				}
			}
	}
	/// <summary>
	/// Edits the wall position through three text fields and nudge buttons, moving currGO as soon
	/// as a field parses. In the apply-to-all view the same fields hold an offset that is parsed
	/// only when APPLY is pressed.
	/// </summary>
	public virtual void ShowPosition()
	{
		cursorLive = false;
		if(multiClick < 5)
		{
			SetBP(-24.2f, 0, -19);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255f, 35f), "Wall Position");
			SetBP(-24, 0, -24);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 80f, 35f), "X Pos");
			SetBP(-10.6f, 0, -24.2f);
			txtO = txtX;
			txtX = GUI.TextField(new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90f, 30f), txtX);
			// Nothing happens while the text matches flFor of the stored X; otherwise a parsable
			// entry is rounded to hundredths, e.g. 3.456 gives Mathf.Round(345.6) / 100 = 3.46.
			if(txtX != flFor(currWPosX))
				if( float.TryParse (txtX, out float1) == true)
			{
				currWPosX = Mathf.Round(float1 * 100) / 100;
				// bPoint is recomputed at the wall position raised 5 units, so the 50x50
				// windowRect below is centred on that point in GUI coordinates; dTrans is lifted
				// to the same height.
				SetBP(currWPosX, currWPosY + 5, currWPosZ);
				Vector3 dPos = dTrans.position;
				dPos.y = currWPosY + 5;
				dTrans.position = dPos;
				
				currGO.transform.position = new Vector3(currWPosX, currWPosY, currWPosZ);
				
				windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale - 25, 50f, 50f);
			}
			else if(txtX != string.Empty && txtX != "-" && txtX != "." && txtX != "-.") txtX = txtO;
			else if(currWPosX != 0)
			{
				// Empty or partial text resets X to 0 and moves the wall there only once: after
				// that currWPosX is 0 and this branch does nothing.
				currWPosX = 0;
				SetBP(currWPosX, currWPosY + 5, currWPosZ);
				
				Vector3 dPos = dTrans.position;
				dPos.y = currWPosY + 5;
				dTrans.position = dPos;
				
				currGO.transform.position = new Vector3(currWPosX, currWPosY, currWPosZ);
				windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale - 25, 50f, 50f);
			}
			SetBP(-23.7f, 0, -30.1f);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 80f, 35f), "Y Pos");
			SetBP(-10.6f, 0, -30.3f);
			txtO = txtY;
			txtY = GUI.TextField(new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90f, 30f), txtY);
			// Y follows the same rules as X; since the marker height is always currWPosY + 5, this
			// is the axis that moves dTrans up or down.
			if(txtY != flFor(currWPosY))
				if( float.TryParse (txtY, out float1) == true)
			{
				currWPosY = Mathf.Round(float1 * 100) / 100;
				SetBP(currWPosX, currWPosY + 5, currWPosZ);
				Vector3 dPos = dTrans.position;
				dPos.y = currWPosY + 5;
				dTrans.position = dPos;
				
				currGO.transform.position = new Vector3(currWPosX, currWPosY, currWPosZ);
				windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale - 25, 50f, 50f);
			}
			else if(txtY != string.Empty && txtY != "-" && txtY != "." && txtY != "-.") txtY = txtO;
			else if(currWPosY != 0)
			{
				currWPosY = 0;
				SetBP(currWPosX, currWPosY + 5, currWPosZ);
				Vector3 dPos = dTrans.position;
				dPos.y = currWPosY + 5;
				dTrans.position = dPos;
				currGO.transform.position = new Vector3(currWPosX, currWPosY, currWPosZ);
				windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale - 25, 50f, 50f);
			}
			
			SetBP(-23.4f, 0, -36.2f);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 80f, 35f), "Z Pos");
			SetBP(-10.5f, 0, -36.4f);
			txtO = txtZ;
			txtZ = GUI.TextField(new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90f, 30f), txtZ);
			// Z follows the same rules as X.
			if(txtZ != flFor(currWPosZ))
				if( float.TryParse (txtZ, out float1) == true)
			{
				currWPosZ = Mathf.Round(float1 * 100) / 100;
				SetBP(currWPosX, currWPosY + 5, currWPosZ);
				Vector3 dPos = dTrans.position;
				dPos.y = currWPosY + 5;
				dTrans.position = dPos;
				
				currGO.transform.position = new Vector3(currWPosX, currWPosY, currWPosZ);
				
				windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale - 25, 50f, 50f);
			}
			else if(txtZ != string.Empty && txtZ != "-" && txtZ != "." && txtZ != "-.") txtZ = txtO;
			else if(currWPosZ != 0)
			{
				currWPosZ = 0;
				SetBP(currWPosX, currWPosY + 5, currWPosZ);
				Vector3 dPos = dTrans.position;
				dPos.y = currWPosY + 5;
				dTrans.position = dPos;
				
				currGO.transform.position = new Vector3(currWPosX, currWPosY, currWPosZ);
				windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale - 25, 50f, 50f);
			}
			//left
			SetBP(-14.8f, 0, -23.9f);
			if ( GUI.Button ( new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35f, 35f), leftIcon ) )
			{
				// Nudge buttons step by 0.01 and round again to hundredths to drop float error the
				// step can add. They change only the stored value and its text; currGO is moved
				// only by the text-field handling above.
				currWPosX = currWPosX - .01f; currWPosX = (Mathf.Round(currWPosX * 100)) / 100f; txtX = currWPosX.ToString(); 
			}
			SetBP(-0.6f, 0, -23.9f);
			if ( GUI.Button ( new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35f, 35f), rightIcon ) )
			{
				currWPosX = currWPosX + .01f; currWPosX = (Mathf.Round(currWPosX * 100)) / 100f; txtX = currWPosX.ToString();
			}
			
			SetBP(-14.7f, 0, -30);
			if ( GUI.Button ( new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35f, 35f), leftIcon ) )
			{
				currWPosY = currWPosY - .01f; currWPosY = (Mathf.Round(currWPosY * 100)) / 100f; txtY = currWPosY.ToString();
			}
			SetBP(-0.6f, 0, -30);
			if ( GUI.Button ( new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35f, 35f), rightIcon ) )
			{
				currWPosY = currWPosY + .01f; currWPosY = (Mathf.Round(currWPosY * 100)) / 100f; txtY = currWPosY.ToString();
			}
			
			SetBP(-14.7f, 0, -36.2f);
			if ( GUI.Button ( new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35f, 35f), leftIcon ) )
			{
				currWPosZ = currWPosZ - .01f; currWPosZ = (Mathf.Round(currWPosZ * 100)) / 100f; txtZ = currWPosZ.ToString();
			}
			SetBP(-0.6f, 0, -36.2f);
			if ( GUI.Button ( new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 35f, 35f), rightIcon ) )
			{
				currWPosZ = currWPosZ + .01f; currWPosZ = (Mathf.Round(currWPosZ * 100)) / 100f; txtZ = currWPosZ.ToString();
			}
			
		}
		else
		{
			// Apply-to-all view: the fields hold the offset as free text, with no parsing or
			// movement until APPLY.
			SetBP(-24.2f, 0, -19);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255f, 35f), "** Wall Position **", guiSkinMult.label);
			SetBP(-24, 0, -24);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160f, 35f), "X Coordinate", guiSkinMult.label);
			SetBP(-6.3f, 0, -24.2f);
			txtX = GUI.TextField(new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90f, 30f), txtX, guiSkinMult.textField);
			SetBP(-23.7f, 0, -30.1f);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160f, 35f), "Y Coordinate", guiSkinMult.label);
			SetBP(-6.3f, 0, -30.3f);
			txtY = GUI.TextField(new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90f, 30f), txtY, guiSkinMult.textField);
			
			SetBP(-23.4f, 0, -36.2f);
			GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160f, 35f), "Z Coordinate", guiSkinMult.label);
			SetBP(-6.2f, 0, -36.4f);
			txtZ = GUI.TextField(new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90f, 30f), txtZ, guiSkinMult.textField);
		}
		
		SetBP(4.1f, 0, -19);
		// The help label and the clicker share the same top-left point, so the clicker sits over
		// the text.
		if(multiClick < 5)GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 160f), "The regular play area is\nX -20 to 20\nand\nZ -40 to 40");
		else GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 95f), "Apply this offset to all walls in level?", guiSkinMult.label);
		//clicker
		if(GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 95f), string.Empty, guiSkinOptions.button))
		{
			multiClick++;
			print(multiClick);
			// Wrapping past 9 returns to position editing, so the fields are refilled from the
			// stored coordinates that the offset view overwrote.
			if(multiClick > 9)
			{
				txtX = currWPosX.ToString(); txtY = currWPosY.ToString(); txtZ = currWPosZ.ToString();
				multiClick = 0;
			}
			// On entering the offset view the fields are cleared to "0", so APPLY without edits
			// passes a zero offset.
			if(multiClick == 5)
			{
				txtX = "0"; txtY = "0"; txtZ = "0";
			}
		}
		if(multiClick < 5)
		{
			SetBP(4, 0, -35.7f);
			if(GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 48f), "Done"))
			{
				// Done calls EW2 only when a wall object exists, then sets customState to 2.
				if(currGO != null) EW2();
				customState = 2;
			}
		}
		else
		{
			SetBP(4, 0, -29.1f);
			if(GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 60f), "Cancel", guiSkinMult.button)) 
			{
				// Cancel puts back the position text that the offset view replaced.
				txtX = currWPosX.ToString(); txtY = currWPosY.ToString(); txtZ = currWPosZ.ToString();
				multiClick = 0;
			}
			SetBP(4, 0, -36);
			if(GUI.Button (new Rect (bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187f, 60f), "APPLY", guiSkinMult.button))
			{
				// float.TryParse writes 0 on failure, so an unparsable field gives a zero offset;
				// parsed values are rounded to hundredths like the position fields.
				fx = 0;
				fy = 0;
				fz = 0;
				if(float.TryParse(txtX, out fx)) fx = Mathf.Round(fx * 100) / 100;
				if(float.TryParse(txtY, out fy)) fy = Mathf.Round(fy * 100) / 100;
				if(float.TryParse(txtZ, out fz)) fz = Mathf.Round(fz * 100) / 100;
				ApplyAllLevelOffsets(fx, fy, fz);
			}
		}
	}
	
	/// <summary>
	/// Coroutine that turns the current wall step by step about one axis, calling ErectWall after
	/// each step, then saves. x, y and z only choose the axis through GetCoord and end it at once
	/// when all are zero; the per-step angle comes from the ix, iy or iz field of that axis, which
	/// must be non-zero because the step count is an integer division by it.
	/// </summary>
	public virtual IEnumerator ApplyIteration(int x, int y, int z)
	{
		if(x == 0 && y == 0 && z == 0) yield break;
		int add = 0;
		string axis = GetCoord(x, y, z);
		float div;
		int end;
		float step;
		
		// SaveWallToList runs once, before the rotation loop; the loop itself only calls
		// ErectWall.
		SaveWallToList();
		
		if(axis == "X")
		{
			add = ix;
			// Integer division: ix = 10 gives end = div = 18, step = 2/18 ≈ 0.11 s, and 17 passes
			// turning 170° in about 1.9 s. A negative ix uses 360 instead: ix = -10 gives end =
			// div = 36 and 35 steps of -10°, -350° in about 1.9 s.
			end = (180 / ix);
			div = (180 / ix);
			if(ix < 0)
			{
				end = (0 - 360 / ix);
				div = (0 - 360) / ix;
			}
			step = 2 / div;
			print(step);
			for(int j = 0; j < end - 1; j++)
			{
				currWRtX += add;
				// Wrapping keeps the angle strictly between -360 and 360: 350 + 20 = 370 becomes
				// 10.
				if(currWRtX >= 360) currWRtX = currWRtX - 360;
				if(currWRtX <= -360) currWRtX = currWRtX + 360;
				ErectWall(new Vector3(currWPosX, currWPosY, currWPosZ));
				yield return new WaitForSeconds (step);	
			}
		}
		else if(axis == "Y")
		{
			add = iy;
			end = (180 / iy);
			div = (180 / iy);
			if(iy < 0)
			{
				end = (0 - 360 / iy);
				div = (0 - 360) / iy;
			}
			step = 2 / div;
			print(step);
			for(int j = 0; j < end - 1; j++)
			{
				currWRtY += add;
				if(currWRtY >= 360) currWRtY = currWRtY - 360;
				if(currWRtY <= -360) currWRtY = currWRtY + 360;
				ErectWall(new Vector3(currWPosX, currWPosY, currWPosZ));
				yield return new WaitForSeconds (step);	
			}
		}
		else if(axis == "Z")
		{
			add = iz;
			end = (180 / iz);
			div = (180 / iz);
			if(iz < 0)
			{
				end = (0 - 360 / iz);
				div = (0 - 360) / iz;
			}
			step = 2 / div;
			print(step);
			for(int j = 0; j < end - 1; j++)
			{
				currWRtZ += add;
				if(currWRtZ >= 360) currWRtZ = currWRtZ - 360;
				if(currWRtZ <= -360) currWRtZ = currWRtZ + 360;
				ErectWall(new Vector3(currWPosX, currWPosY, currWPosZ));
				yield return new WaitForSeconds (step);	
			}
		}
		// Saving and the reset below also run when GetCoord names none of X, Y or Z; the
		// two-second pause comes between saving and SetLevelData0.
		SaveWallsToFile();
		yield return new WaitForSeconds(2);
		
		SetLevelData0();
		multiClick = 0;
		customState = 1;
	}
	/// <summary>
	/// Copies the eleven curr pp values onto every straight and curved custom wall whose level
	/// equals currCustomLevel, then saves and resets like the other apply routines. CustomWalls is
	/// walked only when FloorScript.CWs is non-empty, and CustomCurvedWalls only when
	/// FloorScript.CCWs is.
	/// </summary>
	public virtual void ApplyAllLevelCustom()
	{
		int j;
		Wall cw;
		WallCurved cw3;
		if(FloorScript.CWs.Count > 0)
		{
			for(j = 0; j < FloorScript.CustomWalls.Count; j++)
				if(FloorScript.CustomWalls[j].level == currCustomLevel)
				{
					// Copy, edit and store back: if Wall is a struct the list indexer returns a
					// copy, and without the final assignment the edits would be lost.
					cw = FloorScript.CustomWalls[j];
					cw.ppox = currppox;
					cw.ppoy = currppoy;
					cw.ppoz = currppoz;
					cw.pprx = currpprx;
					cw.ppry = currppry;
					cw.pprz = currpprz;
					cw.ppdi = currppdi;
					cw.pptt = currpptt;
					cw.pptb = currpptb;
					cw.ppdb = currppdb;
					cw.ppde = currppde;
					FloorScript.CustomWalls[j] = cw;
				}
		}
		if(FloorScript.CCWs.Count > 0)
		{
			for(j = 0; j < FloorScript.CustomCurvedWalls.Count; j++)
				if(FloorScript.CustomCurvedWalls[j].level == currCustomLevel)
				{
					cw3 = FloorScript.CustomCurvedWalls[j];
					cw3.ppox = currppox;
					cw3.ppoy = currppoy;
					cw3.ppoz = currppoz;
					cw3.pprx = currpprx;
					cw3.ppry = currppry;
					cw3.pprz = currpprz;
					cw3.ppdi = currppdi;
					cw3.pptt = currpptt;
					cw3.pptb = currpptb;
					cw3.ppdb = currppdb;
					cw3.ppde = currppde;
					FloorScript.CustomCurvedWalls[j] = cw3;
				}
		}
		// Saving comes before SetLevelData0; multiClick returns to 0 so the next panel opens in
		// the single-wall view.
		SaveWallsToFile();
		SetLevelData0();
		multiClick = 0;
		customState = 1;
	}
	/// <summary>
	/// Same pattern as ApplyAllLevelCustom, writing sp into bob for every wall of currCustomLevel;
	/// sp is stored as given, without clamping.
	/// </summary>
	public virtual void ApplyAllLevelBob(float sp)
	{
		int j;
		Wall cw;
		WallCurved cw3;
		if(FloorScript.CWs.Count > 0)
		{
			for(j = 0; j < FloorScript.CustomWalls.Count; j++)
				if(FloorScript.CustomWalls[j].level == currCustomLevel)
				{
					cw = FloorScript.CustomWalls[j];
					cw.bob = sp;
					FloorScript.CustomWalls[j] = cw;
				}
		}
		if(FloorScript.CCWs.Count > 0)
		{
			for(j = 0; j < FloorScript.CustomCurvedWalls.Count; j++)
				if(FloorScript.CustomCurvedWalls[j].level == currCustomLevel)
				{
					cw3 = FloorScript.CustomCurvedWalls[j];
					cw3.bob = sp;
					FloorScript.CustomCurvedWalls[j] = cw3;
				}
		}
		SaveWallsToFile();
		SetLevelData0();
		multiClick = 0;
		customState = 1;
	}
	/// <summary>
	/// Same pattern, writing sp into rot for every wall of currCustomLevel.
	/// </summary>
	public virtual void ApplyAllLevelRotate(float sp)
	{
		int j;
		Wall cw;
		WallCurved cw3;
		if(FloorScript.CWs.Count > 0)
		{
			for(j = 0; j < FloorScript.CustomWalls.Count; j++)
				if(FloorScript.CustomWalls[j].level == currCustomLevel)
				{
					cw = FloorScript.CustomWalls[j];
					cw.rot = sp;
					FloorScript.CustomWalls[j] = cw;
				}
		}
		if(FloorScript.CCWs.Count > 0)
		{
			for(j = 0; j < FloorScript.CustomCurvedWalls.Count; j++)
				if(FloorScript.CustomCurvedWalls[j].level == currCustomLevel)
				{
					cw3 = FloorScript.CustomCurvedWalls[j];
					cw3.rot = sp;
					FloorScript.CustomCurvedWalls[j] = cw3;
				}
		}
		SaveWallsToFile();
		SetLevelData0();
		multiClick = 0;
		customState = 1;
	}
	/// <summary>
	/// Same pattern, writing sp into spn for every wall of currCustomLevel.
	/// </summary>
	public virtual void ApplyAllLevelSpin(float sp)
	{
		int j;
		Wall cw;
		WallCurved cw3;
		if(FloorScript.CWs.Count > 0)
		{
			for(j = 0; j < FloorScript.CustomWalls.Count; j++)
				if(FloorScript.CustomWalls[j].level == currCustomLevel)
				{
					cw = FloorScript.CustomWalls[j];
					cw.spn = sp;
					FloorScript.CustomWalls[j] = cw;
				}
		}
		if(FloorScript.CCWs.Count > 0)
		{
			for(j = 0; j < FloorScript.CustomCurvedWalls.Count; j++)
				if(FloorScript.CustomCurvedWalls[j].level == currCustomLevel)
				{
					cw3 = FloorScript.CustomCurvedWalls[j];
					cw3.spn = sp;
					FloorScript.CustomCurvedWalls[j] = cw3;
				}
		}
		SaveWallsToFile();
		SetLevelData0();
		multiClick = 0;
		customState = 1;
	}
}
