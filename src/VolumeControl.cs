using UnityEngine;

/// <summary>
/// Empty behaviour with no state.
/// </summary>
public class VolumeControl : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
