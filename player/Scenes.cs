// The four scenes of the game, as the Unity editor would hold them: the objects, components and
// inspector values that src/ reads. The art is missing: models, materials and textures are blank
// placeholders, and the two assets whose inner layout the scripts use are built here.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("CakeMain", CakeMain);
		Engine.AddScene("CakeMake", CakeMake);
		Engine.AddScene("Paint", Paint);
		Engine.AddScene("Samples", Samples);
		Engine.building = true;
		GameObject label = Make("Cake_Item_Photo_Label");
		label.AddComponent<MeshRenderer>().materials = new[] { Blank("Cake_Item_Photo_Label") };
		Make("Ment", Make("Panel", Make("GameObject", Make("Object07", label)))).AddComponent<UILabel>();
		Make("Plane01", label).AddComponent<MeshRenderer>().materials = new[] { Blank("Frame"), Blank("Photo") };
		Engine.AddAsset("Cake_Model/Cake_Item_Photo_Label", label);
		GameObject fireWorks = Make("FireWorks");
		fireWorks.AddComponent<ParticleSize>();
		foreach (string name in new[] { "Sparks", "Flash" })
		{
			ParticleEmitter emitter = Make(name, fireWorks).AddComponent<ParticleEmitter>();
			emitter.minSize = 1;
			emitter.maxSize = 3;
		}
		Engine.AddAsset("FireWorks", fireWorks);
		Engine.building = false;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Material Blank(string name)
	{
		return new Material((Shader)null) { name = name };
	}

	static GameObject Label(string name, GameObject parent, string text)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	// A button of the UI, with a box collider of that size in screen pixels.
	static GameObject Button(string name, GameObject parent, float x, float y, float width, float height)
	{
		GameObject go = Make(name, parent, x, y);
		go.tag = "UI";
		go.AddComponent<Collider>().size = new Vector3(width, height, 1);
		return go;
	}

	static GameObject Popup(string name, GameObject parent)
	{
		GameObject go = Make(name, parent, 30, 200, -11);
		go.AddComponent<UIAnchor>();
		TweenPosition tween = go.AddComponent<TweenPosition>();
		tween.from = tween.to = go.transform.localPosition;
		tween.enabled = false;
		return go;
	}

	static Camera MakeCamera(string name, float z, bool orthographic)
	{
		Camera camera = Make(name, null, 0, 0, z).AddComponent<Camera>();
		camera.orthographic = orthographic;
		camera.orthographicSize = Screen.height / 2f;
		return camera;
	}

	static void CakeMain()
	{
		GameObject cake = Make("Cake");
		cake.AddComponent<Cake>();
		GameObject basicCake = Make("BasicCake", cake);
		basicCake.AddComponent<MeshRenderer>().materials = new[] { Blank("BasicCake") };
		cake.AddComponent<CakeGenerate>().basicCake = basicCake;

		Camera mainCamera = MakeCamera("Main Camera", -7, false);
		mainCamera.tag = "MainCamera";
		mainCamera.gameObject.AddComponent<CameraControl>().target = cake.transform;
		Camera uiCamera = MakeCamera("UI Camera", -10, true);

		GameObject root = Make("UI Root");
		GameObject text = Label("Text", root, "");
		GameObject drawingText = Label("DrawingText", root, "Draw");
		GameObject palette = Make("Palette", root, 150, 71);
		TweenScale paletteTween = palette.AddComponent<TweenScale>();
		paletteTween.from = new Vector3(0.1f, 0.1f, 1);
		paletteTween.to = Vector3.one;
		paletteTween.duration = 0.3f;
		paletteTween.enabled = false;
		palette.SetActive(false);
		GameObject fireWorksButton = Button("FireWorksBtn", root, 340, -160, 80, 80);
		GameObject bgPopup = Popup("BGPopUp", root);
		GameObject letterPopup = Popup("LetterPopUp", root);
		GameObject undo = Button("Undo", root, 200, 566, 80, 80);
		undo.SetActive(false);
		GameObject letter = Make("Letter", root, 220, -5, -1);
		GameObject sendPopup = Make("SendPopup", root);
		foreach (string name in new[] { "01_btn_Gallery", "02_btn_KakaoTalk", "03_btn_KakaoStory", "04_btn_Email", "05_btn_Mms", "06_btn_Facebook", "Exit" })
			Make(name, sendPopup);
		sendPopup.SetActive(false);
		GameObject bg = Make("BG", root, 0, 0, 10);
		bg.AddComponent<UITexture>();
		GameObject letterImage = Make("LetterImage", root);
		letterImage.AddComponent<UITexture>();
		SetIconName icons = Make("IconNames").AddComponent<SetIconName>();
		icons.cakeMake = Label("Icon_CakeMake", root, "").GetComponent<UILabel>();
		icons.bGSelect = Label("Icon_BGSelect", root, "").GetComponent<UILabel>();
		icons.letterSelect = Label("Icon_LetterSelect", root, "").GetComponent<UILabel>();
		icons.letterWrite = Label("Icon_LetterWrite", root, "").GetComponent<UILabel>();
		icons.drawing = Label("Icon_Drawing", root, "").GetComponent<UILabel>();
		icons.pallete = Label("Icon_Pallete", root, "").GetComponent<UILabel>();
		icons.eraser = Label("Icon_Eraser", root, "").GetComponent<UILabel>();
		icons.send = Label("Icon_Send", root, "").GetComponent<UILabel>();
		icons.fireWorks = Label("Icon_FireWorks", root, "").GetComponent<UILabel>();
		SetResolution layout = Make("Resolution").AddComponent<SetResolution>();
		layout.bottomBtn = Button("BottomBtn", root, 0, 40 - Screen.height / 2f, Screen.width, 80);
		layout.panel1 = Make("Panel1", root, -1, 0);
		layout.panel2 = Make("Panel2", root, 1, 0);

		GameObject drawing = Make("Drawing");
		Drawing3D pen = drawing.AddComponent<Drawing3D>();
		pen.lineMaterial = (Material)Resources.Load("Materials/Line", typeof(Material));
		pen.shader = (Shader)Resources.Load("Shaders/Line", typeof(Shader));
		pen.ui_Cam = uiCamera;
		pen.line_Cam = mainCamera;
		pen.pen = Make("Pen", drawing);
		pen.penColor = Color.black;
		pen.parentDummy = drawing.transform;

		LoadBundle bundle = Make("LoadBundle").AddComponent<LoadBundle>();
		string bundlePath = Environment.GetEnvironmentVariable("BUNDLE_PATH");
		if (!string.IsNullOrEmpty(bundlePath))
			bundle.path = bundlePath;

		UIPopUpManager popups = Make("PopUpManager").AddComponent<UIPopUpManager>();
		popups.bG_txt = bg;
		popups.letter_txt = letterImage;
		popups.bgName = new[] { "BG1", "BG2", "BG3", "BG4", "BG5", "BG6", "BG7", "BG8" };
		popups.letterName = new[] { "Letter1", "Letter2", "Letter3", "Letter4" };

		GameObject manager = Make("UIManager");
		UIManager3D ui = manager.AddComponent<UIManager3D>();
		manager.AddComponent<GameSound>();
		manager.AddComponent<MyFaceBook>();
		ui.pAudio = manager.AddComponent<AudioSource>();
		ui.pDrawing = drawing;
		ui.pPlantsRotate = mainCamera;
		ui.pLoadBundleObj = bundle.gameObject;
		ui.pText = text;
		ui.pDrawingTextLabel = drawingText;
		ui.palette_target = palette;
		ui.pFireWorks = (GameObject)Resources.Load("FireWorks");
		ui.pFireWorksUI = fireWorksButton;
		ui.pBGPopUpUI = ui.BGPopup = bgPopup;
		ui.pLetterPopUpUI = ui.letterPopup = letterPopup;
		ui.pUndoUI = undo;
		ui.letter = letter;
		ui.sendPopup = sendPopup;
		ui.cakeGenerate = cake;
		ui.UI_Root = root;
	}

	static void CakeMake()
	{
		GameObject step2 = Make("Step2");
		step2.SetActive(false);
		GameObject manager = Make("CakeManager");
		manager.AddComponent<Cake>();
		CakeUIManager ui = manager.AddComponent<CakeUIManager>();
		manager.AddComponent<GameSound>();
		ui.pAudio = manager.AddComponent<AudioSource>();
		ui.step1 = Make("Step1");
		ui.step2 = step2;
		ui.nextBtn = Make("NextBtn");
		ui.nextBtn.AddComponent<UIButton>();
		ui.previosBtn = Make("PreviousBtn");
		ui.previosBtn.AddComponent<UIButton>();
		ui.label_BigCandle = Label("BigCandleLabel", null, "0");
		ui.label_LittleCandle = Label("LittleCandleLabel", null, "0");
		ui.mentBtn = Make("MentBtn");
	}

	static void Paint()
	{
		Camera camera = MakeCamera("Main Camera", 0, true);
		camera.tag = "MainCamera";
		camera.transform.eulerAngles = new Vector3(90, 0, 0);
		Texture2D canvasTexture = new Texture2D(Screen.width, 512) { name = "Canvas" };
		Material canvasMaterial = Blank("Canvas");
		canvasMaterial.mainTexture = canvasTexture;
		GameObject canvas = Make("Canvas");
		canvas.AddComponent<MeshRenderer>().materials = new[] { canvasMaterial };
		MyPaintScript paint = canvas.AddComponent<MyPaintScript>();
		paint.pCanvas = canvas;
		paint.uICamera = camera;
		paint.m_canvasMaterial = canvasMaterial;
		paint.m_brushMateial = Blank("Brush");
		paint.m_brushOverlay = Make("BrushOverlay");
		paint.m_brush = new Texture2D[5];
		for (int i = 0; i < 5; i++)
		{
			paint.m_brush[i] = new Texture2D(16, 16) { name = "Pen" + (i + 1) };
			Color[] pixels = paint.m_brush[i].GetPixels();
			Array.Fill(pixels, Color.white);
			paint.m_brush[i].SetPixels(pixels);
		}
		GameObject penType = Make("PenType");
		paint.pPenType = penType.AddComponent<UIPopupList>();
		penType.AddComponent<PenTypeClicked>().t = canvas;
		UIImageButton penMode = Make("PenModeBtn").AddComponent<UIImageButton>();
		penMode.normalSprite = penMode.pressedSprite = penMode.hoverSprite = "Pen";
		UIManager ui = Make("UIManager").AddComponent<UIManager>();
		ui.pDrawing = canvas;
		ui.uiImage = penMode;
		Make("Pallete").AddComponent<PalleteBtnClicked>().myPaintG = canvas;
		Make("Pencil1").AddComponent<Pencil1Clicked>().t = canvas;
		Make("Pencil2").AddComponent<Pencil2Clicked>().t = canvas;
		Make("Pencil3").AddComponent<Pencil3Clicked>().t = canvas;
	}

	static void Samples()
	{
		Make("MoveSample").AddComponent<MoveSample>();
		Make("RotateSample", null, 3).AddComponent<RotateSample>();
		Make("SampleInfo").AddComponent<SampleInfo>();
	}
}
