/*
 * Destroys its object i seconds later; with soyCamara set, it also drifts along its local y and z
 * axes.
 */
using System;
using UnityEngine;

[Serializable]
public class destruirEn : MonoBehaviour
{
    public float i;
    public bool soyCamara;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (soyCamara)
            transform.Translate(0, Time.deltaTime, Time.deltaTime);
        Destroy(gameObject, i);
    }
}
