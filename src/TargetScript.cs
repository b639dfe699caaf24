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
	/// A ball on the target during a test pauses the game and asks to save the solution.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "ball" && CameraScript.testing)
		{
			CameraScript.testask = true;
			MainLevelScript.testask = true;
			Time.timeScale = 0;
		}
	}
}
