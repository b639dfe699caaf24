/*
 * Draws three near-identical immediate-mode editor panels that set a wall's bob, rotate or spin
 * speed, and they share the class's scratch fields txtX, txtO, int1, float1, finetuning and
 * redoWall. Each panel edits its value with an integer slider or, once fine tuning is on, a free
 * text field. When a wall is being edited, it then calls UnloadLoad and restarts the matching
 * animation on the wall's "Cube" child so the change is previewed. A hidden button counts clicks
 * in multiClick, and from 5 to 9 clicks the panel swaps to a restyled view offering to apply the
 * value to every wall through the ApplyAllLevel methods. The Done button leaves the panel by
 * setting customState to 2.
 */
using UnityEngine;

public partial class CameraScript : MonoBehaviour {

	/// <summary>
	/// Edits the bob speed (0 to 10) and the bob pause percentage (0 to 99), and packs both into
	/// currWBob.
	/// </summary>
	public virtual void ShowBob() {
   // Below 5 the default-styled editor is drawn, and from 5 to 9 the same controls are drawn with
   // guiSkinMult styles for the apply-to-all view, so the two branches must be changed together.
   if(multiClick < 5) {
    SetBP(-24.2f, 0, -19);
    // Every control is placed the same way: SetBP sets bPoint, which is divided by tScale, and
    // subtracting its y from Screen.height turns a bottom-up y into the top-down y that GUI rects
    // use.
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Wall Bob Speed");
    SetBP(-24, 0, -23.2f);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Bob Speed");
    SetBP(-24, 0, -34.2f);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 35), "Bob Pause " + bobPausePercent + "%");

