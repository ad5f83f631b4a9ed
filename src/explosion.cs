using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it only marks the explosion object.
/// </summary>
public class explosion : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
