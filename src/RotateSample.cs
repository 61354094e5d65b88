using UnityEngine;

//this script is for little sample animations for our iTween script
public class RotateSample : MonoBehaviour{
	void Start(){
		// Turns a quarter revolution on x and back forever; .25 is in full turns.
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
