/*
 * Places one of six icon planes at a fixed position, tilt and scale picked by the object's name,
 * then shows, hides or reskins it as status codes arrive. Start must run before SetIconStatus,
 * because it assigns icon and index.
 */
using UnityEngine;

[System.Serializable]
public class IconScript : MonoBehaviour
{
	public Material[] IconMats = new Material[9];
	private Transform icon;
	private int index;
	private float screenRatio;
	private float offset;
	public static int status;

	public virtual void SetIconStatus(int code)
	{
		// The code packs icon index and state as index*10+state; for example 43 gives s=3 and
		// ind=4, so only icon 4 reacts and uses IconMats[2]. A state of 0 hides the icon. The
		// state is also stored in MainLevelScript.iconStates and in status, which all instances
		// share.
		int s = (code % 10);
		int ind = (code - s) / 10;
		if(index == ind)
		{
			status = s;
			MainLevelScript.iconStates[ind] = s;
			if(s == 0)
			{
				icon.renderer.enabled=false;
			}
			else
			{
				icon.renderer.material = IconMats[s-1];
				icon.renderer.enabled=true;
			}
		}
	}

	public virtual void Start () 
	{
		icon = transform;
		float _height = Screen.height;
		float _width = Screen.width;
		screenRatio = _height / _width;
		// The offset stays 0 unless height/width is over 1.67; a 1920x1080 screen gives 1.78, so
		// offset 1.5 moves left icons right and right icons left.
		if(!(screenRatio <= 1.67f))
			offset = 1.5f;
		
		// Icon 1
		if(icon.name == "Icon Plane 1")
		{
			index = 1;
			icon.position = new Vector3(-24.3f+offset,12,30.9f);
			icon.rotation = Quaternion.Euler(82,0,0);
			icon.localScale = new Vector3(4.8f,4.8f,4.8f);
		}
		
		// Icon 2
		if(icon.name == "Icon Plane 2")
		{
			index = 2;
			icon.position = new Vector3(-24.1f+offset,12,22.33f);
			icon.rotation = Quaternion.Euler(82,0,0);
			icon.localScale = new Vector3(4.7f,4.7f,4.7f);
		}

		// Icon 3
		if(icon.name == "Icon Plane 3")
		{
			index = 3;
			icon.position = new Vector3(-24+offset,12,14);
			icon.rotation = Quaternion.Euler(82,0,0);
			icon.localScale = new Vector3(4.5f,4.5f,4.5f);
		}
		// Icon 4
		if(icon.name == "Icon Plane 4")
		{
			index = 4;
			icon.position = new Vector3(19.3f-offset,12,30.9f);
			icon.rotation = Quaternion.Euler(82,0,0);
			icon.localScale = new Vector3(4.8f,4.8f,4.8f);
		}
		// Icon 5
		if(icon.name == "Icon Plane 5")
		{
			index = 5;
			icon.position = new Vector3(19.4f-offset,12,22.3f);
			icon.rotation = Quaternion.Euler(81,0,0);
			icon.localScale = new Vector3(4.7f,4.7f,4.7f);
		}
		// Icon 6
		if(icon.name == "Icon Plane 6")
		{
			index = 6;
			icon.position = new Vector3(19.4f-offset,12,14);
			icon.rotation = Quaternion.Euler(82,0,0);
			icon.localScale = new Vector3(4.5f,4.5f,4.5f);
		}

	}

}
