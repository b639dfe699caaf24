using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour
{
  public Transform targetTransform;
  public bool faceForward;

  // Cache the transform of the game object to increase speed.
  private Transform thisTransform;

  public virtual void Start()
  {
  thisTransform = this.transform;
  }

  /// <summary>
  /// Copies the target's position every frame. With faceForward it also copies the target's facing,
  /// but not its roll.
  /// </summary>
  public virtual void Update()
  {
    // Just assign the position of the target to our position.
    thisTransform.position = targetTransform.position;

    if (faceForward)
    {
      // Also assign the forward vector so it's looking where you're going
      thisTransform.forward = targetTransform.forward;
    }
  }

  public virtual void Main()
	{
	}

}
