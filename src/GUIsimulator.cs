/*
 * Runs a timed round. Update counts tiempo down from 180 seconds. When it reaches zero, Update
 * sets perdio, which freezes time and switches OnGUI from the timer and score bar to the end
 * screen. The static puntos is the shared score that other scripts add to, so Start zeroes it with
 * the timer each time the scene loads.
 */
using UnityEngine;

public class GUIsimulator : MonoBehaviour
{
public GUISkin menuSkin;
public float areaWidth;
public float areaHeight;
public Texture imagenFondo;
public static int mostrarNivel;
public static bool presentacion;
public float tiempo;
public bool perdio;
public Texture botonRestart;
public string againHacia;
public static int puntos;
public bool yaJuguePrevio;
public bool zoomHabilitado;
public bool salirDirectamente;
public string salirHacia;
 
 
// Use this for initialization
void Start() {
        // Time.timeScale carries over a level load, so without this reset a restart after a loss
        // would stay frozen at 0.
        Time.timeScale = 1.0f;
        perdio=false;
        tiempo=180;
        puntos=0;

}
 
 
 
void OnGUI()
{
        // The GUI is laid out for an 800x480 screen and stretched by these factors; on 1600x960
        // both are 2, so a 64-wide button draws 128 pixels wide.
        float xscale = Screen.width/800f;
        float yscale = Screen.height/480f;
        // substitute matrix - only scale is altered from standard
        UnityEngine.GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(xscale, yscale, 1.0f));
        UnityEngine.GUI.skin=menuSkin;
        float left = (Screen.width * 0.0f)-(xscale/2);
        float top = (Screen.height * 0.0f)-(yscale*0.0f);
        GUILayout.BeginArea(new Rect(left, top, areaWidth, areaHeight));
        if(!perdio)
         {
	     UnityEngine.GUI.Label(new Rect(10, 10, 500, 100), "TIME "+tiempo.ToString("F0"));
             UnityEngine.GUI.Label(new Rect(500, 10, 500, 100), "SCORE "+puntos);
          if (UnityEngine.GUI.Button(new Rect(400, 10, 64,64), botonRestart)) Application.LoadLevel(againHacia);
        
          }
	if(perdio){
              UnityEngine.GUI.Label(new Rect(100, 100, 500, 100), "YOUR SCORE ");
              UnityEngine.GUI.Label(new Rect(100, 200, 500, 100), "SCORE "+puntos);
          if (UnityEngine.GUI.Button(new Rect(100, 350, 300, 100),"Again!")) Application.LoadLevel(againHacia);
          if (UnityEngine.GUI.Button(new Rect(380, 350, 300, 100),"Quit")) Application.Quit();
          } 

        GUILayout.EndArea();
}

void Update(){
// While paused, Time.deltaTime is 0, so tiempo stays at 0 and the end screen remains until a
// button reloads or quits.
if(perdio)Time.timeScale = 0.0f;
if(Input.GetKeyDown(KeyCode.Escape))Application.Quit();
	tiempo -=Time.deltaTime;
// Only the else branch acts: once the countdown reaches or passes zero it is clamped to 0 and the
// round is marked lost.
if ( tiempo>0);
		else {
			tiempo=0;
 			perdio=true;
 			}
}
}
