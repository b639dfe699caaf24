using UnityEngine;

/// <summary>
/// Sits on "Mid Plane": the game-wide flags, the recorded hints of the four balls, and the taps
/// that open the screens during play.
/// </summary>
[System.Serializable]
public class MainLevelScript : MonoBehaviour
{
	public static bool optioning;
	public static bool customing;
	public static bool leveling;
	public static bool addwalling;
	public static bool testask;
	public static bool sounding = true;
	public static int damperTimeMax = 1;
	// Indexed by icon number, 1 to 6.
	public static int[] iconStates = new int[7];
	public static Hint RedHint = new Hint(0, 1, 0, 0, 0, 0, 0, 0);
	public static Hint GreenHint = new Hint(0, 2, 0, 0, 0, 0, 0, 0);
	public static Hint BlueHint = new Hint(0, 3, 0, 0, 0, 0, 0, 0);
	public static Hint OrangeHint = new Hint(0, 4, 0, 0, 0, 0, 0, 0);

	public virtual void StopMain()
	{
		CancelInvoke();
	}

	/// <summary>
	/// The menu key wakes CameraScript, whose Update then opens the options; a tap on an icon acts
	/// by that icon's state.
	/// </summary>
	public virtual void Update()
	{
		CameraScript cameraScript = GameObject.Find("Main Camera").GetComponent(typeof(CameraScript)) as CameraScript;
		if (!cameraScript.enabled && Input.GetKeyDown("menu"))
			cameraScript.enabled = true;
		if (!Input.GetMouseButtonDown(0))
			return;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		for (int i = 1; i < 7; i++)
		{
			if (!GameObject.Find("Icon Plane " + i).collider.Raycast(ray, out hit, 100.0f))
				continue;
			if (i == 5 && iconStates[i] == 5)
			{
				customing = false;
				optioning = true;
				CameraScript.optionBox = true;
				Time.timeScale = 0;
			}
			else if (i == 2 && iconStates[i] == 2)
			{
				CameraScript.infoBox = true;
				optioning = true;
				Time.timeScale = 0;
			}
			else if (i == 2 && iconStates[i] == 8)
			{
				CameraScript.testing = false;
				CameraScript.customplaying = false;
				CameraScript.customBox = true;
				CameraScript.customState = 0;
				cameraScript.SetLevelData0();
			}
			else
				continue;
			cameraScript.enabled = true;
		}
	}
}
