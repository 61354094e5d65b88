/*
 * Drives a two-page cake builder. Shape, cream, decoration and ribbon handlers spawn prefabs from
 * Resources into the scene and record each choice as a number on the Cake component beside this
 * one, where 0 means nothing chosen. Most handlers wait until a shape is picked, because the shape
 * model is what cream materials are applied to. Photo and message input are sent to the current
 * Android activity, and the results come back through the GetPhotoImage and GetMent string
 * callbacks. Finishing with a shape set marks the cake done and loads the CakeMain scene; the
 * choices and candle positions are left on the Cake component.
 */
using UnityEngine;
using System.Collections;
using System;

public class CakeUIManager : MonoBehaviour 
{
	[Header("First Page Container")]
	public GameObject step1;

	[Header("Second Page Container")]
	public GameObject step2;
	
	
	/// <summary>
	/// Candle instances by slot. The count handlers cap each count at 9, so GenerateCandle's
	/// indices stay within these 10 slots.
	/// </summary>
	private GameObject[] insCakeBCandle = new GameObject[10];
	private GameObject[] insCakeLCandle = new GameObject[10];

	[Header("Candle Count Label")]
	public GameObject label_BigCandle;
	public GameObject label_LittleCandle;
	
	private Cake _Cake;
	private int curStep;

	//Cake Main Result
	private GameObject insCakeShape; //공장
	private GameObject insCakeBDeco; //밑장식
	private GameObject insCakeTDeco; //윗장식
	private GameObject insCakeRibon; //리본
	private GameObject insPhoto; //포토
	private GameObject insCakeShadow; //그림자

	/// <summary>
	/// True while the first page is shown. PreviousClicked and NextClicked flip it together with
	/// the page containers and the button states.
	/// </summary>
	private bool firstPage;

	private string str = string.Empty;

	[Header("Next & Previous Button")]
	public GameObject nextBtn;
	public GameObject previosBtn;
	
	private TouchScreenKeyboard keyboard;
	
	[Header("Ment Button")]
	public GameObject mentBtn;

	[Header("Sound Object")]
	public AudioSource pAudio;
	public GameSound _gameSound;

	// Use this for initialization
	void Start()
	{
		// Start on the first page, where only Next can be pressed.
		previosBtn.GetComponent<UIButton>().enabled = false;
		nextBtn.GetComponent<UIButton>().enabled = true;
			
		firstPage = true;
		
		TouchScreenKeyboard.hideInput = false;
		// The Cake component must be on the same GameObject, since every handler reads and writes
		// the choices through it.
		_Cake = GetComponent<Cake>();
		_gameSound = GetComponent<GameSound>();
		
		curStep = 1;
		
		// Clearing the done flag here means it becomes true again only through CerformBtnClicked.
		_Cake.CurrentCakeEnd = false;
		
		//케이크 캔들개수 초기화
		_Cake.currentCandleBig = 0;
		_Cake.currentCandleLittle = 0;
		
		//도감에서 사용하는 케이크 공장, 크림, 밑장식, 윗장식, 리본, 사진 초기화
		_Cake.CurrentShape = 0;
		_Cake.CurrentCream = 0;
		_Cake.CurrentBottomDeco = 0;
		_Cake.CurrentTopDeco = 0;
		_Cake.CurrentRibonType = 0;
		_Cake.CurrentPhotoPath = string.Empty;
		_Cake.CurrentPhotoExist = false;
		_Cake.CurrentPhotoMent = string.Empty;
		
		//메인 컨테이너에서 사용할 함수 초기화
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// Calls CaulyShow on the current Android activity with the argument LoadingUI.
		jo.Call("CaulyShow", "LoadingUI");

		jo.Call("SoundModeCheck");
	}
	
	/// <summary>
	/// Plays pAudio at the volume held by GameSound only when the argument is exactly "True". Any
	/// other string, including "true", leaves the audio silent.
	/// </summary>
	void SoundModeGet(string val)
	{		
		if(val == "True")
		{
			pAudio.volume = _gameSound.CurSoundVolume;
			pAudio.Play();
		}
	}
	
	/// <summary>
	/// Goes back from the second page to the first. On the first page it does nothing.
	/// </summary>
	void PreviousClicked()
	{
		if( firstPage == false )
		{
			firstPage = true;
			step1.SetActive(true);
			step2.SetActive(false);
			
			previosBtn.GetComponent<UIButton>().enabled = false;
			nextBtn.GetComponent<UIButton>().enabled = true;	
		}	
	}
	