    // The integer slider cannot show a fractional speed, so a fraction forces the text field.
    // Nothing here sets finetuning back to false, so once on it stays on for every panel that
    // reads it.
    if(bobbing % 1 != 0)finetuning = true;
    if(finetuning) {
     SetBP(-6.3f, 0, -23.2f);
     // The text from before this frame's edit is kept so that unparseable input can be rolled
     // back.
     txtO = txtX;
     txtX = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), txtX);

     // float1 only detects a change. A failed parse leaves it at 0, so clearing the field while
     // the speed is already 0 does nothing.
     float.TryParse(txtX, out float1);
     // If parsing fails, an empty field or a lone "." counts as a speed of 0 and requests a
     // reload, while any other text is reverted to txtO.
     if(float1 != bobbing) {
      // On success the value is clamped into 0..10 and the text is rewritten through flFor; typing
      // 12, for example, gives bobbing 10, and the field is rewritten from 10.
      if(float.TryParse(txtX, out bobbing)) {
       if(bobbing < 0) { bobbing = 0; txtX = "0"; }
       if(bobbing > 10) bobbing = 10;
       txtX = flFor(bobbing);
       if(editingwall)redoWall = true;
      }
      else if(txtX != "" && txtX != ".") txtX = txtO; else { bobbing = 0; if(editingwall)redoWall = true; }
     }
    }
    else {
     SetBP(-6.3f, 0, -23.2f);
     // Clicking the shown value copies it into the text field and switches to fine tuning from
     // then on.
     if(GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), flFor(bobbing))) {
      txtX = flFor(bobbing);
      finetuning = true;
     }

     SetBP(-22.8f, 0, -29.5f);
     // The cast truncates the slider's float, so this path only ever produces whole steps, and
     // int1 is the same field the other two panels use.
     int1 = (int)GUI.HorizontalSlider(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 40), int1, 0, 10);
     if(bobbing != int1) {
      bobbing = int1;
      // Here the reload request depends only on currGO existing, but the reload below still also
      // needs editingwall.
      if(currGO != null)redoWall = true;
     }
    }

    SetBP(-22.8f, 0, -39.5f);
    // The pause has no text field: only this slider sets it, truncated to a whole percent.
    bobPausePercent = (int)GUI.HorizontalSlider(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 40), bobPausePercent, 0, 99);

    // Pause goes into the hundreds and speed into the low digits: 25% pause with speed 3 gives
    // 2503, and speed 2.5 gives 2502.5. The largest value is 99 * 100 + 10 = 9910.
    currWBob = (bobPausePercent * 100) + bobbing;

    // UnloadLoad rebuilds the previewed wall first, and then the bob clip on its Cube child gets
    // the new speed and is played. With a speed of 0 the clip is not restarted and cursorLive is
    // left as it was.
    if(redoWall && editingwall) {
     UnloadLoad();
     if(bobbing != 0) {
      currGO.transform.Find("Cube").GetComponent<Animation>()["bob"].speed = bobbing;
      currGO.transform.Find("Cube").GetComponent<Animation>().Play("bob");
      cursorLive = true;
     }
     // Clearing the flag keeps the wall from being reloaded again on the next frame.
     redoWall = false;
    }
   }
   else {
    SetBP(-24.2f, 0, -19);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Wall Bob Speed", guiSkinMult.label);
    SetBP(-24, 0, -23.2f);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Bob Speed", guiSkinMult.label);
    SetBP(-24, 0, -34.2f);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 35), "Bob Pause " + bobPausePercent + "%", guiSkinMult.label);

    if(bobbing % 1 != 0)finetuning = true;
    if(finetuning) {
     SetBP(-6.3f, 0, -23.2f);
     txtO = txtX;
     txtX = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), txtX, guiSkinMult.textField);

     float.TryParse(txtX, out float1);
     if(float1 != bobbing) {
      if(float.TryParse(txtX, out bobbing)) {
       if(bobbing < 0) { bobbing = 0; txtX = "0"; }
       if(bobbing > 10) bobbing = 10;
       txtX = flFor(bobbing);
       if(editingwall)redoWall = true;
      }
      else if(txtX != "" && txtX != ".") txtX = txtO; else { bobbing = 0; if(editingwall)redoWall = true; }
     }
    }
    else {
     SetBP(-6.3f, 0, -23.2f);
     if(GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), flFor(bobbing), guiSkinMult.button)) {
      txtX = flFor(bobbing);
      finetuning = true;
     }

     SetBP(-22.8f, 0, -29.5f);
     int1 = (int)GUI.HorizontalSlider(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 40), int1, 0, 10);
     if(bobbing != int1) {
      bobbing = int1;
      if(currGO != null)redoWall = true;
     }
    }

    SetBP(-22.8f, 0, -39.5f);
    bobPausePercent = (int)GUI.HorizontalSlider(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 40), bobPausePercent, 0, 99);

    currWBob = (bobPausePercent * 100) + bobbing;

    if(redoWall && editingwall) {
     UnloadLoad();
     if(bobbing != 0) {
      currGO.transform.Find("Cube").GetComponent<Animation>()["bob"].speed = bobbing;
      currGO.transform.Find("Cube").GetComponent<Animation>().Play("bob");
      cursorLive = true;
     }
     redoWall = false;
    }
   }

   SetBP(4.1f, 0, -19);
   // The right-hand column shows the valid ranges normally, or the apply-to-all question in the
   // multi view.
   if(multiClick < 5)GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 160), 
   "Bob Speed ranges from\n0 to 10\nBob Pause % ranges from\n0 to 99%");
   else GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), "Apply this bob to all walls in level?", guiSkinMult.label);

   // This textless button is drawn over the label just shown, so clicks on that area count up
   // multiClick, which is also logged. Five clicks reach the multi view, and the tenth click takes
   // it from 9 to 10, which wraps to 0.
   if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), "", guiSkinOptions.button)) {
    multiClick++; print(multiClick);
    if(multiClick > 9)multiClick = 0;
   }

   if(multiClick < 5) {
    SetBP(4, 0, -35.7f);
    // When a wall is being edited, Done reloads it, destroys currGO2 if it exists and sets
    // cursorLive, and then customState 2 switches away from this panel.
    if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 48), "Done")) {
     if(editingwall) {
      UnloadLoad();
      if(currGO2 != null) Destroy(currGO2);
      cursorLive = true;
     }
     customState = 2;
    }
   }
   else {
    SetBP(4, 0, -29.1f);
    // Cancel only resets multiClick to 0 and leaves the edited value as it is.
    if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "Cancel", guiSkinMult.button))
     multiClick = 0;
    SetBP(4,0, -36);
    // APPLY passes the packed currWBob through fx to ApplyAllLevelBob. multiClick is not reset, so
    // the multi view stays open afterwards.
    if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "APPLY", guiSkinMult.button)) {
     fx = currWBob;
     ApplyAllLevelBob(fx);
    }
   }
  }

	/// <summary>
	/// Edits the rotate speed, allowed from -10 to 10, and previews it on the wall's rotate clip.
	/// </summary>
	public virtual void ShowRotate() {
   if(multiClick < 5) {
    SetBP(-24.2f, 0, -19);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Wall Rotate Speed");
    SetBP(-24, 0, -23.2f);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Rotate + or -");

    if(currWRot % 1 != 0)finetuning = true;
    if(finetuning) {
     SetBP(-6.3f, 0, -23.2f);
     txtO = txtX;
     txtX = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), txtX);

     float.TryParse(txtX, out float1);
     // Same text handling as the bob panel, except that a lone "-" joins "" and "." as input read
     // as 0, so a negative number can be typed one character at a time.
     if(float1 != currWRot) {
      // Parsed values outside -10..10 are clamped to the nearest end.
      if(float.TryParse(txtX, out currWRot)) {
       if(currWRot < -10)currWRot = -10;
       if(currWRot > 10)currWRot = 10;
       txtX = flFor(currWRot);
       if(editingwall)redoWall = true;
      }
      else if(txtX != "" && txtX != "." && txtX != "-") txtX = txtO; else { currWRot = 0; if(editingwall)redoWall = true; }
     }
    }
    else {
     SetBP(-6.3f, 0, -23.2f);
     if(GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), flFor(currWRot))) {
      txtX = flFor(currWRot);
      finetuning = true;
     }

     SetBP(-22.8f, 0, -29.5f);
     // The slider covers -10 to 10 in whole steps.
     int1 = (int)GUI.HorizontalSlider(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 40), int1, -10, 10);
     if(currWRot != int1) {
      currWRot = int1;
      if(currGO != null)redoWall = true;
     }
    }

    // Same reload order as bob, but the clip starts partway through so that the preview matches
    // the wall's current angle.
    if(redoWall && editingwall) {
     UnloadLoad();
     if(currWRot != 0) {
      currGO.transform.Find("Cube").GetComponent<Animation>()["rotate"].speed = currWRot;

      float1 = currWRtX;
      // The angle in currWRtX becomes a fraction of a turn and then a point in the clip: 90
      // degrees starts at 0.25 of the clip length, and 450 gives 1.25 % 1 = 0.25 as well.
      currGO.transform.Find("Cube").GetComponent<Animation>()["rotate"].time = currGO.transform.Find("Cube").GetComponent<Animation>()["rotate"].length * (float1 / 360 % 1);

      currGO.transform.Find("Cube").GetComponent<Animation>().Play("rotate");
      cursorLive = true;
     }
     redoWall = false;
    }
   }
   else {
    // The multi view repeats the rotate editor with guiSkinMult styles for the labels, field and
    // button.
    SetBP(-24.2f, 0, -19);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Wall Rotate Speed", guiSkinMult.label);
    SetBP(-24, 0, -23.2f);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Rotate + or -", guiSkinMult.label);

    if(currWRot % 1 != 0)finetuning = true;
    if(finetuning) {
     SetBP(-6.3f, 0, -23.2f);
     txtO = txtX;
     txtX = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), txtX, guiSkinMult.textField);

     float.TryParse(txtX, out float1);
     if(float1 != currWRot) {
      if(float.TryParse(txtX, out currWRot)) {
       if(currWRot < -10)currWRot = -10;
       if(currWRot > 10)currWRot = 10;
       txtX = flFor(currWRot);
       if(editingwall)redoWall = true;
      }
      else if(txtX != "" && txtX != "." && txtX != "-") txtX = txtO; else { currWRot = 0; if(editingwall)redoWall = true; }
     }
    }
    else {
     SetBP(-6.3f, 0, -23.2f);
     if(GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), flFor(currWRot), guiSkinMult.button)) {
      txtX = flFor(currWRot);
      finetuning = true;
     }

     SetBP(-22.8f, 0, -29.5f);
     int1 = (int)GUI.HorizontalSlider(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 40), int1, -10, 10);
     if(currWRot != int1) {
      currWRot = int1;
      if(currGO != null)redoWall = true;
     }
    }

    if(redoWall && editingwall) {
     UnloadLoad();
     if(currWRot != 0) {
      currGO.transform.Find("Cube").GetComponent<Animation>()["rotate"].speed = currWRot;

      float1 = currWRtX;
      currGO.transform.Find("Cube").GetComponent<Animation>()["rotate"].time = currGO.transform.Find("Cube").GetComponent<Animation>()["rotate"].length * (float1 / 360 % 1);

      currGO.transform.Find("Cube").GetComponent<Animation>().Play("rotate");
      cursorLive = true;
     }
     redoWall = false;
    }
   }

   SetBP(4.1f, 0, -19);
   if(multiClick < 5)GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 160), "Rotate ranges from\n-10 to 10");
   else GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), "Apply this rotate to all walls in level?", guiSkinMult.label);

   // This is the same hidden click counter as in the bob panel, and it uses the same multiClick
   // field.
   if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), "", guiSkinOptions.button)) {
    multiClick++; print(multiClick);
    if(multiClick > 9)multiClick = 0;
   }

   if(multiClick < 5) {
    SetBP(4, 0, -35.7f);
    if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 48), "Done")) {
     if(editingwall) {
      UnloadLoad();
      if(currGO2 != null) Destroy(currGO2);
      cursorLive = true;
     }
     customState = 2;
    }
   }
   else {
    SetBP(4, 0, -29.1f);
    if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "Cancel", guiSkinMult.button))
     multiClick = 0;
    SetBP(4,0, -36);
    if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "APPLY", guiSkinMult.button)) {
     // Hands the plain rotate speed, not a packed value, to ApplyAllLevelRotate.
     fx = currWRot;
     ApplyAllLevelRotate(fx);
    }
   }
  }

	/// <summary>
	/// Edits the spin speed, allowed from -10 to 10, and previews it on the wall's spin clip.
	/// </summary>
	public virtual void ShowSpin() {
   if(multiClick < 5) {
    SetBP(-24.2f, 0, -19);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Wall Spin Speed");
    SetBP(-24, 0, -23.2f);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Spin + or -");

    // Same rules as rotate: a fraction forces the text field, and "", "." or "-" read as 0.
    if(currWSpin % 1 != 0)finetuning = true;
    if(finetuning) {
     SetBP(-6.3f, 0, -23.2f);
     txtO = txtX;
     txtX = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), txtX);

     float.TryParse(txtX, out float1);
     if(float1 != currWSpin) {
      if(float.TryParse(txtX, out currWSpin)) {
       if(currWSpin < -10)currWSpin = -10;
       if(currWSpin > 10)currWSpin = 10;
       txtX = flFor(currWSpin);
       if(editingwall)redoWall = true;
      }
      else if(txtX != "" && txtX != "." && txtX != "-") txtX = txtO; else { currWSpin = 0; if(editingwall)redoWall = true; }
     }
    }
    else {
     SetBP(-6.3f, 0, -23.2f);
     if(GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), flFor(currWSpin))) {
      txtX = flFor(currWSpin);
      finetuning = true;
     }

     SetBP(-22.8f, 0, -29.5f);
     int1 = (int)GUI.HorizontalSlider(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 40), int1, -10, 10);
     if(currWSpin != int1) {
      currWSpin = int1;
      if(currGO != null)redoWall = true;
     }
    }

    if(redoWall && editingwall) {
     UnloadLoad();
     // A spin of 0 leaves the wall reloaded but not spinning.
     if(currWSpin != 0) {
      currGO.transform.Find("Cube").GetComponent<Animation>()["spin"].speed = currWSpin;

      // Spin takes its starting point from currWRtY instead of currWRtX; 180 degrees, for example,
      // starts halfway through the spin clip.
      float1 = currWRtY;
      currGO.transform.Find("Cube").GetComponent<Animation>()["spin"].time = currGO.transform.Find("Cube").GetComponent<Animation>()["spin"].length * (float1 / 360 % 1);

      currGO.transform.Find("Cube").GetComponent<Animation>().Play("spin");
      cursorLive = true;
     }
     redoWall = false;
    }
   }
   else {
    // The multi view repeats the spin editor with guiSkinMult styles.
    SetBP(-24.2f, 0, -19);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 255, 25), "Wall Spin Speed", guiSkinMult.label);
    SetBP(-24, 0, -23.2f);
    GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 160, 35), "Spin + or -", guiSkinMult.label);

    if(currWSpin % 1 != 0)finetuning = true;
    if(finetuning) {
     SetBP(-6.3f, 0, -23.2f);
     txtO = txtX;
     txtX = GUI.TextField(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), txtX, guiSkinMult.textField);

     float.TryParse(txtX, out float1);
     if(float1 != currWSpin) {
      if(float.TryParse(txtX, out currWSpin)) {
       if(currWSpin < -10)currWSpin = -10;
       if(currWSpin > 10)currWSpin = 10;
       txtX = flFor(currWSpin);
       if(editingwall)redoWall = true;
      }
      else if(txtX != "" && txtX != "." && txtX != "-") txtX = txtO; else { currWSpin = 0; if(editingwall)redoWall = true; }
     }
    }
    else {
     SetBP(-6.3f, 0, -23.2f);
     if(GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 90, 40), flFor(currWSpin), guiSkinMult.button)) {
      txtX = flFor(currWSpin);
      finetuning = true;
     }

     SetBP(-22.8f, 0, -29.5f);
     int1 = (int)GUI.HorizontalSlider(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 235, 40), int1, -10, 10);
     if(currWSpin != int1) {
      currWSpin = int1;
      if(currGO != null)redoWall = true;
     }
    }

    if(redoWall && editingwall) {
     UnloadLoad();
     if(currWSpin != 0) {
      currGO.transform.Find("Cube").GetComponent<Animation>()["spin"].speed = currWSpin;

      float1 = currWRtY;
      currGO.transform.Find("Cube").GetComponent<Animation>()["spin"].time = currGO.transform.Find("Cube").GetComponent<Animation>()["spin"].length * (float1 / 360 % 1);

      currGO.transform.Find("Cube").GetComponent<Animation>().Play("spin");
      cursorLive = true;
     }
     redoWall = false;
    }
   }

   SetBP(4.1f, 0, -19);
   if(multiClick < 5)GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 160), "Spin ranges from\n-10 to 10");
   else GUI.Label(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), "Apply this spin to all walls in level?", guiSkinMult.label);

   // Counts clicks toward the multi view as the other panels do, wrapping from 9 back to 0.
   if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 95), "", guiSkinOptions.button)) {
    multiClick++; print(multiClick);
    if(multiClick > 9)multiClick = 0;
   }

   if(multiClick < 5) {
    SetBP(4, 0, -35.7f);
    if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 48), "Done")) {
     if(editingwall) {
      UnloadLoad();
      if(currGO2 != null) Destroy(currGO2);
      cursorLive = true;
     }
     customState = 2;
    }
   }
   else {
    SetBP(4, 0, -29.1f);
    if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "Cancel", guiSkinMult.button))
     multiClick = 0;
    SetBP(4,0, -36);
    if (GUI.Button(new Rect(bPoint.x / tScale, (Screen.height - bPoint.y) / tScale, 187, 60), "APPLY", guiSkinMult.button)) {
     // ApplyAllLevelSpin receives the spin speed unchanged through fx.
     fx = currWSpin;
     ApplyAllLevelSpin(fx);
    }
   }
  }
}
