/*
 * Before each cull, sets the camera's projection so that it clips at a plane through the plane
 * transform's position, with a normal that points along world down, in place of the normal near
 * plane.
 */
using UnityEngine;

[System.Serializable]
public class ObliqueNear : MonoBehaviour
{
  public Transform plane;

    public virtual Matrix4x4 CalculateObliqueMatrix (Matrix4x4 projection, Vector4 clipPlane)
    {
        Vector4 q = projection.inverse * new Vector4(
            Mathf.Sign (clipPlane.x),
            Mathf.Sign (clipPlane.y),
            1.0f,
            1.0f
        );
        Vector4 c = clipPlane * (2.0f / (Vector4.Dot (clipPlane, q)));
        // third row = clip plane - fourth row
        projection[2] = c.x - projection[3];
        projection[6] = c.y - projection[7];
        projection[10] = c.z - projection[11];
        projection[14] = c.w - projection[15];
        return projection;
    }
      
    public virtual void OnPreCull ()
    {
        Matrix4x4 projection = camera.projectionMatrix;
        Matrix4x4 lookat = camera.worldToCameraMatrix;
        Vector3 vpos = lookat.MultiplyPoint(plane.position);
        Vector3 normal = -lookat.MultiplyVector(Vector3.up);
        normal.Normalize();
        Vector4 clipPlane = normal;
        clipPlane.w = -Vector3.Dot(normal, vpos);

        camera.projectionMatrix = CalculateObliqueMatrix(projection, clipPlane);
    }
  public virtual void Main()
	{
	}

}
