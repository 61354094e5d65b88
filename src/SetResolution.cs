/*
 * When the screen is exactly 1024 pixels wide, scales the bottom button and both panels to 80% in
 * x and y and shifts them right, once at start.
 */
using UnityEngine;

public class SetResolution : MonoBehaviour {

	
	public GameObject bottomBtn;
	public GameObject panel1;
	public GameObject panel2;
	
	// Use this for initialization
	void Start () {
		
		if(Screen.width == 1024)
		{
			bottomBtn.transform.localScale = new Vector3(0.8f, 0.8f, 1);
			panel1.transform.localScale = new Vector3(0.8f, 0.8f, 1);
			panel2.transform.localScale = new Vector3(0.8f, 0.8f, 1);
			
			bottomBtn.transform.localPosition += new Vector3(25, 0, 0);
			panel1.transform.localPosition += new Vector3(0.33f, 0, 0);
			panel2.transform.localPosition += new Vector3(0.33f, 0, 0);
		}		
	}
	
}
