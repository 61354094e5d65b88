using UnityEngine;

//this script is for little sample animations for our iTween script
public class MoveSample : MonoBehaviour{
	void Start(){
		// Moves 2 units on x and back forever, easing at both ends.
		iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}
