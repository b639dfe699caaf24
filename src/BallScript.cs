/*
 * Drives one coloured ball. Awake derives its slot and home position from the object's name, and
 * collisions play impact sound. Messages from other scripts move the ball through
 * FloorScript.GameLaunchState values 1 (L), 2 (D) and 3 (over). SetD hands the L state on to the
 * next ball while more balls are counted, and SetOver reloads once every counted ball reaches 3.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BallScript : MonoBehaviour
{
	/// <summary>
	/// Static, so one switch mutes or enables impact sound for every ball at once.
	/// </summary>
	public static bool sounding = true;
	private Transform ball;
	/// <summary>
	/// Index 1 to 4 into the FloorScript arrays; it stays 0 if the name matches none, and the ball
	/// then writes into index 0.
	/// </summary>
	private int ballNo;
	private int zz;
	
	void Awake()
	{
		ball = transform;
		if (ball.name == "Red Ball")
		{
			zz = -32;
			ballNo = 1;
		}
		else if (ball.name == "Green Ball")
		{
			zz = -29;
			ballNo = 2;
		}
		else if (ball.name == "Blue Ball")
		{
			zz = -26;
			ballNo = 3;
		}
		else if (ball.name == "Orange Ball")
		{
			zz = -23;
			ballNo = 4;
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		if( col.collider.tag != "target" )
		{
			if (sounding)
			{
				// Only impacts faster than 10 make sound; volume scales with speed, e.g. 20 gives
				// 0.4, halved to 0.2 against the floor.
				if (col.relativeVelocity.magnitude > 10)
				{
					audio.volume = col.relativeVelocity.magnitude * 0.02f;
					if (col.collider.tag == "floor")
						audio.volume = audio.volume / 2;
					audio.Play();
				}
			}
		}
	}
	
	void GoHome()
	{
		FloorScript.GameBallState[ballNo] = 0;
		// Kinematic so physics leaves the ball parked at home; slots sit 3 apart in z, e.g. red at
		// (-35, 5, -32).
		ball.rigidbody.isKinematic = true;
		ball.rotation = Quaternion.identity;
		ball.position = new Vector3 ( -35 , 5 , zz );
	}
	
	void SetL()
	{
		FloorScript.GameLaunchState[ballNo] = 1;
		if (ballNo == 1)
			(GameObject.Find("Red Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = "L"; 
		else if (ballNo == 2) 
			(GameObject.Find("Green Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = "L"; 
		else if (ballNo == 3)
			(GameObject.Find("Blue Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = "L"; 
		else if (ballNo == 4)
			(GameObject.Find("Orange Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = "L";
		
		// Resets this slot's GameBallState, then aims both LightningBolt objects at this ball.
		FloorScript.GameBallState[ballNo] = 0;
		(GameObject.Find("Left Ball").GetComponent(typeof(LightningBolt)) as LightningBolt).target = ball;
		(GameObject.Find("Right Ball").GetComponent(typeof(LightningBolt)) as LightningBolt).target = ball;
	}
	
	void SetD()
	{
		FloorScript.GameLaunchState[ballNo] = 2;
		if (ballNo == 1)
		{
			(GameObject.Find("Red Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = "D";
			// GameLaunchState[0] acts as the ball count: a later ball gets its number stored in
			// GameBallState[0] and is sent SetL, so with a count of 3, blue passes on nothing.
			if (ballNo < FloorScript.GameLaunchState[0]) { FloorScript.GameBallState[0] = ballNo + 1; GameObject.Find("Green Ball").SendMessage("SetL");}
		}
		
		else if (ballNo == 2)
		{
			(GameObject.Find("Green Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = "D";
			if (ballNo < FloorScript.GameLaunchState[0]) { FloorScript.GameBallState[0] = ballNo + 1; GameObject.Find("Blue Ball").SendMessage("SetL");}
		}
		
		else if (ballNo == 3)
		{
			(GameObject.Find("Blue Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = "D";
			if (ballNo < FloorScript.GameLaunchState[0]) { FloorScript.GameBallState[0] = ballNo + 1; GameObject.Find("Orange Ball").SendMessage("SetL");}
		}
		
		else if (ballNo == 4)
			(GameObject.Find("Orange Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = "D";
		
		FloorScript.GameBallState[ballNo] = 1;
	}
	
	IEnumerator SetOver()
	{
		bool ballsDone = true;
		FloorScript.GameLaunchState[ballNo] = 3;
		if (ballNo == 1)
			(GameObject.Find("Red Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = ""; 
		else if (ballNo == 2) 
			(GameObject.Find("Green Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = ""; 
		else if (ballNo == 3)
			(GameObject.Find("Blue Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = ""; 
		else if (ballNo == 4)
			(GameObject.Find("Orange Letter").GetComponent(typeof(TextMesh)) as TextMesh).text = "";
		
		// Any counted ball still below state 3 keeps the level running.
		for (int i = 1; i <= FloorScript.GameLaunchState[0]; i++)
			if (FloorScript.GameLaunchState[i] < 3) ballsDone = false;
		
		// Reloads only while GameState is positive; each branch waits 0.01 seconds before
		// messaging Floor.
		if (ballsDone && FloorScript.GameState > 0) 
		{
			if (CameraScript.testing)
			{
				yield return new WaitForSeconds(0.01f);
				GameObject.Find("Floor").SendMessage("LoadCustomLevelForTesting");
			}
			else if (CameraScript.customplaying)
			{
				yield return new WaitForSeconds(0.01f);
				GameObject.Find("Floor").SendMessage("LoadCustomLevelForPlaying");
			}
			else
			{
				// Normal play counts a try and, from TriesBeforeHint on, sends SetIcons with 11.
				FloorScript.Tries++;
				if (FloorScript.Tries >= FloorScript.TriesBeforeHint) 
					GameObject.Find("Floor").SendMessage("SetIcons",11);
				yield return new WaitForSeconds(0.01f);
				GameObject.Find("Floor").SendMessage("LoadCurrentLevelFast");
			}
		
		}
	}
}
