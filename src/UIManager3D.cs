/*
 * Drives the cake-decorating screen's UI. Button handlers set pen color and width on Drawing3D,
 * toggle pen mode, cake rotation and the palette, and slide the background and letter popups in or
 * out. Pen mode and cake rotation are never both left on by these handlers. The popup flags
 * _bGUIShow, _letterShow and _popUP are shared by every handler that calls PopUPClose. Screenshot
 * sharing, text entry and sound mode go through calls on the Android current activity, and Start
 * must run first because it caches the components every handler uses.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIManager3D : MonoBehaviour
{
	private int screenshotNum;
	private string saveImagePath;

	public GameObject pDrawing;
	public Camera pPlantsRotate;
	public GameObject pLoadBundleObj;
	public GameObject pText;
	public GameObject pDrawingTextLabel;
	public GameObject palette_target;
	public GameObject pFireWorks;
	public GameObject pFireWorksUI;	
	public GameObject pBGPopUpUI;
	public GameObject pLetterPopUpUI;
	public GameObject pUndoUI;
	public AudioSource pAudio;

	public GameObject letter;
	public GameObject letterPopup;
	public GameObject BGPopup;
	public GameObject sendPopup;
	public GameObject cakeGenerate;
	/// <summary>
	/// Component references are cached in Start from the public GameObjects above; a GameObject
	/// lacking the component leaves its field null.
	/// </summary>
	Drawing3D pMyPaint3D;
	CameraControl pCameraContorl;
	LoadBundle pLoadBundle;
	UILabel pLabelText;
	UILabel pDrawingText;
	UIAnchor pAnchor_BGPopUP;
	UIAnchor pAnchor_pLetterPopUpUI;

	/// <summary>
	/// _penMode and _cakeRotate mirror the state last sent to Drawing3D and CameraControl, so each
	/// toggle picks its direction from these flags instead of asking those components.
	/// </summary>
	bool _penMode;
	bool _paletteShow;
	bool _cakeRotate;	
	/// <summary>
	/// _bGUIShow and _letterShow record which popup is slid in, and _popUP is true while either one
	/// is.
	/// </summary>
	bool _bGUIShow;	
	bool _letterShow;
	bool _popUP;

	GameObject search3DObject;
	public GameObject UI_Root;
	
	public GameSound _gameSound;


	public MyFaceBook myFaceBook;
	void Start ()
	{
		// Only widths of exactly 1024 and 1280 move the letter button, palette and undo bar; any
		// other width keeps the positions set in the scene.
		if(Screen.width == 1024)
		{
			letter.transform.localPosition = new Vector3 (260, -5, -1);
			palette_target.transform.localPosition = new Vector3 (220, 71, 0);
			pUndoUI.transform.localPosition = new Vector3 (320, 566, 0);

		}

		if(Screen.width == 1280)
		{
			letter.transform.localPosition = new Vector3 (300, -5, -1);
			palette_target.transform.localPosition = new Vector3 (370, 71, 0);
			pUndoUI.transform.localPosition = new Vector3 (480, 566, 0);

		}


		// MyFaceBook and GameSound must be on this same GameObject; the volume handlers and
		// SoundModeGet read _gameSound.
		myFaceBook = GetComponent<MyFaceBook>();

		_gameSound = GetComponent<GameSound>();

		search3DObject = null;

		_penMode = false;
		_cakeRotate = true;
		_bGUIShow = false;
		_popUP = false;

		screenshotNum = 0;
		saveImagePath = string.Empty;
		
		pMyPaint3D = pDrawing.GetComponent<Drawing3D> ();
		pCameraContorl = pPlantsRotate.GetComponent<CameraControl> ();
		pLoadBundle = pLoadBundleObj.GetComponent<LoadBundle> ();
		pLabelText = pText.GetComponent<UILabel> ();
		pDrawingText = pDrawingTextLabel.GetComponent<UILabel> ();
		pAnchor_BGPopUP = pBGPopUpUI.GetComponent<UIAnchor> ();
		pAnchor_pLetterPopUpUI = pLetterPopUpUI.GetComponent<UIAnchor> ();

		// Calls two methods by name on the Android current activity; these Java calls need the
		// Android player.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("CaulyHide", string.Empty);

		jo.Call("SoundModeCheck");
	}


	void SoundModeGet(string val)
	{
		// Playback starts at the stored volume only for the exact string "True"; any other value,
		// including "true", leaves the audio silent.
		if(val=="True")
		{
			pAudio.volume =_gameSound.CurSoundVolume;
			pAudio.Play();
		}
	}

	void RedClicked()
	{
		pMyPaint3D.penColor = Color.red;
	}

	void BlackClicked()
	{
		pMyPaint3D.penColor = Color.black;
	}
	void WhiteClicked()
	{
		pMyPaint3D.penColor = Color.white;
	}
	void OrangeClicked()
	{
		// Channels run 0 to 1, so this orange is about (255, 122, 0) in 0–255 terms, since 0.48 ×
		// 255 ≈ 122.
		pMyPaint3D.penColor = new Color(1.0f, 0.48f, 0.0f, 1.0f);
	}

	void BlueClicked()
	{
		pMyPaint3D.penColor = Color.blue;
	}

	void PuppleClicked()
	{
		pMyPaint3D.penColor = new Color(0.35f,0.0f, 0.75f, 1.0f);
	}

	void GreenClicked()
	{
		pMyPaint3D.penColor = new Color(0.0f,1.0f, 0.0f, 1.0f);
	}

	void YelloClicked()
	{
		pMyPaint3D.penColor = Color.yellow;
	}

	void PinkClicked()
	{
		pMyPaint3D.penColor = new Color(1.0f,0.0f, 0.8f, 1.0f);
	}

	void SkyBlueClicked()
	{
		pMyPaint3D.penColor = new Color(0.0f,0.9f, 1.0f, 1.0f);
	}

	void OnPenSizeChange(float val)
	{
		if(pMyPaint3D)
		{
			// Scales the incoming value by 20, so 0.5 gives a line width of 10 and 1 gives 20.
			pMyPaint3D.lineWidth = val * 20;
		}
	}

	/// <summary>
	/// Toggles drawing. Entering pen mode stops cake rotation so touches paint rather than turn the
	/// cake; leaving it turns rotation back on.
	/// </summary>
	void PenModeClicked()
	{
		// Any open popup is slid away first so it does not stay over the cake when the mode
		// changes.
		PopUPClose();
		if(!_penMode)
		{
			pDrawing.SendMessage("ChangePenMode", true);
			if(Application.systemLanguage.ToString() == "Korean")
			{
			pDrawingText.text = "그리기 중지";
			}
			else
			{
				pDrawingText.text = "End Draw";
			}
			_penMode = true;
			
			// The undo bar is shown only while drawing.
			pUndoUI.active = true;
			
			pCameraContorl.SendMessage("RotateCake", false);
			_cakeRotate = false;
		}
		else
		{
			pUndoUI.active = false;
			
			pDrawing.SendMessage("ChangePenMode", false);
			if(Application.systemLanguage.ToString() == "Korean")
			{
				pDrawingText.text = "그리기";
			}
			else
			{
				pDrawingText.text = "Draw";
			}
			_penMode = false;

			pCameraContorl.SendMessage("RotateCake", true);
			_cakeRotate = true;
		}
	}

	

	void CakeSelectClicked()
	{
		PopUPClose();
		Application.LoadLevel("CakeMake");
	}

	/// <summary>
	/// Turning rotation on also leaves pen mode, since the two share touch input. The label follows
	/// the system language, as in PenModeClicked.
	/// </summary>
	void CakeRotateClicked()
	{
		if(!_cakeRotate)
		{
			pCameraContorl.SendMessage("RotateCake", true);
			_cakeRotate = true;
			pDrawing.SendMessage("ChangePenMode", false);
			pDrawingText.text = Application.systemLanguage.ToString() == "Korean" ? "그리기" : "Draw";
			_penMode = false;
			pUndoUI.active = false;
		}
		else
		{
			pCameraContorl.SendMessage("RotateCake", false);	
			_cakeRotate = false;
		}	
	}


	void PenClearClicked()
	{
		PopUPClose();
		if(pMyPaint3D)
		{
			pMyPaint3D.SendMessage("ClearPen");		
		}
	}
	
	void CaptureClicked()
	{
		PopUPClose();
		// The send popup's buttons report to SendBtnClicked.
		NGUITools.SetActive(sendPopup, true);
	}
	
	void PaletteClicked()
	{
		PopUPClose();
		if(!_paletteShow)
		{
			palette_target.active = true;
			// Reset before Play restarts the scale-in from its first frame on every open; closing
			// only deactivates the palette, with no animation.
			palette_target.GetComponent<TweenScale>().Reset();
			palette_target.GetComponent<TweenScale>().Play();
			_paletteShow = true;
		}
		else
		{
			palette_target.active = false;
			_paletteShow = false;
		}
	}

	void Pallete_Exit()
	{
		// Acts only when the palette is shown, so repeated calls do nothing.
		if(_paletteShow)
		{
			palette_target.active = false;
			_paletteShow = false;
		}
	}
	 
	void SendBtnClicked(GameObject obj)
	{
		// Maps the clicked button's name to a share index from 1 to 6 for Capture, hiding UI_Root
		// first so the screenshot holds only the scene. Names must match exactly; an unmatched
		// name does nothing.
		if(obj.name == "01_btn_Gallery")
		{
			UI_Root.active = false;
			StartCoroutine(Capture(1));
		}
		
		if(obj.name == "02_btn_KakaoTalk")
		{
			UI_Root.active = false;
			StartCoroutine(Capture(2));
		}
		
		if(obj.name == "03_btn_KakaoStory")
		{
			UI_Root.active = false;
			StartCoroutine(Capture(3));
		}
		
		if(obj.name == "04_btn_Email")
		{
			UI_Root.active = false;
			StartCoroutine(Capture(4));
		}
		
		if(obj.name == "05_btn_Mms")
		{
			UI_Root.active = false;
			StartCoroutine(Capture(5));
		}
		
		if(obj.name == "06_btn_Facebook")
		{
			UI_Root.active = false;
			StartCoroutine(Capture(6));
		}
		
		if(obj.name == "Exit")
		{
			NGUITools.SetActive(sendPopup, false);
		}
	}


	
	IEnumerator Capture (int clickUIIndex) 
	{
		string filename = string.Empty;
		
		// The stamp is year_month_day_hour_minute without zero padding, so minute 7 appears as
		// "7", and two captures in the same minute get the same filename.
		string nowTime = 
			DateTime.Now.Year + "_"+
				DateTime.Now.Month + "_" +
				DateTime.Now.Day + "_"+
				DateTime.Now.Hour + "_" +
				DateTime.Now.Minute;  
		filename = "CakeLetter_" +nowTime+"_ScreenShot.png";
		
		// Only the bare filename, not this relative path, is later passed to the activity.
		Application.CaptureScreenshot("../../../../DCIM/Camera/" + filename); 

		// CaptureScreenshot writes after the frame ends, so the one-second wait keeps the UI
		// hidden until the frame is captured and gives the file time to be written before UI_Root
		// comes back.
		yield return new WaitForSeconds(1f);
		
		UI_Root.active = true;
		NGUITools.SetActive(sendPopup, false);
		
		// Index 6 only restores the UI; indices 1 to 5 pass the filename and index to the
		// activity's SendImage.
		if(clickUIIndex != 6)
		{
			UI_Root.active = true;
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("SendImage", new object[]{filename, clickUIIndex});
		}
	}
	
	

	void KeyboardClicked()
	{
		PopUPClose();
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("KeyboardBtnClicked", "test");
	}

	/// <summary>
	/// Writes whatever string it receives onto pLabelText.
	/// </summary>
	void GetText(string text)
	{
		pLabelText.text = text;
	}
	
	void FireWorkClicked()
	{
		PopUPClose();
		// The firework button stays hidden until FireWorks finishes eight seconds later, so the
		// button cannot start a second instance meanwhile.
		Instantiate(pFireWorks);
		StartCoroutine(FireWorks());
		pFireWorksUI.active = false;
	}
	
	IEnumerator FireWorks()
	{
		yield return new WaitForSeconds(8.0f);
		// Unity names an instantiated copy after its prefab plus "(Clone)", so this lookup depends
		// on the prefab being named FireWorks; Find returns one match.
		Destroy(GameObject.Find("FireWorks(Clone)"));	
		pFireWorksUI.active = true;
	}
	
	void BGBtnClicked()
	{
		// Popups slide on y, from 200 to 5 to come in and from 5 to 200 to leave. With a popup
		// open, this hides the background popup if it is shown, or else swaps the letter popup out
		// and the background popup in.
		if(_popUP)
		{
			if(_bGUIShow)
			{
				BGPopup.GetComponent<TweenPosition>().Reset();
				BGPopup.GetComponent<TweenPosition>().from = new Vector3(30, 5, -11);
				BGPopup.GetComponent<TweenPosition>().to = new Vector3(30, 200, -11);
				BGPopup.GetComponent<TweenPosition>().Play(true);
				
				pCameraContorl.SendMessage("PopUp", false);
				_bGUIShow = false; 
				_popUP = false;
			}
			else if(_letterShow)
			{
				letterPopup.GetComponent<TweenPosition>().Reset();
				letterPopup.GetComponent<TweenPosition>().from = new Vector3(30, 5, -11);
				letterPopup.GetComponent<TweenPosition>().to = new Vector3(30, 200, -11);
				letterPopup.GetComponent<TweenPosition>().Play(true);
				_letterShow = false;

				BGPopup.GetComponent<TweenPosition>().Reset();
				BGPopup.GetComponent<TweenPosition>().from = new Vector3(30, 200, -11);
				BGPopup.GetComponent<TweenPosition>().to = new Vector3(30, 5, -11);
				BGPopup.GetComponent<TweenPosition>().Play(true);

				// Only the flag changes here; no RotateCake message is sent.
				_cakeRotate = false;
				
				pCameraContorl.SendMessage("PopUp", true);
				_bGUIShow = true; 
				_popUP = true;
			}
		}
		else
		{
			// The anchor is enabled before the slide-in.
			pAnchor_BGPopUP.active = true;
			BGPopup.GetComponent<TweenPosition>().Reset();
			BGPopup.GetComponent<TweenPosition>().to = new Vector3(30, 5, -11);
			BGPopup.GetComponent<TweenPosition>().from = new Vector3(30, 200, -11);
			BGPopup.GetComponent<TweenPosition>().Play(true);

			_cakeRotate = false;
			
			pCameraContorl.SendMessage("PopUp", true);
			_bGUIShow = true; 
			_popUP = true;
		}
	}
	
	void LetterBtnClicked()
	{
		// Mirrors BGBtnClicked: with the letter popup open it is hidden, and with the background
		// popup open the two are swapped.
		if(_popUP)
		{
			if(_letterShow)
			{
				letterPopup.GetComponent<TweenPosition>().Reset();
				letterPopup.GetComponent<TweenPosition>().from = new Vector3(30, 5, -11);
				letterPopup.GetComponent<TweenPosition>().to = new Vector3(30, 200, -11);
				letterPopup.GetComponent<TweenPosition>().Play(true);
				
				pCameraContorl.SendMessage("PopUp", false);
				_letterShow = false; 
				_popUP = false;
			}
			else
			{
				pCameraContorl.SendMessage("PopUp", false);
				_bGUIShow = false;
				letterPopup.GetComponent<TweenPosition>().Reset();
				letterPopup.GetComponent<TweenPosition>().to = new Vector3(30, 5, -11);
				letterPopup.GetComponent<TweenPosition>().from = new Vector3(30, 200, -11);
				letterPopup.GetComponent<TweenPosition>().Play(true);
				
				BGPopup.GetComponent<TweenPosition>().Reset();
				BGPopup.GetComponent<TweenPosition>().from = new Vector3(30, 5, -11);
				BGPopup.GetComponent<TweenPosition>().to = new Vector3(30, 200, -11);
				BGPopup.GetComponent<TweenPosition>().Play(true);
				pCameraContorl.SendMessage("PopUp", false);	
				_bGUIShow = false; 
				_cakeRotate = false;
				
				pCameraContorl.SendMessage("PopUp", true);
				_letterShow = true; 
				_popUP = true;
			}
		}
		else
		{
			pAnchor_pLetterPopUpUI.active = true;
			letterPopup.GetComponent<TweenPosition>().Reset();
			letterPopup.GetComponent<TweenPosition>().to = new Vector3(30, 5, -11);
			letterPopup.GetComponent<TweenPosition>().from = new Vector3(30, 200, -11);
			letterPopup.GetComponent<TweenPosition>().Play(true);

			_cakeRotate = false;
			
			pCameraContorl.SendMessage("PopUp", true);
			_letterShow = true; 
			_popUP = true;
		}
	}
	
	/// <summary>
	/// Slides out whichever popups are shown and clears all three flags; with none open it only
	/// sends PopUp false and clears the flags.
	/// </summary>
	void PopUPClose()
	{
		if(_letterShow)
		{
			letterPopup.GetComponent<TweenPosition>().Reset();
			letterPopup.GetComponent<TweenPosition>().from = new Vector3(30, 5, -11);
			letterPopup.GetComponent<TweenPosition>().to = new Vector3(30, 200, -11);
			letterPopup.GetComponent<TweenPosition>().Play(true);
		}
		
		if(_bGUIShow)
		{
			BGPopup.GetComponent<TweenPosition>().Reset();
			BGPopup.GetComponent<TweenPosition>().from = new Vector3(30, 5, -11);
			BGPopup.GetComponent<TweenPosition>().to = new Vector3(30, 200, -11);
			BGPopup.GetComponent<TweenPosition>().Play(true);
			
			pCameraContorl.SendMessage("PopUp", false);
		}
		
		pCameraContorl.SendMessage("PopUp", false);
		_bGUIShow = false; 
		_letterShow = false;
		_popUP = false;
	}
	
	void UndoClicked()
	{
		pMyPaint3D.SendMessage("Undo");
	}
	
	void VolumeDown(string temp)
	{
		// Volume moves in steps of 0.05; from 0.05 one press reaches 0 and the next returns early.
		if(_gameSound.CurSoundVolume <= 0)
		{
			return;
		}

		_gameSound.CurSoundVolume = _gameSound.CurSoundVolume - 0.05f;

		// The new level reaches pAudio at once and is kept on GameSound.
		pAudio.volume = _gameSound.CurSoundVolume;
	}
	void VoumeUp(string temp)
	{
		// From 0.95 one press reaches 1.0 and further presses return early.
		if(_gameSound.CurSoundVolume >= 1.0f)
		{
			return;
		}
		_gameSound.CurSoundVolume = _gameSound.CurSoundVolume + 0.05f;

		pAudio.volume = _gameSound.CurSoundVolume;
	}
}
