/*
 * Moves and animates one wall. Awake caches the wall, its child "Cube" and that child's Animation.
 * The Set methods store values that AnimateWall, AnimateWallForCustom and PingPongWall read later,
 * so they must run first. AnimateWall plays or blends the spin, rotate, bob and move clips
 * according to which speeds are nonzero, and then starts PingPongWall. Hits play the switch or
 * GoingDown clips, and walls with a nonzero pairCode act together by messaging every object that
 * has the same tag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WallScript : MonoBehaviour
{
  Transform wall;
  Transform wallMesh;
  Animation anim;
  float timeAnim;
  
  // Custom param
  public int wallType;
  public int usn;
  
  // Wall Objects
  public int pairCode;
  public float wallSpeed;
  public bool burninating;
  
  public float spinning;
  public float rotating;
  public float bobbing;
  public float bobPausePercent;
  public float bobPauseTime;
  
  // Rotation speed offset
  public float tilt;
  public float spinshift;
  float spinOffset;
  
  bool isCurved;
  
  // PP
  public Vector3 PPOffset = Vector3.zero;
  public Vector3 PPRotOffset = Vector3.zero;
  public float PPTimeTo;
  public float PPTimeBack;
  
  public float PPDelayInit;
  public float PPDelayBegin;
  public float PPDelayEnd;
  
  public bool pingponging = true;
  
  Quaternion rotA;
  Quaternion rotB;
  
  Vector3 pointA;
  Vector3 pointB;
  
  float PPi;
  float PPrate;
  
  public virtual void Awake()
  {
		// Directly referencing the gameObject requires a direct reference
		// to repeated transforms, which is expensive in Unity
		wall = this.transform;
		wallMesh = wall.transform.Find("Cube");  //Only Transform functions can find objects!!!
		anim = wallMesh.GetComponent("Animation") as Animation;  //Wall must contain an Animation!!!

		//set to original position if it was changed in Editor
		wallMesh.localPosition = new Vector3(0,5,0);
		if(wall.name == "Curved Wall")
		  isCurved = true;
  }
  
  /// <summary>
  /// Runs two cycles of 0.1 s visible followed by 0.1 s hidden, so the mesh flickers twice over
  /// about 0.4 s and ends visible.
  /// </summary>
  public IEnumerator Blink()
  {
    int blinkTime = 2;
	  while(blinkTime > 0)
	  {
		  blinkTime--;
		  yield return new WaitForSeconds(0.1f);
		  wallMesh.renderer.enabled = false;
		  yield return new WaitForSeconds(0.1f);
		  wallMesh.renderer.enabled = true;
	  }
  }
  
  public IEnumerator PingPongWall()
  {
    // Ends at once if either leg's duration is not positive, which also keeps MoveObject from
    // dividing by zero, or if there is neither a move nor a turn to make.
    if(PPTimeTo <= 0 || PPTimeBack <= 0
      || (PPOffset == Vector3.zero && PPRotOffset == Vector3.zero)) //nothing
      yield break;
    
    pointB = pointA + PPOffset;
    rotB = rotA * Quaternion.Euler(PPRotOffset);
    
    if(PPDelayInit > 0)
      yield return new WaitForSeconds(PPDelayInit);
    
    while(pingponging)
    {
      // burninating is checked before and after every leg and pause, so a blast ends the loop at
      // the next step; a leg that has already started still runs to its end.
      if(burninating)
        yield break;
        
  		yield return StartCoroutine(MoveObject(wall, pointA, pointB, rotA, rotB, PPTimeTo));
  		
  		if(burninating)
  		  yield break;
        
  		if(PPDelayBegin > 0)
        yield return new WaitForSeconds(PPDelayBegin);
      
      if(burninating)
        yield break;
  		
      yield return StartCoroutine(MoveObject(wall, pointB, pointA, rotB, rotA, PPTimeBack));
      
  		if(burninating)
  		  yield break;
      
  		if(PPDelayEnd > 0)
        yield return new WaitForSeconds(PPDelayEnd);
    }
  }

  /// <summary>
  /// Progress PPi grows by deltaTime/time each frame, so a time of 2 at 60 frames per second takes
  /// about 120 frames. The last step can pass 1, but Lerp and Slerp clamp it, so the pose finishes
  /// exactly on the end values.
  /// </summary>
  public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, Quaternion startRot, Quaternion endRot, float time)
	{
    PPi = 0.0f;
    PPrate = 1.0f/time;
    
    while (PPi < 1.0f) {
        PPi += Time.deltaTime * PPrate;
        thisTransform.position = Vector3.Lerp(startPos, endPos, PPi);
        if(rotA != rotB) //rotate wallMesh
          wallMesh.rotation = Quaternion.Slerp(startRot, endRot, PPi);
        yield return null;
    }
	}
	
	/// <summary>
	/// Takes the current pose as the start point and runs only the ping-pong movement, with no
	/// animation clips.
	/// </summary>
	public virtual void AnimateWallForCustom()
	{
	  
	  // Set start position and rotation of wall
    rotA = wallMesh.rotation;
    pointA = wall.position;
    StartCoroutine(PingPongWall());
	  
	}

	public virtual void AnimateWall()
	{
	  
	  // Set start position and rotation of wall
    rotA = wallMesh.rotation;
    
    if(spinning != 0)
	  {
  		// Spin
      anim["spin"].speed = spinning;
      // spinshift is in degrees, and spinshift/360%1 is the fraction of the clip to skip, so 450
      // starts the spin a quarter of the way in; tilt does the same for the rotate clip below.
      if(spinshift != 0)
        anim["spin"].time = anim["spin"].length * (spinshift/360%1);
    }
    if(rotating != 0)
	  {
  		// Rotate
  		anim["rotate"].speed = rotating;
      if(tilt != 0)
        anim["rotate"].time = anim["rotate"].length * (tilt/360%1);
    }
    if(bobbing != 0)
	  {
  		// Bob
  		anim["bob"].speed = bobbing;
  	}
    if(bobPausePercent != 0 && bobbing != 0)
    {
      // Clip length divided by speed gives the real length of one bob, and the percent takes a
      // share of it; a 2 s clip at speed 0.5 with 25 percent waits 1 s.
      bobPauseTime = (anim["bob"].length/bobbing)*(bobPausePercent/100);
    }
	  
	  // Play them all in a new blend level
	  pointA = wall.position;
	  // A nonzero pairCode shifts the wall 40 units toward negative x and makes that spot pointA,
	  // so the ping-pong movement starts from the shifted position.
	  if(pairCode > 0)  //Switcher
	  {
		  wall.transform.position = wall.transform.position - Vector3.right*40;
		  pointA = wall.position;
		  
		  anim["move"].speed = wallSpeed;
		  // Play stops other clips on the same layer, so the remaining clips are added with Blend;
		  // additive mode layers them onto the running clip.
		  anim.Play("move");

		  if(spinning != 0)
		  {
			  anim.Blend("spin");
			  if(rotating != 0)
			  {
				  anim["rotate"].blendMode = AnimationBlendMode.Additive;
				  anim.Blend("rotate");
			  }
		  }
		  else if(rotating != 0)
			  anim.Blend("rotate");
		if(bobbing != 0)
		{
		       anim["bob"].blendMode = AnimationBlendMode.Additive;
		       // Invoke calls BobBlend by name after the pause, so the bob starts late instead of
		       // together with the other clips.
		       if(bobPauseTime > 0)
			  Invoke("BobBlend",bobPauseTime);
		       else
		          anim.Blend("bob");
		}
	  } 
	  else if(spinning != 0)
	  {
		  //Spin
		  anim.Play("spin");
		  if(rotating != 0)
		  {
			  //Rotate
			  anim["rotate"].blendMode = AnimationBlendMode.Additive;
			  anim.Blend("rotate");
		  }
		  if(bobbing != 0)
		  //Bob
				  if(bobPauseTime > 0)
					  Invoke("BobBlend",bobPauseTime);					  
				  else
				      anim.Blend("bob");
	  }
	  else if(rotating != 0)
	  {
		  //Rotate
		  anim.Play("rotate");
		  if(bobbing != 0)
		  //Bob
				  if(bobPauseTime > 0)
					  Invoke("BobBlend",bobPauseTime);
				  else
				      anim.Blend("bob");
	  }
	  else if(bobbing != 0)
			 //Bob
				  if(bobPauseTime > 0)
					  Invoke("BobPlay",bobPauseTime);					  
				  else
				      anim.Play("bob");
    
    StartCoroutine(PingPongWall());
    
	} //End animate wall

	public virtual void BobPlay()
	{
		anim.Play("bob");
	}

	 public virtual void BobBlend()
	{
		anim.Blend("bob");
	}

	public virtual void SetPointA(Vector3 vec)
	{
		pointA = vec;
	}

	public virtual void SetPointB(Vector3 vec)
	{
		pointB = vec;
	}

	public virtual void SetRotA(Vector3 vec)
	{
		rotA = Quaternion.Euler(vec);
	}

	public virtual void SetRotB(Vector3 vec)
	{
		rotB = Quaternion.Euler(vec);
	}

	public virtual void TargetBlast()
	{
	  // Does nothing while GoingDown is already playing; setting burninating stops PingPongWall at
	  // its next check.
	  if(!anim.IsPlaying("GoingDown")) //reverse up anim if in middle
		{
            burninating = true;
            wall.transform.Find("Cube").SendMessage("Burninate"); //Particle Animation
			if(pairCode == 0)  //Regular
			  anim.Play("GoingDown");
		    else //Wall is part of combustpair
			{
			  // Play would stop the other clips, so outside this state a paired wall blends
			  // GoingDown additively.
			  if(CameraScript.customBox && !CameraScript.customplaying) //customizing, no ball in play
			    anim.Play("GoingDown");
			  else
			    {
			      anim["GoingDown"].blendMode = AnimationBlendMode.Additive;
					anim.Blend("GoingDown");
				}
			} //End 
		} //End if not in middle of going down
	}

	public virtual void BallBlast()
	{
	  if(wall.tag == "switcher" && !anim.IsPlaying("switch"))
	  {
	    if(pairCode == 0)
	      if(spinning != 0 || rotating != 0 || bobbing != 0) //blendmode issue, so Blend() already-played-through animations
	        anim.Blend("switch");
	      else
		anim.Play("switch");
		  else //SwitcherPair
		    SetPairSwitch(pairCode);
	  } //End Switcher
	  
	    //Burninate:  
	   if(wall.tag == "combustible" && !anim.IsPlaying("GoingDown"))
		  {
		    if(pairCode == 0) //Regular
			  {
            // The Burninate message is sent only on the first blast, because burninating stays set
            // afterward.
            if(!burninating)
            {
              burninating = true;
              wall.transform.Find("Cube").SendMessage("Burninate"); //Particle Animation
            }
			anim.Play("GoingDown");
			  }
		    else //CombustPair
			    SetPairCombust(pairCode);
		  } //End Combustible

	}

	public virtual void BallCollide()
	{
	   if(wall.tag == "switcher" && !anim.IsPlaying("switch"))
	  {
	    if(pairCode == 0)
	      if(spinning != 0 || rotating != 0 || bobbing != 0)
	        anim.Blend("switch");
	      else
	        anim.Play("switch");
		  else //SwitcherPair
		    SetPairSwitch(pairCode);
	  } //End Switcher
	  
	}

	public virtual void SetPairCombust(int pc)
	{
	    // Every combustible object gets the message, this wall included, and each one acts only if
	    // its own pairCode matches.
	    GameObject[] combustiblesFromTag = GameObject.FindGameObjectsWithTag("combustible");  //create array 
      for (int b = 0; b < combustiblesFromTag.Length; b++)
      {
        combustiblesFromTag[b].SendMessage("RunPairCombust",pc);
      }
	}

	public virtual void RunPairCombust(int pc)
	{
	  if(!anim.IsPlaying("GoingDown") && pairCode == pc) //reverse up anim if in middle
		{
            if(!burninating)
            {
              burninating = true;
              wall.transform.Find("Cube").SendMessage("Burninate"); //Particle Animation
            }
            
			  anim["GoingDown"].blendMode = AnimationBlendMode.Additive;
			  anim.Blend("GoingDown");
		}
	}

	public virtual void SetPairSwitch(int pc)
	{
	    GameObject[] switchersFromTag = GameObject.FindGameObjectsWithTag("switcher");  //create array 
      for (int b = 0; b < switchersFromTag.Length; b++)
      {
        switchersFromTag[b].SendMessage("RunPairSwitch",pc);
      }
	}

	public virtual void RunPairSwitch(int pc)
	{
	  // As in RunPairCombust, only walls with the matching pairCode and no switch clip already
	  // running blend the switch clip additively.
	  if(!anim.IsPlaying("switch") && pairCode == pc)
	  {
			anim["switch"].blendMode = AnimationBlendMode.Additive;
			anim.Blend("switch");
	  }
	}

	public virtual void SendBelowInit()  //Send below:  first do its own animation going up, before its playing anim reverses
	{
		if(anim.IsPlaying("GoingUp"))
		  {
		    timeAnim = anim["GoingUp"].time;
		    // A GoingUp time t under 2 starts GoingDown at 3 - 1.5t, so t = 1 gives 1.5; at 2 or
		    // more, GoingDown keeps its current time.
		    if(timeAnim < 2)
		      anim["GoingDown"].time = (3 - (timeAnim*1.5f));
		  }
		anim.Play("GoingDown");
	}

	public virtual void DestroyMe()
	{
	  UnityEngine.Object.Destroy(wall.gameObject);
	}

	public virtual void SetWallSpeed(float ws)
	{
	  wallSpeed = ws;
	}

	public virtual void SetToSpin(float sp)
	{
	  spinning = sp;
	}

	public virtual void SetToRotate(float ro)
	{
	  rotating = ro;
	}

	public virtual void SetToBob(float bs)
	{
	  // bs holds two values: the hundreds are the pause percent and the rest is the bob speed, so
	  // 2505 gives 25 percent at speed 5.
	  bobPausePercent = Mathf.Floor(bs/100); //percent
	  bobbing = (bs - (bobPausePercent*100));

	}

	public virtual void SetOffset(Vector3 os)
	{
	  PPOffset = os;
	}

	public virtual void SetRotOffset(Vector3 ros)
	{
	  PPRotOffset = ros;
	}

	public virtual void SetTimeTo(float tt)
	{
	  PPTimeTo = tt;
	}

	public virtual void SetTimeBack(float tb)
	{
	  PPTimeBack = tb;
	}

	public virtual void SetDelayBegin(float db)
	{
	  PPDelayBegin = db;
	}

	public virtual void SetDelayEnd(float de)
	{
	  PPDelayEnd = de;
	}

	public virtual void SetDelayInit(float di)
	{
	  PPDelayInit = di;
	}

	public virtual void SetTilt(float tlt)
	{
	  tilt = tlt;
	}

	public virtual void SetType(int typ)
	{
	  wallType = typ;
	}

	public virtual void SetUsn(float sn)
	{
	  usn = (int)sn;
	}

	public virtual void SetSpinShift(float ss)
	{
	  spinshift = ss;
	}

	public virtual void SetPairCodeRight()
	{
	  // Reads the static counter when called; walls that get the same value act together through
	  // SetPairSwitch and SetPairCombust.
	  this.pairCode = FloorScript.rightCounter; //Assigns this wall by the current Right counter
	}

	public virtual void SetPairCodeLeft()
	{
	  this.pairCode = FloorScript.leftCounter; //Assigns this wall by the current Left counter
	}

	public virtual void SendBelow()
	{
	   anim.Play("GoingDown");
	}

	public virtual void SendAbove()
	{
	   anim.Play("GoingUp");

	}

	public virtual void Main()
	{
	}

}
