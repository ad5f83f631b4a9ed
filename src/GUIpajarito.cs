/*
 * Draws the title screen, a level readout and the lose screen for a portrait layout with
 * immediate-mode GUI, keeping time frozen until Play is pressed. Start resets the static
 * mostrarNivel and perdio, then freezes time and shows the title only while the static
 * yaEstoyJugando is false. Play sets that flag, and because statics keep their values across
 * Application.LoadLevel, the Again button reloads the scene straight into play. The buttons raise
 * sonidos.chocoBorde for a click sound.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIpajarito : MonoBehaviour
{
    public GUISkin menuSkin;
    public float areaWidth;
    public float areaHeight;
    public Texture imagenFondo;
    [NonSerialized]
    public static int mostrarNivel;
    /// <summary>
    /// Unlike the static flags, this belongs to the instance, so a reloaded scene starts with its
    /// serialized value.
    /// </summary>
    public bool presentacion;
    [NonSerialized]
    public static Transform posicionJugador;
    public bool zoomHabilitado;
    public bool salirDirectamente;
    public string salirHacia;
    [NonSerialized]
    public static bool yaEstoyJugando;
    [NonSerialized]
    public static bool perdio;

    public virtual void Start()
    {
        mostrarNivel = 0;
        perdio = false;
        if (yaEstoyJugando)
            return;
        Time.timeScale = 0f;
        presentacion = true;
    }

    public virtual void OnGUI()
    {
        // Width divides by 480 and height by 800, giving a portrait layout; for example, a
        // 960x1600 screen scales both axes by 2.
        var xscale = Screen.width / 480f;
        var yscale = Screen.height / 800f;
        UnityEngine.GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(xscale, yscale, 1));
        UnityEngine.GUI.skin = menuSkin;
        var left = Screen.width * 0f - (xscale * 0.5f);
        var top = Screen.height * 0f - (yscale * 0f);
        GUILayout.BeginArea(new Rect(left, top, areaWidth, areaHeight));
        if (presentacion)
        {
            UnityEngine.GUI.Label(new Rect(0, 0, 500, 900), imagenFondo);
            UnityEngine.GUI.Label(new Rect(30, 50, 500, 100), "GEOMETRY RUN!");
            UnityEngine.GUI.Label(new Rect(0, 100, 500, 100), "____________________________________");
            if (UnityEngine.GUI.Button(new Rect(100, 350, 300, 100), "Play!")) {
                Time.timeScale = 1f;
                presentacion = false;
                yaEstoyJugando = true;
            }
		
            if (UnityEngine.GUI.Button(new Rect(100, 480, 300, 100), "Quit"))
            {
                sonidos.chocoBorde = true;
                Application.Quit();
            }
        }
        if (!presentacion && !perdio)
            UnityEngine.GUI.Label(new Rect(120, 690, 300, 100), "Level: " + mostrarNivel);
        if (!presentacion && perdio)
        {
            UnityEngine.GUI.Label(new Rect(0, 0, 500, 900), imagenFondo);
            UnityEngine.GUI.Label(new Rect(120, 50, 300, 100), "YOU LOSE!");
            UnityEngine.GUI.Label(new Rect(0, 100, 500, 100), "____________________________________");
            UnityEngine.GUI.Label(new Rect(30, 200, 500, 100), "Your Level: " + mostrarNivel);
            if (UnityEngine.GUI.Button(new Rect(100, 350, 300, 100), "Again!"))
            {
                sonidos.chocoBorde = true;
                // yaEstoyJugando stays true across the reload, so Start leaves time running.
                Application.LoadLevel("donttouchspikes");
            }
            if (UnityEngine.GUI.Button(new Rect(100, 480, 300, 100), "Quit"))
            {
                sonidos.chocoBorde = true;
                Application.Quit();
            }
        }
        GUILayout.EndArea();
    }

    public virtual void Update()
    {
        // Escape either quits or loads the scene named in salirHacia, depending on
        // salirDirectamente.
        if (!Input.GetKeyDown(KeyCode.Escape))
            return;
        if (salirDirectamente)
            Application.Quit();
        else
            Application.LoadLevel(salirHacia);
    }
}
