/*
 * Builds a finished cake in the scene from the choices stored on the Cake component beside it, and
 * hides the basic cake object. Awake reads the Cake component. When its CurrentCakeEnd flag is
 * set, it runs seven steps in a fixed order: body shape, cream material, bottom decoration,
 * topper, ribbon, photo label with shadow and greeting, then candles. Each step loads a prefab or
 * material from Resources by a path picked from the stored numbers and keeps the spawned object in
 * a field. Later steps use those fields, so the order matters. A photo file, if given, is loaded
 * by a coroutine after Awake returns.
 */
using UnityEngine;
using System.Collections;

public class CakeGenerate : MonoBehaviour 
{
	/// <summary>
	/// Shown until a finished cake is built; Awake deactivates it when CurrentCakeEnd is set.
	/// </summary>
	public GameObject basicCake;
	
	/// <summary>
	/// Source of every choice read here; Step6 also writes a default greeting back into it.
	/// </summary>
	private Cake _cake;
	
	/// <summary>
	/// Spawned cake body; Step2 swaps its material, so Step1 must have filled it first.
	/// </summary>
	private GameObject insCakeShape;
	private GameObject insCakeBDeco;	
	private GameObject insCakeTDeco;
	private GameObject insCakeRibon;	
	private GameObject insPhoto;
	private GameObject insCakeShadow;
	
	/// <summary>
	/// One entry per big candle, sized by currentCandleBig in Step7.
	/// </summary>
	private GameObject[] insCakeBCandle;
	private GameObject[] insCakeLCandle;
	
	void Awake ()
	{
		_cake = GetComponent<Cake> ();
		
		// When the flag is false nothing is built and the basic cake stays active.
		if (_cake.CurrentCakeEnd)	
		{
			// 베이직케이크 비활성화 
			basicCake.active = false;
			
			// 케이크 배경 생성
			CakeStep1 ();
			// Step2 changes the material of the body made in Step1, and Step6 fills the photo
			// label it makes before returning, while the photo image arrives later.
			CakeStep2 ();
			CakeStep3 ();
			CakeStep4 ();
			CakeStep5 ();
			CakeStep6 ();
			CakeStep7 ();
		}
	}
	
	// 케이크 배경 생성
	void CakeStep1 ()
	{
		// Shape 1, 2 or 3 picks the one-, two- or three-tier body; any other value leaves
		// insCakeShape unset.
		switch (_cake.CurrentShape) 
		{
		case 1:
			// 케이크 1단 배경
			insCakeShape = Instantiate (Resources.Load ("Cake_Model/Cake_01")) as GameObject;
			break;
		case 2:
			// 케이크 2단 배경
			insCakeShape = Instantiate (Resources.Load ("Cake_Model/Cake_02")) as GameObject;
			break;
		case 3:
			// 케이크 3단 배경
			insCakeShape = Instantiate (Resources.Load ("Cake_Model/Cake_03")) as GameObject;
			break;
		}
	}
	
	// 케이크 크림 텍스쳐 입히기
	void CakeStep2 ()
	{
		// Cream 1 maps to map A, 2 to C, 3 to B and 4 to D, so the letters do not follow the
		// numbers; Step6 uses the same pairing for shadows (1 A, 2 C, 3 B).
		switch (_cake.CurrentCream)
		{
		case 1:
			// 분홍 크림
			insCakeShape.GetComponent<MeshRenderer>().material = Resources.Load("Cake_Model/New_Materials/Cake_Map_01_A",typeof(Material)) as Material;
			break;
		case 2:
			// 노랑하늘 크림
			insCakeShape.GetComponent<MeshRenderer> ().material = Resources.Load ("Cake_Model/New_Materials/Cake_Map_01_C", typeof(Material)) as Material;
			break;
		case 3:
			// 노랑 크림
			insCakeShape.GetComponent<MeshRenderer> ().material = Resources.Load ("Cake_Model/New_Materials/Cake_Map_01_B", typeof(Material)) as Material;
			break;
		case 4:
			// 하양 크림
			insCakeShape.GetComponent<MeshRenderer>().material = Resources.Load("Cake_Model/New_Materials/Cake_Map_01_D", typeof(Material)) as Material;
			break;
		}
	}
	
