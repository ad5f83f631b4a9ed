/*
 * Spins its object about its local x axis at 100 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class rotacion : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Rotate(100 * Time.deltaTime, 0, 0);
    }
}
