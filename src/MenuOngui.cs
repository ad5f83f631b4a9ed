/*
 * Draws the main menu and its two sub-pages in one OnGUI pass, choosing the page by habilitoSCORE
 * and habilitoSKIN. With both false the main buttons show; otherwise the options or skin page
 * shows. Choices are written to PlayerPrefs under gameMode, program1 to program3 and SKINelegido,
 * so they persist for other scenes. Each page redraws its X marks every frame by reading those
 * keys back. Most buttons also raise the static sonidoCamara.huboDisparo flag.
 */
using UnityEngine;

public class MenuOngui : MonoBehaviour {
public GUISkin menuSkin;
public float areaWidth;
public float areaHeight;
public Texture fondoMenu;
public bool habilitoSCORE;
public GameObject publicidad;
public bool habilitoSKIN;
public float anchoBoton;
public float altoBoton;
public string nivelToRetry;
public string IrAmasGames;
public string salirHacia;
public bool salirDirectamente;
public bool cartelLoading;
public bool randomElegido;
public bool programElegido;

	void Start () {
	
	}
	
	void OnGUI () {
	// Layout assumes a 480x800 portrait screen; the area is shifted left by half an xscale and up
	// by 5% of a yscale.
	float xscale = Screen.width / 480f;
	float yscale = Screen.height / 800f;
	UnityEngine.GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(xscale, yscale, 1.0f));
	UnityEngine.GUI.skin = menuSkin;
	float left = -(xscale * 0.5f);
	float top = -(yscale * 0.05f);
	GUILayout.BeginArea(new Rect(left, top, areaWidth, areaHeight));
	UnityEngine.GUI.DrawTexture(new Rect(0, 0, fondoMenu.width, fondoMenu.height), fondoMenu, ScaleMode.ScaleToFit);
	
	// The main page draws only when no sub-page flag is set; OPTIONS and SKIN each set just one
	// flag, so one sub-page shows at a time.
	if(!habilitoSCORE && !habilitoSKIN){
		if (UnityEngine.GUI.Button(new Rect(30, 70, anchoBoton, altoBoton), "PLAY")) {
			cartelLoading = true;
			Application.LoadLevel(nivelToRetry);
		}
		if (UnityEngine.GUI.Button(new Rect(20, 250, anchoBoton, altoBoton), "OPTIONS")) {
			sonidoCamara.huboDisparo = true;
			habilitoSCORE = true;
		}
		if (UnityEngine.GUI.Button(new Rect(20, 445, anchoBoton, altoBoton), "MORE GAMES")) {
			sonidoCamara.huboDisparo = true;
			// Each click spawns another copy of the publicidad prefab at this object's position
			// and rotation, and every copy is named publici1.
			GameObject nuevaPublicidad = Instantiate(publicidad, transform.position, transform.rotation) as GameObject;
			nuevaPublicidad.name = "publici1";
		}
		if (UnityEngine.GUI.Button(new Rect(20, 355, anchoBoton, altoBoton), "SKIN")) habilitoSKIN = true;
		if (UnityEngine.GUI.Button(new Rect(20, 650, anchoBoton, altoBoton), "QUIT")) {
			sonidoCamara.huboDisparo = true;
			if (salirDirectamente) Application.Quit();
			else Application.LoadLevel(salirHacia);
		}
		// Only PLAY sets cartelLoading, so this notice appears only after a level load has been
		// requested.
		if (cartelLoading) UnityEngine.GUI.Label(new Rect(300, 390, 400, 70), "loading... please wait");
	}
	
	if(habilitoSCORE){
		UnityEngine.GUI.Label(new Rect(20, 20, 600, 200), "OPTIONS");
		UnityEngine.GUI.Label(new Rect(20, 170, 600, 200), "GAME MODE");
		if (UnityEngine.GUI.Button(new Rect(60, 270, 350, 70), "RANDOM")) PlayerPrefs.SetString("gameMode", "RANDOM");
		if (UnityEngine.GUI.Button(new Rect(60, 370, 350, 70), "PROGRAM")) PlayerPrefs.SetString("gameMode", "PROGRAM");
		if (UnityEngine.GUI.Button(new Rect(60, 650, 350, 70), "BACK")) {
			sonidoCamara.huboDisparo = true;
			habilitoSCORE = false;
		}
		// The X mark sits just left of the selected mode's button, at the same height.
		if (PlayerPrefs.GetString("gameMode") == "RANDOM") UnityEngine.GUI.Label(new Rect(35, 270, 600, 200), "X ");
		if (PlayerPrefs.GetString("gameMode") == "PROGRAM") {
			UnityEngine.GUI.Label(new Rect(35, 370, 600, 200), "X ");
			// Rows for program1 to program3 sit at y 430, 490 and 550, with TRUE at x 10 and FALSE
			// at x 230.
			for (int i = 1; i <= 3; i++) {
				float fila = 430 + (i - 1) * 60;
				string clave = "program" + i;
				if (UnityEngine.GUI.Button(new Rect(10, fila, 200, 70), "TRUE")) {
					sonidoCamara.huboDisparo = true;
					PlayerPrefs.SetString(clave, "TRUE");
				}
				if (UnityEngine.GUI.Button(new Rect(230, fila, 200, 70), "FALSE")) {
					sonidoCamara.huboDisparo = true;
					PlayerPrefs.SetString(clave, "FALSE");
				}
			}
			// Reads each key back to mark its stored value; an unset key matches neither string,
			// so that row gets no X.
			for (int i = 1; i <= 3; i++) {
				float fila = 430 + (i - 1) * 60;
				string valor = PlayerPrefs.GetString("program" + i);
				if (valor == "TRUE") UnityEngine.GUI.Label(new Rect(0, fila, 200, 70), "X");
				if (valor == "FALSE") UnityEngine.GUI.Label(new Rect(220, fila, 200, 70), "X");
			}
		}
	}
	
	if(habilitoSKIN){
		string[] nombresSkin = { "NORMAL", "BLACK METAL", "FUTURE", "BLACK" };
		for (int i = 0; i < nombresSkin.Length; i++) {
			if (UnityEngine.GUI.Button(new Rect(10, 200 + i * 80, 400, 80), nombresSkin[i])) {
				sonidoCamara.huboDisparo = true;
				// Stored 1-based: FUTURE (i = 2) saves 3, and its mark later lands at y 200 + 2*80
				// = 360.
				PlayerPrefs.SetInt("SKINelegido", i + 1);
			}
		}
		if (UnityEngine.GUI.Button(new Rect(60, 650, 350, 70), "BACK")) {
			habilitoSKIN = false;
			sonidoCamara.huboDisparo = true;
		}
		// GetInt gives 0 for a key never set, which the range check excludes, so no mark appears.
		int skinElegido = PlayerPrefs.GetInt("SKINelegido");
		if (skinElegido >= 1 && skinElegido <= nombresSkin.Length) UnityEngine.GUI.Label(new Rect(0, 200 + (skinElegido - 1) * 80, 400, 80), "X ");
	}
	
	GUILayout.EndArea();
	}
	
	void Update () {
	// Escape does the same as the QUIT button: it quits outright or loads salirHacia.
	if(Input.GetKeyDown(KeyCode.Escape)){
		if (salirDirectamente) Application.Quit();
		else Application.LoadLevel(salirHacia);
	}
	}
}
