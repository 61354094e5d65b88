/*
 * Color buttons for the paint script: each handler logs its choice and writes one RGB color with
 * alpha 1 into m_brushColor of the MyPaintScript that Start fetches from myPaintG. Start must run
 * before any handler.
 */
using UnityEngine;

public class PalleteBtnClicked : MonoBehaviour {
	public GameObject myPaintG;
	private MyPaintScript myPaint;

	void Start () {
		myPaint = myPaintG.GetComponent<MyPaintScript>();
	}

	void BlackClicked(){
		Debug.Log ("Black Brush");
		myPaint.m_brushColor = new Color (0f,0f,0f);
	}

	void BlueClicked(){
		Debug.Log ("Blue Brush");
		myPaint.m_brushColor = new Color (0f,0f,1f);
	}

	void GreenClicked(){
		Debug.Log ("Green Brush");
		myPaint.m_brushColor = new Color (0f,1f,0f);
	}
	
	void OrangeClicked(){
		Debug.Log ("Orange Brush");
		myPaint.m_brushColor = new Color (1f,0.4f,0f);
	}
	
	void WhiteClicked(){
		Debug.Log ("White Brush");
		myPaint.m_brushColor = new Color (1f,1f,1f);
	}

	void PuppleClicked(){
		Debug.Log ("pupple Brush");
		myPaint.m_brushColor = new Color (0.4f,0f,1f);
	}

	void RedClicked(){
		Debug.Log ("Red Brush");
		myPaint.m_brushColor = new Color (1f,0f,0f);
	}

	void YelloClicked(){
		Debug.Log ("Yello Brush");
		myPaint.m_brushColor = new Color (1f,1f,0f);
	}
}