	// 케이크 하단 데코레이션 생성
	void CakeStep3 ()
	{
		// The prefab name joins the bottom decoration as a letter (1 A, 2 B, 3 C) with the shape
		// as a suffix; for example decoration 2 on shape 3 loads Cake_Item_B_03.
		switch (_cake.CurrentBottomDeco) 
		{
		case 1:
			switch(_cake.CurrentShape)
			{
			case 1:
				// 1단 1형
				insCakeBDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_A_01")) as GameObject;
				break;
			case 2:
				// 2단 1형
				insCakeBDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_A_02")) as GameObject;
				break;
			case 3:
				// 3단 1형
				insCakeBDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_A_03")) as GameObject;
				break;						
			}
			break;
		case 2:
		switch(_cake.CurrentShape)
			{
			case 1:
				// 1단 2형
				Destroy(insCakeBDeco);
				insCakeBDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_B_01")) as GameObject;
				break;
			case 2:
				// 2단 2형
				Destroy(insCakeBDeco);
				insCakeBDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_B_02")) as GameObject;
				break;
			case 3:
				// 3단 2형
				Destroy(insCakeBDeco);
				insCakeBDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_B_03")) as GameObject;
				break;	
			}
			break;
		case 3:
			switch(_cake.CurrentShape)
			{
			case 1:
				// 1단 3형
				Destroy(insCakeBDeco);
				insCakeBDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_C_01")) as GameObject;
				break;
			case 2:
				// 2단 3형
				Destroy(insCakeBDeco);
				insCakeBDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_C_02")) as GameObject;
				break;
			case 3:
				// 3단 3형
				Destroy(insCakeBDeco);
				insCakeBDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_C_03")) as GameObject;
				break;	
			}
			break;
		}			
	}
	
	// 케이크 상단 데코레이션 생성
	void CakeStep4 ()
	{
		// Toppers do not vary by shape; value 4 still spawns an object, Cake_Item_F_01, and Step6
		// treats 4 as the case that gets no shadow.
		switch (_cake.CurrentTopDeco)
		{
		case 1:
			// 스타 토퍼
			insCakeTDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_D")) as GameObject;
			break;
		case 2:
			// 폴로링 토퍼
			insCakeTDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_E")) as GameObject;
			break;
		case 3:
			// 폭죽 토퍼
			insCakeTDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_F")) as GameObject;			
			break;
		case 4:
			// 토퍼없음
			insCakeTDeco = Instantiate(Resources.Load("Cake_Model/Cake_Item_F_01")) as GameObject;						
			break;
		}
	}
	
