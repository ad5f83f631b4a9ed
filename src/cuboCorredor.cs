/*
 * Drives the runner cube: each frame it moves along its local x axis and spins. A click outside
 * the title screen drops a copy of caquita, spends a jump and starts a 0.2-second upward push.
 * Trigger hits with tagged objects report to GUIgeometry and sonidos through their static flags.
 */
using System;
using UnityEngine;

[Serializable]
public class cuboCorredor : MonoBehaviour
{
    public bool saltar;
    public float tiempoSalto;
    public GameObject caquita;
    public GameObject explo;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Published every frame for camaraSigueJugador.
        camaraSigueJugador.posicionX = transform.position.x;
        camaraSigueJugador.posicionY = transform.position.y;
        // The spin is about local x, so the local x axis used by Translate keeps its direction and
        // forward motion stays straight.
        transform.Translate(8 * Time.deltaTime, 0, 0);
        transform.Rotate(50 * Time.deltaTime, 0, 0);
        if (Input.GetMouseButtonDown(0) && !GUIgeometry.presentacion) {
            Instantiate(caquita, transform.position, transform.rotation);
            sonidos.huboSalto = true;
            saltar = true;
            GUIgeometry.saltadores--;
        }

        if (!saltar) return;
        tiempoSalto += Time.deltaTime;
        // Force is added every frame until tiempoSalto reaches 0.2; at 60 fps that is about 12
        // frames of push.
        rigidbody.AddForce(Vector3.up * 25);
        if (tiempoSalto < 0.2f) return;
        saltar = false;
        tiempoSalto = 0;
    }

    public virtual void OnTriggerEnter(Collider collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "obstaculo")
        {
            sonidos.huboMuerteCUBO = true;
            GUIgeometry.perdio = true;
            sonidos.prenderPresentacion = true;
        }
        if (collisionInfo.gameObject.tag == "premio")
        {
            Instantiate(explo, transform.position, transform.rotation);
            sonidos.huboPREMIO = true;
            GUIgeometry.saltadores++;
        }
        if (collisionInfo.gameObject.tag != "finalPista")
            return;
        // Reaching the finalPista trigger teleports the cube to a fixed position, and the camera
        // follows through posicionX.
        transform.position = new Vector3(-56.96504f, 0.6305921f, -6.601895f);
    }
}
