/*
 * Eases the camera along x toward the target plus a fixed offset, keeping its own y and z.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public float smoothSpeed = 0.125f;
    public float offset;

    private Vector3 desiredPosition;
    private Vector3 smoothedPosition;

    private void FixedUpdate()
    {
        desiredPosition.x = target.position.x + offset;
        desiredPosition.y = this.gameObject.transform.position.y;
        desiredPosition.z = this.gameObject.transform.position.z;
        // By default this moves 12.5% of the remaining gap per physics step: from x 0 toward a
        // desired 12, the next x is 1.5.
        smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed);
        transform.position = smoothedPosition;
    }
}
