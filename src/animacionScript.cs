using UnityEngine;

public class animacionScript : MonoBehaviour {
/// <summary>
/// Static, so it is shared by every instance; the first animal to read it clears it for the others.
/// </summary>
public static bool camina;
public bool soyRhino;
public bool soyElefante;

	// Use this for initialization
	void Start () {
	animation.Play("idleLookAround");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	if(soyRhino){
	
	if(camina){ 
	// Cleared at once, so walking only continues while something keeps setting it each frame.
	camina=false;
	animation.Play("walk");
	}
	
	else   animation.Play("idleBreathe");
	
	}
	
	if(soyElefante){
	
	if(camina){ 
	camina=false;
	animation.Play("walk");
	}
	
	else animation.Play("idleLookAround");
	
	}
	
	}
}
