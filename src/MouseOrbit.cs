/*
 * Orbits the camera around target using mouse movement, with scroll-wheel zoom and clamped pitch.
 * Start seeds yaw and pitch from the current rotation. Update adds mouse deltas to them, rebuilds
 * the rotation and places the camera at target plus that rotation applied to (0, -2, -distance).
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit")]
[Serializable]
public class MouseOrbit : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float xSpeed;
    public float ySpeed;
    public int yMinLimit;
    public int yMaxLimit;
    public int distanceLimit;
    public int zoomRate;
    private float x;
    private float y;

    public MouseOrbit()
    {
        distance = 10f;
        xSpeed = 250f;
        ySpeed = 120f;
        yMinLimit = -20;
        yMaxLimit = 80;
        distanceLimit = 50;
        zoomRate = 25;
    }

    public virtual void Start()
    {
        var eulerAngles = transform.eulerAngles;
        x = eulerAngles.y;
        y = eulerAngles.x;
    }

    public virtual void Update()
    {
        if (!target)
            return;
        x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
        y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
        // Zoom steps scale with the current distance, so they shrink near the target; once
        // distance goes past distanceLimit, it is snapped back to the limit.
        if (distance <= distanceLimit)
            distance += -(Input.GetAxis("Mouse ScrollWheel") * Time.deltaTime) * zoomRate * Mathf.Abs(distance);
        else
            distance = distanceLimit;
        y = ClampAngle(y, yMinLimit, yMaxLimit);
        var rotation = Quaternion.Euler(y, x, 0);
        var position = rotation * new Vector3(0, -2f, -distance) + target.position;
        transform.rotation = rotation;
        transform.position = position;
    }

    /// <summary>
    /// Wraps once by 360 when the angle is outside plus or minus 360, then clamps; for example, 370
    /// becomes 10, which stays 10 within -20 to 80.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
