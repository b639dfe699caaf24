/*
 * Sits on a wall's mesh object, whose parent carries a WallScript, and relays clicks, ball hits,
 * blasts and destroy requests up to that parent. It also switches its own collider between trigger
 * and solid, turns on its renderer, and sets a flame effect burning over its mesh. Start must run
 * before the toggles and Burninate, since they read wallChild.
 */
using UnityEngine;

public class WallMeshScript : MonoBehaviour {
	
	private GameObject wallChild;

	// Use this for initialization
	public void  Start () {
        wallChild = gameObject;
    }
	
	// Update is called once per frame
	public void  Update () {
		if (Input.GetMouseButtonDown ( 0 ) && CameraScript.tapCube) {
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit h = new RaycastHit();
			if ( collider.Raycast ( r, out h, 100.0f ) ) {
				// The parent wall's usn and the hit distance travel together as a Vector2 to the
				// main camera's WallSelected handler.
				Camera.main.SendMessage ("WallSelected", new Vector2 (((WallScript) transform.parent.gameObject.GetComponent(typeof(WallScript))).usn, h.distance));
	}}}
	
		
	public void  OnCollisionEnter (Collision col) {
		if (col.collider.tag == "ball") {
			((WallScript) transform.parent.gameObject.GetComponent(typeof(WallScript))).BallCollide ();
			}	
		
		}
		
	public void  ReceiveBlast () {
		((WallScript) transform.parent.gameObject.GetComponent(typeof(WallScript))).BallBlast ();
		
		}
		
	public void  DestroyWall () {
		((WallScript) transform.parent.gameObject.GetComponent(typeof(WallScript))).DestroyMe ();	
		}
	public void MakeTrigger () { wallChild.collider.isTrigger=true;}
		
	public void UnmakeTrigger () { wallChild.collider.isTrigger=false;}
		
	public void MakeVisible () { wallChild.renderer.enabled=true;}

	public void  Burninate () {
			
			Mesh mesh = ((MeshFilter) GetComponent(typeof(MeshFilter))).mesh;
			Transform newBurninateChild = (Transform) UnityEngine.Object.Instantiate(FloorScript.FlameStuff, wallChild.transform.position, wallChild.transform.rotation);
			newBurninateChild.parent = wallChild.transform;
			((MeshFilter) newBurninateChild.GetComponent(typeof(MeshFilter))).mesh = mesh;
			// A local scale of one keeps the flame mesh the same size as the wall it is parented
			// to.
			newBurninateChild.localScale = Vector3.one;
			((ParticleEmitter) newBurninateChild.GetComponent("MeshParticleEmitter")).emit = true;
	}
}
