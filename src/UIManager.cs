/*
 * Connects toolbar controls to the MyPaintScript on pDrawing, which Start fetches. Color handlers
 * set m_brushColor, pen-type handlers put m_brush[0] to m_brush[4] on the brush material, and
 * sliders set opacity and size. The pen-mode button switches between pen and eraser, and the clear
 * button clears the canvas; both reach pDrawing through SendMessage.
 */
using UnityEngine; 

public class UIManager : MonoBehaviour {
	public GameObject pDrawing;
	
	private MyPaintScript pMyPaint;
	
	private bool _penMode;
	public UIImageButton uiImage;
	// Use this for initialization
	void Start () {
		// True while in pen mode, so the first PenModeClicked switches to the eraser.
		_penMode = true;
		pMyPaint = pDrawing.GetComponent<MyPaintScript>();
	}
	void RedClicked(){
		pMyPaint.m_brushColor = Color.red;
	}
	void BlackClicked(){
		pMyPaint.m_brushColor = Color.black;
	}
	void WhiteClicked(){
		pMyPaint.m_brushColor = Color.white;
	}
	void OrangeClicked(){
		pMyPaint.m_brushColor = new Color(1f, 0.48f, 0f);
	}
	void BlueClicked(){
		pMyPaint.m_brushColor = Color.blue;
	}
	void PuppleClicked(){
		pMyPaint.m_brushColor = new Color(0.35f, 0f, 0.75f);
	}
	
	void Update () {
	
	}
	void PenType1Clicked(){
		pMyPaint.m_brushMateial.SetTexture("_MainTex", pMyPaint.m_brush[0]);
	}
	void PenType2Clicked(){
		pMyPaint.m_brushMateial.SetTexture("_MainTex",pMyPaint.m_brush[1]);
	}
	void PenType3Clicked()
	{
		pMyPaint.m_brushMateial.SetTexture("_MainTex",pMyPaint.m_brush[2]);
	}
	void PenType4Clicked()
	{
		pMyPaint.m_brushMateial.SetTexture("_MainTex", pMyPaint.m_brush[3]);
	}
	void PenType5Clicked()
	{
		pMyPaint.m_brushMateial.SetTexture("_MainTex",pMyPaint.m_brush[4]);
	}
	

	void OnOpacityChange(float val) {
		// A slider value of 0 to 1 becomes 0 to 100; MyPaintScript multiplies by 0.01, so 0.5
		// paints at half strength.
		pMyPaint.m_brushOpacity = val * 100.0f;
	}
	void OnPenSizeChange(float val) {
		// Also scaled by 100: 0.5 gives a brush 50 screen pixels wide and an overlay scale of 50.
		pMyPaint.m_brushSize = val * 100.0f;
	}	
	/// <summary>
	/// Swaps all three button sprites to show the new mode, then sends ChangePenMode with true for
	/// eraser or false for pen.
	/// </summary>
	void PenModeClicked()
	{
		if(_penMode)
		{
			uiImage.normalSprite = "eraser";
			uiImage.pressedSprite = "eraser";
			uiImage.hoverSprite = "eraser";
			pDrawing.SendMessage("ChangePenMode", true);
			Debug.Log("True");
			_penMode = false;
		}
		else
		{
			uiImage.normalSprite = "Pen";
			uiImage.pressedSprite = "Pen";
			uiImage.hoverSprite = "Pen";
			pDrawing.SendMessage("ChangePenMode", false);
			Debug.Log("false");
			_penMode = true;
		}
	} 
	void PaletteClearClicked()
	{	 
		pDrawing.SendMessage("ClearCanvas");
	}
}