	/// <summary>
	/// Moves to the second page only from the first, and only once a shape is chosen (CurrentShape
	/// not 0).
	/// </summary>
	void NextClicked()
	{
		if( firstPage == true )
		{
			if( _Cake.CurrentShape != 0 )
			{
				firstPage = false;
				step1.SetActive(false);
				step2.SetActive(true);
				
				previosBtn.GetComponent<UIButton>().enabled = true;
				nextBtn.GetComponent<UIButton>().enabled = false;	
			}	
		}	
	}
	
	/// <summary>
	/// Ignored until a shape is chosen. The done flag is set before LoadLevel replaces this scene.
	/// </summary>
	void CerformBtnClicked()
	{
		if( _Cake.CurrentShape != 0 )
		{
			_Cake.CurrentCakeEnd = true;
			Application.LoadLevel("CakeMain");
		}	
	}
	
	/// <summary>
	/// Cream picks the shadow's material first and the top decoration then swaps its texture, so
	/// the texture lands on the chosen material. Cream 4 or 0 keeps the prefab's material, and top
	/// decoration 0 keeps its texture. The only caller destroys any earlier shadow first.
	/// </summary>
	void SetShadow()
	{
		if( _Cake.CurrentTopDeco != 4 ) //포토추가일 경우 그림자 생성 x
		{
			if( _Cake.CurrentShape == 1 )
			{
				insCakeShadow = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Shadow"));
			
				if( _Cake.CurrentCream == 1 )
					insCakeShadow.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Cake_Model/New_Materials/Shadow_A",typeof(Material));
			
				if( _Cake.CurrentCream == 2 )
					insCakeShadow.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Cake_Model/New_Materials/Shadow_C",typeof(Material));
				
				if( _Cake.CurrentCream == 3 )
					insCakeShadow.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Cake_Model/New_Materials/Shadow_B",typeof(Material));
				
				if( _Cake.CurrentTopDeco == 1 )
					insCakeShadow.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Cake_Item_D_Sha",typeof(Texture));
			
				if( _Cake.CurrentTopDeco == 2 )
					insCakeShadow.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Cake_Item_E_Sha",typeof(Texture));
				
				if( _Cake.CurrentTopDeco == 3 )
					insCakeShadow.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Cake_Item_F_Sha",typeof(Texture));
			}
		}
	}
	
	//장식품을 누르는 도중 다른 장식품으로 넘어갈때 기존에 있는 것을 모두 삭제하고 새로운 것을 추가하는 함수
	void ResetCake()
	{
		// Unity's bool test skips parts that were never spawned or are already destroyed. Only
		// scene objects are removed here; the numbers on _Cake other than CurrentShape, which the
		// caller overwrites, keep their old values.
		if( insCakeShape )
			Destroy(insCakeShape);
				
		if( insCakeRibon )
			Destroy(insCakeRibon);
			
		if( insCakeBDeco )
			Destroy(insCakeBDeco);
			
		if( insCakeTDeco )
			Destroy(insCakeTDeco);
			
		if( insPhoto )
			Destroy(insPhoto);
			
		if( insCakeShadow )
			Destroy(insCakeShadow);
			
		// Candle slots are cleared too, so a new shape starts with no candles in the scene even
		// though the candle counts on _Cake stay as they were.
		if( (insCakeLCandle.Length != 0) || (insCakeBCandle.Length != 0) )
		{
			for( int i = 0; i < insCakeBCandle.Length; i++ )
				Destroy(insCakeBCandle[i]);
					
			for( int i = 0; i < insCakeLCandle.Length; i++ )
				Destroy(insCakeLCandle[i]);
		}
	}
		
	
	/// <summary>
	/// Every shape button wipes all spawned parts before spawning its model, because the bottom
	/// decoration and ribbon prefabs are picked per shape.
	/// </summary>
	void CakeShapeBtn1_Clicked()
	{
		ResetCake();
		insCakeShape = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_01"));
		_Cake.CurrentShape = 1;
	}
	
	void CakeShapeBtn2_Clicked()
	{
		ResetCake();
		insCakeShape = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_02"));
		_Cake.CurrentShape = 2;
	}
	
	void CakeShapeBtn3_Clicked()
	{
		ResetCake();
		insCakeShape = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_03"));
		_Cake.CurrentShape = 3;
	}
	
