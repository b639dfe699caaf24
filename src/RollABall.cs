/*
 * Pushes the rigidbody the way the device is tilted, then turns the transform by the distance
 * moved so that the ball visibly rolls.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[System.Serializable]
public class RollABall : MonoBehaviour
{
  public Vector3 tilt = Vector3.zero;  // x is left/right, y is nothing, z is up/down
  public float speed;
  float circ;
  Vector3 previousPosition;

  public virtual void Start()
  {
    circ = ((2*Mathf.PI) * collider.bounds.extents.x);
    previousPosition = transform.position;
  }

  public virtual void Update()
  {
    tilt.x = -Input.acceleration.y;
    tilt.z = Input.acceleration.x;
    rigidbody.AddForce(tilt * speed * Time.deltaTime);
  }

  public virtual void LateUpdate()
  {
    Vector3 view = transform.position - previousPosition;
    // Swapping the axes turns motion along z into a turn about x, and motion along x into a turn
    // about -z; with a radius of 0.5, moving 1 unit gives 1/π×360, about 115 degrees.
    view = new Vector3(view.z, 0, -view.x);
    transform.Rotate(view/circ*360);
    previousPosition = transform.position;
  }
  public virtual void Main()
	{
	}

}
