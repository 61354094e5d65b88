using UnityEngine;

//this script simply adds some directional text to our demo for browsing ease
public class SampleInfo : MonoBehaviour{
    /// <summary>
    /// Immediate-mode GUI redraws every frame, so this text and button are rebuilt each call.
    /// </summary>
    void OnGUI () {;
	GUILayout.Label("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.");
	GUILayout.BeginHorizontal();
	GUILayout.Label("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");
	// The button's return value is true only on the frame it is clicked.
	if(GUILayout.Button("http://itween.pixelplacement.com")){
	    Application.OpenURL("http://itween.pixelplacement.com");
	}
	GUILayout.EndHorizontal();
    }
}
