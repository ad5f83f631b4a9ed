using UnityEngine;

public class CONTROLEScompu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// Moves along local Z at 10 units per second, whatever the frame rate.
	if(Input.GetKey( "up" ) ) transform.Translate(0,0, 10*Time.deltaTime);
	if(Input.GetKey( "down" ) ) transform.Translate(0,0, -10*Time.deltaTime);
	

				

	}



}
