/*
 * Sends any ball entering this trigger home, then marks it over.
 */
using UnityEngine;

[System.Serializable]
public class BoundsScript : MonoBehaviour
{
	void OnTriggerEnter(Collider col)
	{
		if( col.collider.tag == "ball" )
		{
			col.collider.SendMessage("GoHome");
			col.collider.SendMessage("SetOver");
		}
	}
}
