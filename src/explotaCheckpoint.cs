/*
 * Spawns a copy of explo at this object's position and rotation whenever an object tagged jugador
 * enters its trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class explotaCheckpoint : MonoBehaviour
{
    public GameObject explo;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "jugador") {
            Instantiate(explo, transform.position, transform.rotation);
        }
    }
}
