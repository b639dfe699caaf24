using UnityEngine;

[System.Serializable]
public class TargetScript : MonoBehaviour
{
	public static int maxLevel;
	public static bool chain;
	private Vector3 startPosition;

	void Start()
	{
		startPosition = transform.position;
	}

	/// <summary>
	/// Puts the target back where it stood at the start.
	/// </summary>
	void MoveUp()
	{
		transform.position = startPosition;
	}

	/// <summary>
	/// Opens the level after this one, up to maxLevel: PlayerMaxLevel is at least that, saved.
	/// </summary>
	public static int OpenNextLevel()
	{
		int next = Mathf.Min(FloorScript.GameLevel + 1, maxLevel);
		FloorScript.PlayerMaxLevel = Mathf.Max(FloorScript.PlayerMaxLevel, next);
		PlayerPrefs.SetInt("playerMaxLevel", FloorScript.PlayerMaxLevel);
		return next;
	}

	/// <summary>
	/// A ball on the target during a test pauses the game and asks to save the solution. In play
	/// the walls go down with flames; normal play completes the level, but a hint does not.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "ball" && CameraScript.testing)
		{
			CameraScript.testask = true;
			MainLevelScript.testask = true;
			Time.timeScale = 0;
		}
		else if (col.collider.tag == "ball" && FloorScript.GameState == 1)
		{
			GameObject.Find("Floor").SendMessage("TargetDestroyWalls");
			FloorScript.GameState = 0;
			chain = true;
			if (!CameraScript.customplaying && !FloorScript.DemoState)
				GameObject.Find("Floor").SendMessage("ChangeLevel", OpenNextLevel());
			Invoke("LoadNext", 3);
		}
	}

	/// <summary>
	/// When the walls are down the level loads, unless StopInvoke has cleared the chain.
	/// </summary>
	void LoadNext()
	{
		if (!chain)
			return;
		chain = false;
		GameObject.Find("Floor").SendMessage(CameraScript.customplaying ? "LoadCustomLevelForPlaying" : "LoadCurrentLevelFast");
	}
}
