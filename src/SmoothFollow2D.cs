/*
 * Eases this object's x and y toward the target each frame with SmoothDamp and leaves z unchanged;
 * velocity carries each axis's speed from one frame to the next.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour
{
  public float smoothTime = 0.3f;
  public Transform target;
  private Transform thisTransform;
  private Vector2 velocity;

  public virtual void Start()
  {
    thisTransform = this.transform;
  }

  public virtual void Update()
    {
      // smoothTime is roughly how long the catch-up takes; each axis is damped and written on its
      // own.
      float newX = Mathf.SmoothDamp (thisTransform.position.x,target.position.x, ref velocity.x, smoothTime);
      thisTransform.position = new Vector3 (newX, thisTransform.position.y, thisTransform.position.z);

    float newY = Mathf.SmoothDamp (thisTransform.position.y,target.position.y, ref velocity.y, smoothTime);
    thisTransform.position = new Vector3 (thisTransform.position.x, newY, thisTransform.position.z);
    }
  public virtual void Main()
	{
	}

}
