/*
 * Draws two immediate-mode GUI panels on each GUI pass: one edits a curved wall's radius,
 * thickness, angles, height and bottom, and the other edits a box wall's width, height and
 * thickness. Both panels switch to a copy-offset panel while multiClick is 5 to 9. Every widget
 * rectangle is built from bPoint after a SetBP call, divided by tScale, with Y flipped against
 * Screen.height. Text fields save their previous text in txtO so an unparsable edit can be put
 * back, and accepted numbers are rounded to two decimals. The curved panel collects changes in
 * redoWall and rebuilds once per pass, while the box panel writes scale straight onto the wall's
 * "Cube" child.
 */
using UnityEngine;

public partial class CameraScript : MonoBehaviour
{
	/// <summary>
	/// Curved-wall editor. Derived values are recomputed only when a field's text no longer matches
	/// its formatted value, so a redraw with no edit changes nothing.
	/// </summary>
	public virtual void ShowCurveSize()
	{
		string s;
        // multiClick 0 to 4 shows the size editor and 5 to 9 shows the copy-offset panel; -1 hides
        // the counter button further down.
        if( multiClick < 5)
        {
		    SetBP( -24.2f, 0, -19);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 35), "Curved Wall Size");
	        SetBP( -24, 0, -22);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Radius");
            // The negated test also catches NaN, not only negative thickness.
            if( !(currWDTH >= 0))
                currWDTH = 0;
            // Once the radius button below is clicked, finetuning swaps the button and slider for
            // a free text field. This method never clears the flag.
            if( finetuning)
            {
		        SetBP( -6.3f, 0, -22.2f);
		        // Save the text from before this pass's edit so invalid input can be reverted
		        // below.
		        txtO = txtX;
		        txtX = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtX);
                // Keep the old radius, because TryParse writes straight into currR2 and only a
                // real change should recompute the inner radius.
                float1 = currR2;
                // flFor(currR2) is the text already shown for the current value, so a match (for
                // example right after the reformat below) skips parsing.
                if( txtX != flFor( currR2))
                    if( float.TryParse( txtX, out currR2))
                    {
                        if( float1 != currR2)
                        {
                            // Example: typed 3.456 with thickness 1 gives radius 3.46 and inner
                            // radius 2.46; with radius 0.5 and thickness 1 the inner radius -0.5
                            // is clamped to 0.
                            currR2 = Mathf.Abs( currR2);
                            currR2 = Mathf.Round( currR2*100)/100;
			                currR1 = currR2-currWDTH;
			                currR1 = Mathf.Round( currR1*100)/100;
			                if( !(currR1 >= 0))
				                currR1 = 0;
                            // Rewrite the field in canonical form so the next pass matches flFor
                            // and does not parse again.
                            txtX = flFor(currR2);
				            if( editingwall)
					            redoWall = true;
                        }
			        }
			        else if( txtX != string.Empty && txtX != ".")
                        txtX = txtO;
                    else
                        if( currR2 != 0.1f)
                        {
				            // An empty field or a lone "." is treated as in-progress input and
				            // snaps the radius to 0.1. Here redoWall is set even when no wall is
				            // being edited; it is acted on only when editingwall is true.
				            currR2 = 0.1f;
				            currR1 = 0.1f-currWDTH;
				            currR1 = Mathf.Round( currR1*100)/100;
			                if( !(currR1 >= 0))
				                currR1 = 0;
				            redoWall = true;
			            }
            }
            else
            {
		        SetBP( -6.3f, 0, -22.2f);
			    // The button shows the current radius; clicking it seeds txtX with that value and
			    // enters text entry.
			    if( GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), flFor(currR2)))
                {
				    txtX = flFor(currR2);
				    finetuning = true;
			    }
			    // The slider tops out at 25 unless the radius is already larger, so a typed radius
			    // of 40 stays in range 0.5..40 instead of being clamped.
			    maxValue = (currR2 <= 25 ? 25 : currR2);
		        SetBP( -22.8f, 0, -26);
			    float1 = currR2;
			    currR2 = GUI.HorizontalSlider (new Rect (bPoint.x/tScale, (Screen.height - bPoint.y)/tScale, 235, 20), 
			                                   currR2, 0.5f, maxValue);
			    // Slider output is rounded to two decimals before comparing, so tiny drags that
			    // round to the same value do not trigger a rebuild.
			    currR2 = Mathf.Round( currR2*100)/100;
			    if( float1 != currR2)
			    {
				    currR1 = currR2-currWDTH;
				    if( !(currR1 >= 0))
					    currR1 = 0;
				    redoWall = true;
			    }
			}
	        SetBP( -23.7f, 0, -28.2f);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Thick (1)");
	        SetBP( -6.3f, 0, -28.4f);
		    txtO = txtY;
		    // Thickness is always a text field and follows the same parse, revert or zero rules as
		    // the radius field.
		    txtY = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtY);
			if( txtY != flFor( currWDTH))
			    if( float.TryParse( txtY, out float1))
			    {
                    // Negative thickness becomes positive. Changing it also recomputes the inner
                    // radius from the current outer radius.
                    currWDTH = Mathf.Abs( float1);
                    currWDTH = Mathf.Round( currWDTH*100)/100;
			        currR1 = currR2-currWDTH;
			        currR1 = Mathf.Round( currR1*100)/100;
			        if( !(currR1 >= 0))
				        currR1 = 0;
			        if( editingwall)
				        redoWall = true;
			    }
			    else if( txtY != string.Empty && txtY != ".")
			    	txtY = txtO;
			    else
				    if( currWDTH != 0)
				    {
				        currWDTH = 0;
			            currR1 = currR2-currWDTH;
			            currR1 = Mathf.Round( currR1*100)/100;
			            if( !(currR1 >= 0))
				            currR1 = 0;
				        if( editingwall)
					        redoWall = true;
				    }
	        SetBP( -23.7f, 0, -32.1f);

		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 125, 35), "SA " + currSA);
	        SetBP( -22.7f, 0, -35.1f);
			// Angles are stored in degrees but edited in steps of 15: the slider runs 0..24 (0 to
			// 360 degrees). Example: currSA 95 gives int1 6, the slider returns 6, and 90 != 95
			// snaps currSA to 90 and sets redoWall.
			int1 = (int)(currSA/15);
			int1 = (int)GUI.HorizontalSlider (new Rect (bPoint.x/tScale, (Screen.height - bPoint.y)/tScale, 115, 20), int1, 0, 24);
			if( int1*15 != currSA)
			{
				currSA = int1*15;
				redoWall = true;
			}
	        SetBP( -9.8f, 0, -32.1f);

		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 125, 35), "EA " + currEA);
	        SetBP( -8.8f, 0, -35.1f);
			int1 = (int)(currEA/15);
			int1 = (int)GUI.HorizontalSlider (new Rect (bPoint.x/tScale, (Screen.height - bPoint.y)/tScale, 115, 20), int1, 0, 24);
			if( int1*15 != currEA)
			{
				currEA = int1*15;
				redoWall = true;
			}
		    SetBP( -23.4f, 0, -37.2f);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 40, 35), "Ht");
		    SetBP( -19, 0, -37.4f);
		    txtO = txtHT;
		    // Height follows the same text rules as thickness, with negative input made positive.
		    txtHT = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 70, 30), txtHT);
			if( txtHT != flFor( currHT))
			    if( float.TryParse( txtHT, out float1))
			    {
                    currHT = Mathf.Abs( float1);
                    currHT = Mathf.Round( currHT*100)/100;
			        if( editingwall)
				        redoWall = true;
				    txtHT = flFor(currHT);
			    }
			    else if( txtHT != string.Empty && txtHT != ".")
			    	txtHT = txtO;
			    else
				    if( currHT != 0)
				    {
				        currHT = 0;
			            if( editingwall)
				            redoWall = true;
				    }
		    SetBP( -9.4f, 0, -37.2f);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 50, 35), "Btm");
		    SetBP( -4, 0, -37.4f);
		    txtO = txtBTM;
		    txtBTM = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 70, 30), txtBTM);
			// Bottom keeps its sign (no Abs), so "-" and "-." are also accepted as unfinished
			// input instead of being reverted.
			if( txtBTM != flFor( currBTM))
			    if( float.TryParse( txtBTM, out float1))
			    {
                    currBTM = Mathf.Round( float1*100)/100;
			        if( editingwall)
				        redoWall = true;
				    txtBTM = flFor(currBTM);
			    }
			    else if( txtBTM != string.Empty && txtBTM != "." && txtBTM != "-" && txtBTM != "-.")
			    	txtBTM = txtO;
			    else
				    if( currBTM != 0)
				    {
				        currBTM = 0;
			            if( editingwall)
				            redoWall = true;
				    }
	        // All field changes in this pass collapse into a single UnloadLoad call, and the flag
	        // is cleared so it does not fire again on the next pass.
	        if( redoWall && editingwall)
	        {
	            UnloadLoad();
		        redoWall = false;
	        }
        }
        else
        {
		    SetBP( -24.2f, 0, -19);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 35), "Copy Position Offset");
	        SetBP( -24, 0, -24);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "X Coordinate");
	        SetBP( -6.3f, 0, -24.2f);
		    txtO = txtXX;
		    txtXX = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtXX);
			// Offsets are parsed only when the text changed. Unparsable text sets the offset to 0
			// but leaves the typed text in the field.
			if( txtO != txtXX && !float.TryParse( txtXX, out copyX))
				copyX = 0;
	        SetBP( -23.7f, 0, -30.1f);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Y Coordinate");
	        SetBP( -6.3f, 0, -30.3f);
		    txtO = txtYY;
		    txtYY = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtYY);
			if( txtO != txtYY && !float.TryParse( txtYY, out copyY))
				copyY = 0;
		    SetBP( -23.4f, 0, -36.2f);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Z Coordinate");
		    SetBP( -6.2f, 0, -36.4f);
		    txtO = txtZZ;
		    txtZZ = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtZZ);
			if( txtO != txtZZ && !float.TryParse( txtZZ, out copyZ))
				copyZ = 0;

	        SetBP( 4.1f, 0, -19);
		    // The header sits in the same spot as the offset summary drawn below.
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 160), "Copy Wall?", guiSkinMult.label );
        }
	    // This point is shared by the hint or summary label and by the unlabeled counter button
	    // drawn over it.
	    SetBP( 4.1f, 0, -19);
        if( multiClick < 5)
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 160), "Start and End Angles are stepped at 15. Rotation values can be degrees.");
        else
        {
		    s = "Copy Wall Offset\nx:" + copyX + ", y:" + copyY + ", z:" + copyZ;
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), s, guiSkinMult.label);
		}
		// With multiClick at -1 the counter button is not drawn, so the panel cannot switch to
		// copy mode.
		if( multiClick == -1)
            ;
        else if( GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), "", guiSkinOptions.button))
	    {
		    // Each click adds 1. Five clicks from 0 reach 5, which enters copy mode and seeds the
		    // three text fields from the current offsets. Clicks 6 to 9 stay in copy mode, and the
		    // tenth wraps to 0.
		    multiClick++;
            print( multiClick);
		    if( multiClick > 9)
			    multiClick = 0;
		    if( multiClick == 5)
		    {
				txtXX = copyX.ToString();
				txtYY = copyY.ToString();
				txtZZ = copyZ.ToString();
		    }
	    }

        if( multiClick < 5)
        {
		    SetBP( 4, 0, -35.7f);
		    // Done in the size editor sets customState to 2.
		    if( GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 48), "Done"))
			    customState = 2;
	    }
	    else
	    {
		    SetBP( 4, 0, -29.1f);
		    // Done in copy mode returns to the size editor by resetting the counter.
		    if( GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "Done", guiSkinMult.button))
			    multiClick = 0;
		    SetBP( 4, 0, -36);
		    if( GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "COPY", guiSkinMult.button))
			    if(  copyX != 0 || copyY != 0 || copyZ != 0)
			    {
				    // COPY acts only if some offset is non-zero, so no copy lands exactly on the
				    // original. The current wall is saved to the list and file first, then a new
				    // one is erected at the current position plus the offset, e.g. (10,5,0) +
				    // (0,0,4) = (10,5,4).
				    cursorLive = false;
				    SaveWallToList();
				    SaveWallsToFile();	
				    ErectWall( new Vector3(currWPosX + copyX, currWPosY + copyY, currWPosZ + copyZ));
			    }
		}
		
	}
	/// <summary>
	/// Box-wall editor with the same layout, counter and copy flow as the curved one. Instead of
	/// deferring a rebuild, it writes the scale onto the "Cube" child of currGO whenever
	/// editingwall is set.
	/// </summary>
	public virtual void ShowSize()
	{
		string s;
        if( multiClick < 5)
        {
		    SetBP( -24.2f, 0, -19);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 35), "Wall Size");
	        SetBP( -24, 0, -23);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Width");
            if( finetuning)
            {
		        SetBP( -6.3f, 0, -23.2f);
		        txtO = txtX;
		        txtX = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtX);
			    // The width is applied only when the text no longer matches the formatted current
			    // width.
			    if( txtX != flFor( currWScX))
			        if( float.TryParse( txtX,out float1))
			        {
                        // Negative width becomes positive and is rounded to two decimals.
                        currWScX = Mathf.Abs( float1);
                        currWScX = Mathf.Round( currWScX*100)/100;
				        // After a width change, bPoint is taken at the wall position raised by 5,
				        // dTrans is moved to that height, and windowRect is recentred as a 50x50
				        // box around the resulting screen point.
				        SetBP( currWPosX, currWPosY + 5, currWPosZ);
						dTrans.position = new Vector3(dTrans.position.x, currWPosY + 5, dTrans.position.z);
				        if( editingwall)
					        currGO.transform.Find( "Cube").localScale = new Vector3( currWScX, currWScY, currWScZ);
				        windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale-25,50,50);
			        }
			        else if( txtX != string.Empty && txtX != ".")
			        	txtX = txtO;
			        else
				        if( currWScX != 0)
				        {
				            // An empty or "." field zeroes the width and repositions just like a
				            // parsed value, but only if the width was not already 0.
				            currWScX = 0;
				            SetBP( currWPosX, currWPosY + 5, currWPosZ);
						    dTrans.position = new Vector3(dTrans.position.x, currWPosY + 5, dTrans.position.z);
				            if( editingwall)
					            currGO.transform.Find( "Cube").localScale = new Vector3( currWScX, currWScY, currWScZ);
				            windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale-25,50,50);
				        }
            }
            else
            {
		        SetBP( -6.3f, 0, -23.2f);
			    // The button shows the width; clicking it seeds txtX and switches to text entry.
			    if( GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), flFor(currWScX)))
                {
				    txtX = flFor(currWScX);
				    finetuning = true;
			    }
			    // Width slider range is 0 to 50, or 0 to the current width if that is larger.
			    maxValue = (currWScX <= 50 ? 50 : currWScX);
		        SetBP( -22.8f, 0, -27.5f);
			    currWScX = GUI.HorizontalSlider (new Rect (bPoint.x/tScale, (Screen.height - bPoint.y)/tScale, 235, 20), 
			                                   currWScX, 0, maxValue);
			    // The slider path re-applies the scale on every pass while editing, without moving
			    // dTrans or windowRect.
			    currWScX = Mathf.Round( currWScX*100)/100;
			    if( editingwall)
				    currGO.transform.Find( "Cube").localScale = new Vector3( currWScX, currWScY, currWScZ);
			}
	        SetBP( -23.7f, 0, -32.1f);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Height (10)");
	        SetBP( -6.3f, 0, -32.3f);
			txtO = txtY;
		    txtY = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtY);
			// Height edits follow the width's rules: positive, rounded, repositioned, and scaled
			// onto the Cube.
			if( txtY != flFor( currWScY))
			    if( float.TryParse(txtY, out float1))
			    {
                    currWScY = Mathf.Abs( float1);
                    currWScY = Mathf.Round( currWScY*100)/100;
				    SetBP( currWPosX, currWPosY + 5, currWPosZ);
					dTrans.position = new Vector3(dTrans.position.x, currWPosY + 5, dTrans.position.z);
				    if( editingwall)
					    currGO.transform.Find( "Cube").localScale = new Vector3( currWScX, currWScY, currWScZ);
				    windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale-25,50,50);
			    }
			    else if( txtY != string.Empty && txtY != ".")
			    	txtY = txtO;
			    else
				    if( currWScY != 0)
				    {
				        currWScY = 0;
				        SetBP( currWPosX, currWPosY + 5, currWPosZ);
						dTrans.position = new Vector3(dTrans.position.x, currWPosY + 5, dTrans.position.z);
				        if( editingwall)
					        currGO.transform.Find( "Cube").localScale = new Vector3( currWScX, currWScY, currWScZ);
				        windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale-25,50,50);
				    }
		    SetBP( -23.4f, 0, -37.2f);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Thick (1)");
		    SetBP( -6.2f, 0, -37.4f);
		    txtO = txtZ;
		    txtZ = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtZ);
			// Thickness maps to the Z scale with the same parse, revert and zero handling.
			if( txtZ != flFor( currWScZ))
			    if( float.TryParse( txtZ, out float1))
			    {
                    currWScZ = Mathf.Abs( float1);
                    currWScZ = Mathf.Round( currWScZ*100)/100;
				    SetBP( currWPosX, currWPosY + 5, currWPosZ);
					dTrans.position = new Vector3(dTrans.position.x, currWPosY + 5, dTrans.position.z);
				    if( editingwall)
					    currGO.transform.Find( "Cube").localScale = new Vector3( currWScX, currWScY, currWScZ);
				    windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale-25,50,50);
			    }
			    else if( txtZ != string.Empty && txtZ != ".")
			    	txtZ = txtO;
			    else
				    if( currWScZ != 0)
				    {
				        currWScZ = 0;
				        SetBP( currWPosX, currWPosY + 5, currWPosZ);
						dTrans.position = new Vector3(dTrans.position.x, currWPosY + 5, dTrans.position.z);
				        if( editingwall)
					        currGO.transform.Find( "Cube").localScale = new Vector3( currWScX, currWScY, currWScZ);
				        windowRect = new Rect(bPoint.x / tScale - 25, (Screen.height - bPoint.y) / tScale-25,50,50);
				    }
        }
        else
        {
		    SetBP( -24.2f, 0, -19);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 35), "Copy Position Offset");
	        SetBP( -24, 0, -24);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "X Coordinate");
	        SetBP( -6.3f, 0, -24.2f);
		    txtO = txtXX;
		    txtXX = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtXX);
			// Copy offsets behave as in the curved panel: parsed on change, 0 when unparsable.
			if( txtO != txtXX && !float.TryParse( txtXX, out copyX))
				copyX = 0;
	        SetBP( -23.7f, 0, -30.1f);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Y Coordinate");
	        SetBP( -6.3f, 0, -30.3f);
		    txtO = txtYY;
		    txtYY = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtYY);
			if( txtO != txtYY && !float.TryParse( txtYY, out copyY))
				copyY = 0;
		    SetBP( -23.4f, 0, -36.2f);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Z Coordinate");
		    SetBP( -6.2f, 0, -36.4f);
		    txtO = txtZZ;
		    txtZZ = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 30), txtZZ);
			if( txtO != txtZZ && !float.TryParse( txtZZ, out copyZ))
				copyZ = 0;

	        SetBP( 4.1f, 0, -19);
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 160), "Copy Wall?", guiSkinMult.label );
        }
	    SetBP( 4.1f, 0, -19);
        if( multiClick < 5)
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 160), "Changing the height may also mean changing the Y Pos. Default center is y = 5" );
        else
        {
		    s = "Copy Wall Offset\nx:" + copyX + ", y:" + copyY + ", z:" + copyZ;
		    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), s, guiSkinMult.label);
		}
		if( multiClick == -1)
            ;
        else if( GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), "", guiSkinOptions.button))
	    {
		    // Same counter cycle as the curved panel: reaching 5 enters copy mode and reseeds the
		    // fields, and passing 9 wraps to 0.
		    multiClick++;
            print( multiClick);
		    if( multiClick > 9)
			    multiClick = 0;
		    if( multiClick == 5)
		    {
				txtXX = copyX.ToString();
				txtYY = copyY.ToString();
				txtZZ = copyZ.ToString();
		    }
	    }
        if( multiClick < 5)
        {
		    SetBP( 4, 0, -35.7f);
		    // Done sets customState to 2, as in the curved panel.
		    if( GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 48), "Done"))
			    customState = 2;
	    }
	    else
	    {
		    SetBP( 4, 0, -29.1f);
		    if( GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "Done", guiSkinMult.button))
			    multiClick = 0;
		    SetBP( 4, 0, -36);
		    if( GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "COPY", guiSkinMult.button))
			    if(  copyX != 0 || copyY != 0 || copyZ != 0)
			    {
				    // The copy is erected only for a non-zero offset, after saving the current
				    // wall to the list and the file.
				    cursorLive = false;
				    SaveWallToList();
				    SaveWallsToFile();	
				    ErectWall( new Vector3(currWPosX + copyX, currWPosY + copyY, currWPosZ + copyZ));
			    }
		}
		
	}
}
