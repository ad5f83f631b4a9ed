/*
 * Fades the attached light from color0 to color1 and back, taking duration seconds each way.
 */
using System;
using UnityEngine;

[Serializable]
public class luz : MonoBehaviour
{
    public float duration;
    public Color color0;
    public Color color1;

    public luz()
    {
        duration = 1f;
        color0 = Color.red;
        color1 = Color.blue;
    }

    public virtual void Update()
    {
        var t = Mathf.PingPong(Time.time, duration) / duration;
        light.color = Color.Lerp(color0, color1, t);
    }
}
