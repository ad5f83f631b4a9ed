/*
 * Plays game audio in response to static flags set by other scripts, such as cuboCorredor and the
 * GUI classes. Update checks each flag once per frame, clears it and plays the matching clip, so
 * several requests for the same flag within one frame produce a single sound. Two of the flags
 * swap the source's main clip between the presentation and race tracks. simuElefante and simuRhino
 * queue a sound at Start.
 */
using System;
using UnityEngine;

[Serializable]
public class sonidos : MonoBehaviour
{
    [NonSerialized]
    public static bool chocoBorde;
    [NonSerialized]
    public static bool huboSalto;
    [NonSerialized]
    public static bool huboMuerteCUBO;
    [NonSerialized]
    public static bool huboPREMIO;
    [NonSerialized]
    public static bool prenderPresentacion;
    [NonSerialized]
    public static bool apagarPresentacion;
    [NonSerialized]
    public static bool explosion;
    [NonSerialized]
    public static bool huboGritoHombre;
    [NonSerialized]
    public static bool huboGritoMujer;
    [NonSerialized]
    public static bool golpeoAlgo;
    [NonSerialized]
    public static bool rugioLeon;
    public bool simuElefante;
    public bool simuRhino;
    public AudioClip chocoBordeS;
    public AudioClip salto;
    public AudioClip muertepajaro;
    public AudioClip premio;
    public AudioClip explosionS;
    public AudioClip gritoHombre;
    public AudioClip fondoPresentacion;
    public AudioClip fondoCarrera;
    public AudioClip gritoMujer;

    public virtual void Start()
    {
        if (simuElefante)
            huboGritoMujer = true;
        if (simuRhino)
            golpeoAlgo = true;
    }

    public virtual void Update()
    {
        if (huboGritoMujer) {
            huboGritoMujer = false;
            // A volume scale of 50 is passed to PlayOneShot; the chocoBorde check below uses the
            // default scale instead.
            audio.PlayOneShot(gritoMujer, 50);
        }
        if (huboGritoHombre) {
            huboGritoHombre = false;
            audio.PlayOneShot(gritoHombre, 50);
        }
        if (golpeoAlgo) {
            golpeoAlgo = false;
            audio.PlayOneShot(chocoBordeS, 50);
        }
        if (explosion) {
            explosion = false;
            audio.PlayOneShot(explosionS, 50);
        }
        if (chocoBorde) {
            chocoBorde = false;
            audio.PlayOneShot(chocoBordeS);
        }
        if (huboSalto) {
            huboSalto = false;
            audio.PlayOneShot(salto, 50);
        }
        if (huboMuerteCUBO) {
            huboMuerteCUBO = false;
            audio.PlayOneShot(muertepajaro, 50);
        }
        if (prenderPresentacion) {
            prenderPresentacion = false;
            // Swaps the source's main clip to the presentation track and starts it from the
            // beginning.
            audio.clip = fondoPresentacion;
            audio.Play();
        }
        // If both background flags are set in the same frame, this block runs second, so the race
        // track wins.
        if (apagarPresentacion) {
            apagarPresentacion = false;
            audio.clip = fondoCarrera;
            audio.Play();
        }
        if (!huboPREMIO)
            return;
        huboPREMIO = false;
        audio.PlayOneShot(premio, 50);
    }
}
