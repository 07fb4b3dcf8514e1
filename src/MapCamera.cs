using UnityEngine;

public class MapCamera : MonoBehaviour
{
    /// <summary>
    /// Centres the camera on position, keeping the camera's own z.
    /// </summary>
    public void SetPosition(Vector3 position)
    {
        transform.position = new Vector3(position.x, position.y, transform.position.z);
    }
}
