/*
 * Sets nine toolbar labels once in Start, with Korean text when the system language is Korean and
 * English otherwise.
 */
using UnityEngine;

public class SetIconName : MonoBehaviour {

	public UILabel cakeMake;
	public UILabel bGSelect;
	public UILabel letterSelect;
	public UILabel letterWrite;
	public UILabel drawing;
	public UILabel pallete;
	public UILabel eraser;
	public UILabel send;
	public UILabel fireWorks;
	// Use this for initialization
	void Start () {
		// The enum's name string is compared, so only SystemLanguage.Korean selects the Korean
		// labels.
		if (Application.systemLanguage.ToString() == "Korean") 
		{
			cakeMake.text = "케익 제작";
			bGSelect.text = "배경 선택";
			letterSelect.text = "편지 선택";
			letterWrite.text = "편지 쓰기";
			drawing.text = "그리기";
			pallete.text = "팔레트";
			eraser.text = "지우기";
			send.text = "보내기";
			fireWorks.text = "폭죽";
		}
		else {
			cakeMake.text = "Cake";
			bGSelect.text = "BG";
			letterSelect.text = "Letter";
			letterWrite.text = "Write";
			drawing.text = "Draw";
			pallete.text = "Pallete";
			eraser.text = "Eraser";
			send.text = "Send";
			fireWorks.text = "FireWorks";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