	/// <summary>
	/// CurrentShape is nonzero only after a shape button has spawned insCakeShape, which makes this
	/// material swap reachable.
	/// </summary>
	void CakeCreamBtn1_Clicked()
	{
		if( _Cake.CurrentShape != 0 )
		{
			insCakeShape.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Cake_Model/New_Materials/Cake_Map_01_A",typeof(Material));
			_Cake.CurrentCream = 1;
		}
	}
	
	void CakeCreamBtn2_Clicked()
	{
		if( _Cake.CurrentShape != 0 )
		{
			insCakeShape.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Cake_Model/New_Materials/Cake_Map_01_C",typeof(Material));
			_Cake.CurrentCream = 2;
		}
	}
	
	void CakeCreamBtn3_Clicked()
	{
		if( _Cake.CurrentShape != 0 )
		{
			insCakeShape.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Cake_Model/New_Materials/Cake_Map_01_B",typeof(Material));
			_Cake.CurrentCream = 3;
		}
	}
	
	void CakeCreamBtn4_Clicked()
	{
		if( _Cake.CurrentShape != 0 )
		{
			insCakeShape.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Cake_Model/New_Materials/Cake_Map_01_D",typeof(Material));
			_Cake.CurrentCream = 4;	
		}
	}
	
	/// <summary>
	/// Picks the prefab variant that matches the shape, e.g. shape 2 gives Cake_Item_A_02. With no
	/// shape nothing spawns, but CurrentBottomDeco is still set.
	/// </summary>
	void CakeBottomDecoBtn1_Clicked()
	{
		if( _Cake.CurrentShape == 1 )
		{
			Destroy(insCakeBDeco);
			insCakeBDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_A_01"));
		}
		
		if( _Cake.CurrentShape == 2 )
		{
			Destroy(insCakeBDeco);
			insCakeBDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_A_02"));
		}
		
		if( _Cake.CurrentShape == 3 )
		{
			Destroy(insCakeBDeco);
			insCakeBDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_A_03"));
		}
		
		_Cake.CurrentBottomDeco = 1;
	}
	
	void CakeBottomDecoBtn2_Clicked()
	{
		if( _Cake.CurrentShape == 1 )
		{
			Destroy(insCakeBDeco);
			insCakeBDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_B_01"));
		}
		
		if( _Cake.CurrentShape == 2 )
		{
			Destroy(insCakeBDeco);
			insCakeBDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_B_02"));
		}
		
		if( _Cake.CurrentShape == 3 )
		{
			Destroy(insCakeBDeco);
			insCakeBDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_B_03"));
		}
		
		_Cake.CurrentBottomDeco = 2;
	}
	
	void CakeBottomDecoBtn3_Clicked()
	{
		if( _Cake.CurrentShape == 1 )
		{
			Destroy(insCakeBDeco);
			insCakeBDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_C_01"));
		}
		
		if( _Cake.CurrentShape == 2 )
		{
			Destroy(insCakeBDeco);
			insCakeBDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_C_02"));
		}
		
		if( _Cake.CurrentShape == 3 )
		{
			Destroy(insCakeBDeco);
			insCakeBDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_C_03"));
		}
		
		_Cake.CurrentBottomDeco = 3;
	}
	
	/// <summary>
	/// Top decorations use one prefab for all shapes and replace the previous one. Option 4 also
	/// stops SetShadow from adding a shadow when a photo is added later.
	/// </summary>
	void CakeTopDecoBtn1_Clicked()
	{	
		if( _Cake.CurrentShape != 0 )
		{
			Destroy(insCakeTDeco);
			insCakeTDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_D"));
			_Cake.CurrentTopDeco = 1;
		}
		
	}
	
	void CakeTopDecoBtn2_Clicked()
	{		
		if( _Cake.CurrentShape != 0 )
		{
			Destroy(insCakeTDeco);
			insCakeTDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_E"));
			_Cake.CurrentTopDeco = 2;
		}
	}
	
	void CakeTopDecoBtn3_Clicked()
	{	
		if( _Cake.CurrentShape != 0 )
		{
			Destroy(insCakeTDeco);
			insCakeTDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_F"));
			_Cake.CurrentTopDeco = 3;
		}
	}
	
	void CakeTopDecoBtn4_Clicked()
	{
		if( _Cake.CurrentShape != 0 )
		{
			Destroy(insCakeTDeco);
			insCakeTDeco = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_F_01"));
			_Cake.CurrentTopDeco = 4;
		}
	}
	
