using UnityEngine;

/// <summary>
/// Only a placeholder; its name hides UnityEngine.GUI, which is why the other scripts write that
/// name out in full.
/// </summary>
public class GUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