	// 케이크 리본 생성 / 리본 색상 및 종류에 따른 리본텍스쳐 입히기
	void CakeStep5 ()
	{
		// The ribbon mesh comes from the shape (G_01 to G_03) and only the texture comes from the
		// ribbon type, so ribbon 2 on shape 1 uses Cake_Item_G_01 with Ribbon_blue.
		switch (_cake.CurrentRibonType)
		{
		case 1:
			// 핑크 리본
			switch (_cake.CurrentShape)
			{
			case 1:
				insCakeRibon = Instantiate(Resources.Load("Cake_Model/Cake_Item_G_01")) as GameObject;
				// Reading material on the renderer gives this instance its own material copy, so
				// setting mainTexture does not change the shared asset.
				insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Ribbon_pink", typeof(Texture))as Texture;
				break;
			case 2:
				insCakeRibon = Instantiate(Resources.Load("Cake_Model/Cake_Item_G_02")) as GameObject;
				insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Ribbon_pink", typeof(Texture))as Texture;
				break;
			case 3:
				insCakeRibon = Instantiate(Resources.Load("Cake_Model/Cake_Item_G_03")) as GameObject;
				insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Ribbon_pink", typeof(Texture))as Texture;
				break;
			}
			break;
		case 2:
			// 파랑 리본
			switch (_cake.CurrentShape)
			{
			case 1:
				insCakeRibon = Instantiate(Resources.Load("Cake_Model/Cake_Item_G_01")) as GameObject;
				insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Ribbon_blue", typeof(Texture))as Texture;
				break;
			case 2:
				insCakeRibon = Instantiate(Resources.Load("Cake_Model/Cake_Item_G_02")) as GameObject;
				insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Ribbon_blue", typeof(Texture))as Texture;
				break;
			case 3:
				insCakeRibon = Instantiate(Resources.Load("Cake_Model/Cake_Item_G_03")) as GameObject;
				insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Ribbon_blue", typeof(Texture))as Texture;
				break;
			}
			break;
		case 3:
			// 초록 리본
			switch (_cake.CurrentShape)
			{
			case 1:
				insCakeRibon = Instantiate(Resources.Load("Cake_Model/Cake_Item_G_01")) as GameObject;
				insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Ribbon_green", typeof(Texture))as Texture;
				break;
			case 2:
				insCakeRibon = Instantiate(Resources.Load("Cake_Model/Cake_Item_G_02")) as GameObject;
				insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Ribbon_green", typeof(Texture))as Texture;
				break;
			case 3:
				insCakeRibon = Instantiate(Resources.Load("Cake_Model/Cake_Item_G_03")) as GameObject;
				insCakeRibon.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Ribbon_green", typeof(Texture))as Texture;
				break;
			}
			break;
		}
	}
	
	// 사진 여부에 따른 입체 레이블 생성 및 사진 생성
	// 쉐도우 생성 및 텍스쳐 입히기
	void CakeStep6 ()
	{
		// 사진이 첨부 되었을 경우 사진 레이블 & 레이블 초기화
		if (_cake.CurrentPhotoExist)
		{
			// The label is kept in insPhoto; GetImage and the greeting code below both look up
			// children of it.
			insPhoto = Instantiate(Resources.Load("Cake_Model/Cake_Item_Photo_Label")) as GameObject;
		}
		
		// 사진이 PC에 있을 경우 텍스쳐 삽입
		if (!string.IsNullOrEmpty(_cake.CurrentPhotoPath))
		{	
			// The coroutine returns at its first yield, so the image is applied after this method
			// and Awake have finished.
			StartCoroutine(GetImage(_cake.CurrentPhotoPath));
		}
		// 쉐도우 생성
		if (_cake.CurrentTopDeco != 4 && _cake.CurrentShape == 1)
		{
			// 크림 종류에 따라 쉐도우 생성
			insCakeShadow = Instantiate(Resources.Load("Cake_Model/Cake_Shadow")) as GameObject;
			
			// A shadow is made only for a one-tier cake with a topper other than 4; cream 4
			// matches none of these checks, so the shadow keeps the prefab's own material.
			if (_cake.CurrentCream == 1)
			{
				insCakeShadow.GetComponent<MeshRenderer>().material = Resources.Load("Cake_Model/New_Materials/Shadow_A",typeof(Material)) as Material;
			}
			if (_cake.CurrentCream == 2)
			{
				insCakeShadow.GetComponent<MeshRenderer>().material = Resources.Load("Cake_Model/New_Materials/Shadow_C",typeof(Material)) as Material;
			}
			if (_cake.CurrentCream == 3)
			{
				insCakeShadow.GetComponent<MeshRenderer>().material = Resources.Load("Cake_Model/New_Materials/Shadow_B",typeof(Material)) as Material;
			}
			
			// 스타 토퍼 그림자 입히기
			if (_cake.CurrentTopDeco == 1)
			{
				// This runs after the material swap above, so the topper's shadow texture lands on
				// the newly assigned material instead of being replaced by it.
				insCakeShadow.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Cake_Item_D_Sha",typeof(Texture))as Texture;
			}
			
			// 폴로링 토퍼 그림자 입히기
			if (_cake.CurrentTopDeco == 2)
			{
				insCakeShadow.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Cake_Item_E_Sha",typeof(Texture))as Texture;
			}
			
			// 폭죽 토퍼 그림자 입히기
			if (_cake.CurrentTopDeco == 3)
			{
				insCakeShadow.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Cake_Model/Texture/Cake_Item_F_Sha",typeof(Texture))as Texture;
			}
		}		
		
		// The greeting belongs to the photo label, so it is written only where that label was made.
		if (!insPhoto)
			return;
		// Only string.Empty takes the default branch. In both branches the text is reached through
		// the child chain Object07, GameObject, Panel, Ment of the photo label.
		if (_cake.CurrentPhotoMent != string.Empty)
		{
			GameObject Object07 = insPhoto.transform.FindChild("Object07").gameObject;
			GameObject WordMesh = Object07.transform.FindChild("GameObject").gameObject;
			GameObject Panel = WordMesh.transform.FindChild("Panel").gameObject;
			GameObject Ment = Panel.transform.FindChild("Ment").gameObject;
			UILabel label = Ment.GetComponent<UILabel>();
			label.text = _cake.CurrentPhotoMent;		
		}
		else
		{
			GameObject Object07 = insPhoto.transform.FindChild("Object07").gameObject;
			GameObject WordMesh = Object07.transform.FindChild("GameObject").gameObject;
			GameObject Panel = WordMesh.transform.FindChild("Panel").gameObject;
			GameObject Ment = Panel.transform.FindChild("Ment").gameObject;
			UILabel label = Ment.GetComponent<UILabel>();
			// The default greeting is stored back on the Cake component before display, so
			// anything reading CurrentPhotoMent afterwards sees the same text.
			_cake.CurrentPhotoMent = "생일 축하!!!";
			label.text = _cake.CurrentPhotoMent;		
		}
	}
	
