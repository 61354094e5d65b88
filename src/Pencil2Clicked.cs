/*
 * On click, puts m_brush[1] on the brush material of the MyPaintScript on t; Start must run first.
 */
using UnityEngine;

public class Pencil2Clicked : MonoBehaviour {
	
	public GameObject t;
	
	private MyPaintScript myPaint;
	
	// Use this for initialization
	public void Start () {
		myPaint = t.GetComponent<MyPaintScript>();
		
	}
	public void OnClick () {
		
		myPaint.m_brushMateial.SetTexture("_MainTex", myPaint.m_brush[1]);
		
	}
}