	/// <summary>
	/// Spawns the shape's ribbon model and then sets its texture, e.g. shape 3 gives Cake_Item_G_03
	/// textured with Ribbon_pink. CurrentRibonType is set even when no shape exists.
	/// </summary>
	void CakeRibonBtn1_Clicked()
	{		
		if( _Cake.CurrentShape == 1 )
		{
			Destroy(insCakeRibon);
			insCakeRibon = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_G_01"));	
			insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Ribbon_pink",typeof(Texture));
		}
		
		if( _Cake.CurrentShape == 2 )
		{
			Destroy(insCakeRibon);
			insCakeRibon = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_G_02"));	
			insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Ribbon_pink",typeof(Texture));
		}
		
		if( _Cake.CurrentShape == 3 )
		{
			Destroy(insCakeRibon);
			insCakeRibon = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_G_03"));	
			insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Ribbon_pink",typeof(Texture));
		}
		
		_Cake.CurrentRibonType = 1;
	}
	
	
	void CakeRibonBtn2_Clicked()
	{		
		if( _Cake.CurrentShape == 1 )
		{
			Destroy(insCakeRibon);
			insCakeRibon = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_G_01"));	
			insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Ribbon_blue",typeof(Texture));
		}
		
		if( _Cake.CurrentShape == 2 )
		{
			Destroy(insCakeRibon);
			insCakeRibon = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_G_02"));	
			insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Ribbon_blue",typeof(Texture));
		}
		
		if( _Cake.CurrentShape == 3 )
		{
			Destroy(insCakeRibon);
			insCakeRibon = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_G_03"));	
			insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Ribbon_blue",typeof(Texture));
		}	
		
		_Cake.CurrentRibonType = 2;
	}
	
	void CakeRibonBtn3_Clicked()
	{	
		if( _Cake.CurrentShape == 1 )
		{
			Destroy(insCakeRibon);
			insCakeRibon = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_G_01"));	
			insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Ribbon_green",typeof(Texture));
		}
		
		if( _Cake.CurrentShape == 2 )
		{
			Destroy(insCakeRibon);
			insCakeRibon = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_G_02"));	
			insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Ribbon_green",typeof(Texture));
		}
		
		if( _Cake.CurrentShape == 3 )
		{
			Destroy(insCakeRibon);
			insCakeRibon = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_G_03"));	
			insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Cake_Model/Texture/Ribbon_green",typeof(Texture));
		}

		_Cake.CurrentRibonType = 3;
	}

