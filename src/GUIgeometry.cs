/*
 * Draws the title screen, the in-game readout and the lose screen with immediate-mode GUI, and
 * pauses the game through Time.timeScale. Start freezes time and shows the title unless perdio is
 * already set; in that case it clears the flag and play resumes at once. The static fields are
 * shared with cuboCorredor, which spends and earns jumps in saltadores and sets perdio when it
 * hits an obstacle. The buttons raise static flags that sonidos turns into audio, and Update adds
 * frame time to tiempoJugado, which is shown as Mts.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIgeometry : MonoBehaviour
{
    public GUISkin menuSkin;
    public float areaWidth;
    public float areaHeight;
    public Texture imagenFondo;
    [NonSerialized]
    public static int mostrarNivel;
    [NonSerialized]
    public static bool presentacion;
    public bool yaJuguePrevio;
    public bool zoomHabilitado;
    public bool salirDirectamente;
    public string salirHacia;
    public float tiempoJugado;
    /// <summary>
    /// Jump count for the readout: Start sets it to 20, cuboCorredor subtracts one per click and
    /// adds one per prize, and Update floors it at 0.
    /// </summary>
    [NonSerialized]
    public static int saltadores;
    /// <summary>
    /// Set by cuboCorredor on an obstacle hit; it selects the lose screen and keeps time frozen
    /// through Update.
    /// </summary>
    [NonSerialized]
    public static bool perdio;
    public Texture imagenFondo2;

    public virtual void Start()
    {
        saltadores = 20;
        mostrarNivel = 0;
        if (perdio) {
            perdio = false;
            // Statics keep their values across Application.LoadLevel, so after Again reloads the
            // scene this branch runs and play resumes without the title screen.
            Time.timeScale = 1f;
        }
        else
        {
            Time.timeScale = 0f;
            presentacion = true;
        }
    }

    public virtual void OnGUI()
    {
        // Layout assumes an 800x480 virtual screen; on a 1600x960 screen both scales are 2, so
        // every Rect below is drawn twice as large.
        var xscale = Screen.width / 800f;
        var yscale = Screen.height / 480f;
        UnityEngine.GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(xscale, yscale, 1));
        UnityEngine.GUI.skin = menuSkin;
        // left reduces to minus half the horizontal scale and top to zero.
        var left = Screen.width * 0f - (xscale * 0.5f);
        var top = Screen.height * 0f - (yscale * 0f);
        GUILayout.BeginArea(new Rect(left, top, areaWidth, areaHeight));
        if (presentacion)
        {
            UnityEngine.GUI.Label(new Rect(0, 0, 900, 500), imagenFondo);
            UnityEngine.GUI.color = Color.green;
            UnityEngine.GUI.Label(new Rect(50, 50, 700, 100), "G E O M E T R Y   R U N !");
            UnityEngine.GUI.Label(new Rect(50, 150, 700, 100), "    ACTUAL SCORE : " + mostrarNivel.ToString("F2"));
            if (UnityEngine.GUI.Button(new Rect(50, 350, 300, 100), "Play!"))
            {
                Time.timeScale = 1f;
                presentacion = false;
                // Makes sonidos switch the background track to the race clip.
                sonidos.apagarPresentacion = true;
            }
            if (UnityEngine.GUI.Button(new Rect(500, 350, 300, 100), "Quit"))
            {
                sonidos.chocoBorde = true;
                Application.Quit();
            }
        }
        if (!presentacion && !perdio)
        {
            UnityEngine.GUI.color = Color.yellow;
            UnityEngine.GUI.Label(new Rect(10, 0, 500, 100), "Mts " + tiempoJugado.ToString("F0"));
            UnityEngine.GUI.Label(new Rect(500, 0, 500, 100), "Jump " + saltadores);
        }
        if (!presentacion && perdio)
        {
            UnityEngine.GUI.color = Color.green;
            UnityEngine.GUI.Label(new Rect(0, 0, 900, 500), imagenFondo2);
            UnityEngine.GUI.Label(new Rect(270, 50, 300, 100), "YOU LOSE!");
            UnityEngine.GUI.Label(new Rect(150, 100, 500, 100), "XXXXXXXXXXXXXXXXXXXXXXXXXXXXX");
            UnityEngine.GUI.Label(new Rect(180, 200, 500, 100), "    YOUR Mts " + tiempoJugado.ToString("F0"));
            if (UnityEngine.GUI.Button(new Rect(50, 350, 300, 100), "Again"))
            {
                sonidos.chocoBorde = true;
                sonidos.apagarPresentacion = true;
                Application.LoadLevel("GEOMETRYdash");
            }
            if (UnityEngine.GUI.Button(new Rect(500, 350, 300, 100), "Quit"))
            {
                sonidos.chocoBorde = true;
                Application.Quit();
            }
        }
        GUILayout.EndArea();
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
        // deltaTime is scaled by timeScale, so this counter stands still while the title or lose
        // screen has time frozen.
        tiempoJugado += Time.deltaTime;
        if (saltadores <= 0)
            saltadores = 0;
        if (perdio)
            Time.timeScale = 0f;
        if (!Input.GetKeyDown(KeyCode.Escape))
            return;
        if (salirDirectamente)
            Application.Quit();
        else
            Application.LoadLevel(salirHacia);
    }
}
