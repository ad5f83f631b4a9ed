using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class pruebaTextoDeURL : MonoBehaviour
{
    public string url = "http://www.paginaejemplo.example/VIDAGATUNA/imagenes/publicidad2.html";
    public string myText;

    public virtual IEnumerator Start()
    {
        // Start a download of the given URL
        WWW www = new WWW(url);

        // Wait for download to complete
        yield return www;

        // assign text to the string
        myText = www.text;
    }

}
