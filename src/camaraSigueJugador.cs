/*
 * Keeps the camera 2.8 units ahead of the static posicionX that cuboCorredor publishes, at a fixed
 * height of 1.7 and depth of -10.
 */
using System;
using UnityEngine;

[Serializable]
public class camaraSigueJugador : MonoBehaviour
{
    [NonSerialized]
    public static float posicionX;
    [NonSerialized]
    public static float posicionY;
		 
    public float posicionCamaraX;
    public float posicionCamaraY;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.position = new Vector3(posicionX + 2.8f, 1.7f, -10f);
    }
}