	// 케이크 촛불 생성
	void CakeStep7 ()
	{
		// 큰 촛불 개수로 배열 초기화
		insCakeBCandle = new GameObject[_cake.currentCandleBig];
		// 작은 촛불 개수로 배열 초기화
		insCakeLCandle = new GameObject[_cake.currentCandleLittle];
		
		// Positions come from CurrentBigCandlePos by the same index, so that array must hold at
		// least currentCandleBig entries; with a count of 3, indices 0 to 2 are read, and a count
		// of 0 spawns nothing.
		for (int i = 0; i < _cake.currentCandleBig; i++)
		{
			insCakeBCandle[i] = Instantiate(Resources.Load("Cake_Model/Cake_Big_Candle")) as GameObject;
			insCakeBCandle[i].transform.position = _cake.CurrentBigCandlePos[i];
		}
		// Little candles follow the same rule with currentCandleLittle and CurrentLittleCandlePos.
		for (int i = 0; i < _cake.currentCandleLittle; i++)
		{
			insCakeLCandle[i] = Instantiate(Resources.Load("Cake_Model/Cake_Little_Candle")) as GameObject;
			insCakeLCandle[i].transform.position = _cake.CurrentLittleCandlePos[i];
		}
	}
	
	IEnumerator GetImage(string path)
	{
		string photoPath = "file://" + path;
		WWW www = new WWW(photoPath);
		// Suspends the coroutine until the load finishes.
		yield return www;
		// On error nothing is applied and the label keeps its prefab texture.
		if (www.error == null)
		{
			GameObject go = insPhoto.transform.FindChild("Plane01").gameObject;
			// The photo goes on the second material slot (index 1) of the Plane01 child, leaving
			// slot 0 unchanged.
			go.GetComponent<MeshRenderer>().materials[1].mainTexture = www.texture;
		}
		// Dispose runs whether or not the load succeeded.
		www.Dispose();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
