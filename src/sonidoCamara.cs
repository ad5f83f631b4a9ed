/*
 * Plays sound cues requested through four static flags. Any code can set a flag, and the next
 * Update of an instance plays the matching clip once and clears that flag.
 */
using System;
using UnityEngine;

[Serializable]
public class sonidoCamara : MonoBehaviour
{
    [NonSerialized]
    public static bool mintio = false;
    [NonSerialized]
    public static bool verdad = false;
    [NonSerialized]
    public static bool procesar = false;
    [NonSerialized]
    public static bool huboDisparo = false;

    public AudioClip mintioS;
    public AudioClip verdadS;
    public AudioClip procesarS;
    public AudioClip sonidoDisparo;

    public virtual void Start()
    {

    }

    public virtual void Update()
    {
        if(mintio)
        {
            // Clearing the flag before playing makes each request sound once, and several flags
            // set in the same frame each play their own clip in that Update.
            mintio = false;
            this.audio.PlayOneShot(mintioS, 50f);
        }

        if(verdad)
        {
            verdad = false;
            this.audio.PlayOneShot(verdadS, 50f);
        }

        if(procesar)
        {
            procesar = false;
            this.audio.PlayOneShot(procesarS, 50f);
        }

        if(huboDisparo)
        {
            huboDisparo = false;
            this.audio.PlayOneShot(sonidoDisparo, 50f);
        }
    }
}
