/*
 * Pushes non-kinematic rigidbodies that a CharacterController runs into, setting their velocity to
 * the horizontal move direction times pushPower.
 */
using System;
using UnityEngine;

[Serializable]
public class JUGADOR : MonoBehaviour
{
    public float pushPower;
    public JUGADOR()
    {
        pushPower = 2f;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        var attachedRigidbody = hit.collider.attachedRigidbody;
        if (attachedRigidbody == null || attachedRigidbody.isKinematic) return;
        // Skips hits while moving steeply downward (y below -0.3), so landing on an object does
        // not shove it sideways.
        if (!(hit.moveDirection.y >= -0.3f))
            return;
        var pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
        attachedRigidbody.velocity = pushDir * pushPower;
    }
}