	/// <summary>
	/// Asks the activity for a message only while a photo object exists, which GetMent depends on.
	/// </summary>
	void CakeMent_Clicked()
	{
		if( insPhoto )
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("MentClick", string.Empty);

        }
	}
	
	/// <summary>
	/// Walks Object07, GameObject, Panel and Ment under the photo object to reach the label.
	/// insPhoto and each child must exist, or the FindChild chain throws. The label's text is then
	/// copied into CurrentPhotoMent.
	/// </summary>
	void GetMent(string text)
	{
		GameObject frame = insPhoto.transform.FindChild("Object07").gameObject; //액자
		GameObject empty = frame.transform.FindChild("GameObject").gameObject; //빈오브젝트 -> 2D 사진을 3D 액자로 볼때 필요함
		GameObject panel = empty.transform.FindChild("Panel").gameObject;
		GameObject ment = panel.transform.FindChild("Ment").gameObject; //멘트 레이블
			
		UILabel comp_text;
			
		comp_text = ment.GetComponent<UILabel>();	
		comp_text.text = text;
		_Cake.CurrentPhotoMent = comp_text.text;
	}
	
	void PhotoAdd_Clicked()
	{
		//Cake Shape가 없을경우 PhotoAdd를 할 수 없음
		if( _Cake.CurrentShape != 0 )
		{
			// The photo and its shadow are spawned before the picker opens, so GetPhotoFile has a
			// target when the image arrives. A second press replaces the ones from the first.
			Destroy(insPhoto);
			Destroy(insCakeShadow);
			insPhoto = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Item_Photo_Label")); //포토 오브젝트를 생성하고
			SetShadow(); //그림자도 생성
			_Cake.CurrentPhotoExist = true; //CurrentPhotoExist의 플래그는 참으로 해줌

			// The activity's PhotoAddBtnClicked is called one second later through PhotoAdd_Set
			// rather than at once.
			Invoke("PhotoAdd_Set", 1f);
		}
	}
	
	void PhotoAdd_Set()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("PhotoAddBtnClicked", string.Empty);
	}

	
	//외부로부터 함수를 주고 받는 변수 특정 코루틴에서 외부로부터 사진을 받아와야하지만
	//iOS쪽 구조상 리턴 함수가 없기때문에 아래 함수를 이용해야함
	void GetPhotoImage(string path)
	{
		// The path is stored before loading, so it is kept even if the file fails to load.
		_Cake.CurrentPhotoPath = path;
		StartCoroutine( GetPhotoFile(path) );
    }
	
	IEnumerator GetPhotoFile(string path)
	{
		string photoPath = "file://"+path;
		
		WWW www = new WWW(photoPath);
		
		//Wait until www is loaded
		yield return www;
		
		// The texture goes into material slot 1 of Plane01 and slot 0 is left untouched. A shape
		// change meanwhile may have destroyed insPhoto; the path stays for the finished cake.
		if( insPhoto && www.error == null )
		{
			GameObject target_plane = insPhoto.transform.FindChild("Plane01").gameObject;
			//WWW Image를 Texture로 로딩
			target_plane.GetComponent<MeshRenderer>().materials[1].mainTexture = www.texture;
		}
		// Runs on both success and failure once the coroutine resumes.
		www.Dispose();
	}
	
	//-----큰 캔들 작은 캔들 개수 추가 및 감소-----//
	
	void BigCandleLeftClicked()
	{
		// Each candle count runs from 0 to 9. A press past either end is ignored, and otherwise
		// the label shows the new count.
		if( _Cake.currentCandleBig > 0 )
		{
			_Cake.currentCandleBig--;
			label_BigCandle.GetComponent<UILabel>().text = _Cake.currentCandleBig.ToString();
		}
	}
	
	void BigCandleRightClicked()
	{
		if( _Cake.currentCandleBig < 9 )
		{
			_Cake.currentCandleBig++;
			label_BigCandle.GetComponent<UILabel>().text = _Cake.currentCandleBig.ToString();
		}
	}
	
	void LittleCandleLeftClicked()
	{
		if( _Cake.currentCandleLittle > 0 )
		{
			_Cake.currentCandleLittle--;
			label_LittleCandle.GetComponent<UILabel>().text = _Cake.currentCandleLittle.ToString();
		}
	}
	
	void LittleCandleRightClicked()
	{
		if( _Cake.currentCandleLittle < 9 )
		{
			_Cake.currentCandleLittle++;
			label_LittleCandle.GetComponent<UILabel>().text = _Cake.currentCandleLittle.ToString();
		}
	}
	
	
	//개수가 지정된만큼 방향과 위치값을 랜덤으로 하여 Candle 생성
	void GenerateCandle()
	{
		// Earlier candles are removed before the new counts are spawned, so repeated calls never
		// stack candles.
		for( int i = 0; i < insCakeBCandle.Length; i++ )
			Destroy(insCakeBCandle[i]);
			
		for( int i = 0; i < insCakeLCandle.Length; i++ )
			Destroy(insCakeLCandle[i]);
		
		
		Debug.Log (_Cake.currentCandleBig);
		Debug.Log (_Cake.currentCandleLittle);
		
		// Each position is also stored by index on _Cake, so slot i of the position arrays matches
		// candle i here.
		for( int i = 0; i < _Cake.currentCandleBig; i++ )
		{
			insCakeBCandle[i] = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Big_Candle"));		
			// Big candles fall between about -18.03 and -2.75 on x and -31.85 and -4.5 on z, all
			// at y 26.5.
			float x = UnityEngine.Random.Range(-2.75f, -18.03f);
			float z = UnityEngine.Random.Range(-31.85f, -4.5f);
			insCakeBCandle[i].transform.position = new Vector3(x, 26.5f, z);
			_Cake.CurrentBigCandlePos[i] = insCakeBCandle[i].transform.position;
		}
		for( int i = 0; i < _Cake.currentCandleLittle; i++ )
		{
			insCakeLCandle[i] = (GameObject)Instantiate(Resources.Load("Cake_Model/Cake_Little_Candle"));	
			// Little candles also sit at y 26.5, with x drawn between the bounds -19.68 and -29.32
			// and z between -26.08 and 0.
			float x = UnityEngine.Random.Range(-19.68f, -29.32f);
			float z = UnityEngine.Random.Range(-26.08f, -0f);
			insCakeLCandle[i].transform.position = new Vector3(x, 26.5f, z);
			_Cake.CurrentLittleCandlePos[i] = insCakeLCandle[i].transform.position;
		}
	}
}
