/*
 * Start runs as a coroutine that downloads the image at url, waits for it, then sets it as the
 * renderer's main texture.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class pruebaImagenDeURL : MonoBehaviour
{
    public Texture2D texture;
    public string url = "http://203.0.113.10/~usuario/VIDAGATUNA/imagenes/1780.jpg";

    public virtual IEnumerator Start()
    {
        WWW www = new WWW(url);
        yield return www;
        renderer.material.mainTexture = www.texture;
    }


}
