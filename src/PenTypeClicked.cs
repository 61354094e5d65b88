/*
 * On a press, sets m_guiIntercepted on the MyPaintScript of t, so its Update stops painting and
 * undo.
 */
using UnityEngine;

public class PenTypeClicked : MonoBehaviour {

	public GameObject t;
	private MyPaintScript myPaint;

	void Start () {
		myPaint = t.GetComponent<MyPaintScript>();
	}

	void OnPress()
	{
		Debug.Log("OnPress");
		myPaint.m_guiIntercepted = true;
	}
}
