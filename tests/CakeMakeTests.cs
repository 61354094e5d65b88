// Tests of making the cake (CakeMake, CakeUIManager) and the finished cake (CakeMain,
// CakeGenerate).
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CakeMakeTests : PlayerTest
{
	// Loads CakeMake and clicks each of its buttons, by method name.
	static string[] Make(params string[] clicks)
	{
		// One load, then one send to CakeManager per click, all in a single Run, so the returned
		// lines include what loading printed; Make() alone gives just loading's two android lines.
		return Run(new[] { "load CakeMake" }.Concat(clicks.Select(c => "send CakeManager " + c)).ToArray());
	}

	/// <summary>
	/// The Cake component sits on CakeManager in CakeMake and on the object Cake once confirming
	/// has moved to CakeMain.
	/// </summary>
	static Cake Cake()
	{
		return Get<Cake>(Engine.level == "CakeMake" ? "CakeManager" : "Cake");
	}

	/// <summary>
	/// Root clones only, with the (Clone) suffix cut, so Cake_03(Clone) gives Cake_03; a model
	/// cloned twice appears twice.
	/// </summary>
	static string[] Models()
	{
		return Engine.scene.Where(g => g.transform.parent == null && g.name.EndsWith("(Clone)")).Select(g => g.name.Replace("(Clone)", "")).ToArray();
	}

	/// <summary>
	/// Reads sharedMaterials so that looking never gives the renderer its own copy; yields the
	/// material name plus any main texture name, e.g. Cake_Item_G_02 Ribbon_green, or Cake_Shadow
	/// alone.
	/// </summary>
	static string Look(string model, int slot = 0)
	{
		Material m = GameObject.Find(model + "(Clone)").GetComponent<MeshRenderer>().sharedMaterials[slot];
		return m.name + (m.mainTexture ? " " + m.mainTexture.name : "");
	}

	/// <summary>
	/// Find gives null when Ment is inactive, so this then throws.
	/// </summary>
	static string Greeting()
	{
		return GameObject.Find("Ment").GetComponent<UILabel>().text;
	}

	/// <summary>
	/// The lower-case reply true leaves the music off; after VolumeDown and a reload, True starts
	/// it at GameSound's CurSoundVolume.
	/// </summary>
	[Fact]
	public void StartAsksAndroidAndOnlyTrueStartsTheMusic()
	{
		Assert.Equal(new[] { "android: CaulyShow(LoadingUI)", "android: SoundModeCheck()" }, Make());
		AudioSource audio = Get<AudioSource>("CakeManager");
		Run("send CakeManager SoundModeGet true");
		Assert.False(audio.isPlaying);
		Run("send UIManager VolumeDown", "load CakeMake", "send CakeManager SoundModeGet True");
		Assert.True(Get<AudioSource>("CakeManager").isPlaying);
		Assert.Equal(Get<GameSound>("CakeManager").CurSoundVolume, Get<AudioSource>("CakeManager").volume);
	}

	/// <summary>
	/// Only Cake_03 remains, so choosing shape 3 removed both the first shape and the top
	/// decoration picked under it.
	/// </summary>
	[Fact]
	public void ShapeShowsItsModelAndCreamItsMap()
	{
		Make("CakeShapeBtn1_Clicked", "CakeCreamBtn1_Clicked", "CakeTopDecoBtn2_Clicked", "CakeShapeBtn3_Clicked", "CakeCreamBtn4_Clicked");
		Assert.Equal(new[] { "Cake_03" }, Models());
		Assert.Equal("Cake_Map_01_D", Look("Cake_03"));
		Assert.Equal(4, Cake().CurrentCream);
	}

	/// <summary>
	/// Two clicks in one group leave one model for that group. The second Make reloads the level
	/// before shape 3 is chosen.
	/// </summary>
	[Fact]
	public void DecorationsAndRibbonFollowTheShape()
	{
		Make("CakeShapeBtn2_Clicked", "CakeBottomDecoBtn1_Clicked", "CakeBottomDecoBtn2_Clicked", "CakeTopDecoBtn1_Clicked", "CakeTopDecoBtn4_Clicked", "CakeRibonBtn1_Clicked", "CakeRibonBtn3_Clicked");
		Assert.Equal(new[] { "Cake_02", "Cake_Item_B_02", "Cake_Item_F_01", "Cake_Item_G_02" }, Models().OrderBy(n => n));
		Assert.Equal("Cake_Item_G_02 Ribbon_green", Look("Cake_Item_G_02"));
		Make("CakeShapeBtn3_Clicked", "CakeBottomDecoBtn3_Clicked", "CakeRibonBtn2_Clicked");
		Assert.Equal(new[] { "Cake_03", "Cake_Item_C_03", "Cake_Item_G_03" }, Models().OrderBy(n => n));
		Assert.Equal("Cake_Item_G_03 Ribbon_blue", Look("Cake_Item_G_03"));
	}

	/// <summary>
	/// Find's null means Step1 is missing or inactive; Next and Previous swap which one is enabled,
	/// and Previous restores both.
	/// </summary>
	[Fact]
	public void NextOpensThePhotoPageAndPreviousReturns()
	{
		Make("CakeShapeBtn1_Clicked", "NextClicked");
		Assert.Null(GameObject.Find("Step1"));
		Assert.True(GameObject.Find("Step2"));
		Assert.False(Get<UIButton>("NextBtn").enabled);
		Assert.True(Get<UIButton>("PreviousBtn").enabled);
		Run("send CakeManager PreviousClicked");
		Assert.True(GameObject.Find("Step1"));
		Assert.Null(GameObject.Find("Step2"));
		Assert.True(Get<UIButton>("NextBtn").enabled);
		Assert.False(Get<UIButton>("PreviousBtn").enabled);
	}

	/// <summary>
	/// Without a shape, cream, top, Next, photo, greeting and confirm change nothing and print no
	/// android line, even after the 1.1 seconds a photo request needs. Bottom and ribbon still
	/// record their choice, so they read 1 while cream and top stay 0.
	/// </summary>
	[Fact]
	public void EveryButtonButBottomAndRibbonNeedsAShapeFirst()
	{
		string[] printed = Make("CakeCreamBtn1_Clicked", "CakeTopDecoBtn1_Clicked", "CakeBottomDecoBtn1_Clicked", "CakeRibonBtn1_Clicked", "NextClicked", "PhotoAdd_Clicked", "CakeMent_Clicked", "CerformBtnClicked");
		Assert.DoesNotContain(Run("wait 1.1"), l => l.StartsWith("android"));
		Assert.Empty(Models());
		Assert.Equal(new[] { 0, 0, 1, 1 }, new[] { Cake().CurrentCream, Cake().CurrentTopDeco, Cake().CurrentBottomDeco, Cake().CurrentRibonType });
		Assert.Null(GameObject.Find("Step2"));
		Assert.False(Cake().CurrentPhotoExist);
		Assert.Equal("CakeMake", Engine.level);
		Assert.Equal(new[] { "android: CaulyShow(LoadingUI)", "android: SoundModeCheck()" }, printed);
	}

	/// <summary>
	/// The big count stops at 0 going down and at 9 after eleven clicks up; the little one goes 1,
	/// 0, 1. Each big candle stands at height 26.5 within the x and z bands, its positions are the
	/// first nine of CurrentBigCandlePos, and a second GenerateCandle still leaves nine, not
	/// eighteen.
	/// </summary>
	[Fact]
	public void CandleCountsStayWithinZeroAndNineAndCandlesStandInTheirBands()
	{
		Make("BigCandleLeftClicked");
		Assert.Equal(0, Cake().currentCandleBig);
		Make(Enumerable.Repeat("BigCandleRightClicked", 11).Append("LittleCandleRightClicked").Append("LittleCandleLeftClicked").Append("LittleCandleRightClicked").Append("GenerateCandle").ToArray());
		Assert.Equal(9, Cake().currentCandleBig);
		Assert.Equal("9", Get<UILabel>("BigCandleLabel").text);
		Assert.Equal("1", Get<UILabel>("LittleCandleLabel").text);
		GameObject[] big = Engine.scene.Where(g => g.name == "Cake_Big_Candle(Clone)").ToArray();
		GameObject little = GameObject.Find("Cake_Little_Candle(Clone)");
		Assert.Equal(9, big.Length);
		Assert.All(big, c => Assert.InRange(c.transform.position.x, -18.03f, -2.75f));
		Assert.All(big, c => Assert.InRange(c.transform.position.z, -31.85f, -4.5f));
		Assert.All(big, c => Assert.Equal(26.5f, c.transform.position.y));
		Assert.InRange(little.transform.position.x, -29.32f, -19.68f);
		Assert.InRange(little.transform.position.z, -26.08f, 0);
		Assert.Equal(big.Select(c => c.transform.position), Cake().CurrentBigCandlePos.Take(9));
		Run("send CakeManager GenerateCandle");
		Assert.Equal(9, Engine.scene.Count(g => g.name == "Cake_Big_Candle(Clone)"));
	}

	/// <summary>
	/// Encode writes rows from the top and Decode flips them back, so red set at (1, 0) must return
	/// at (1, 0), exactly, since 1 and 0 map to 255 and 0 and back. The photo request prints only
	/// after waiting.
	/// </summary>
	[Fact]
	public void PhotoAndGreetingGoOnTheLabel()
	{
		Texture2D image = new Texture2D(2, 2);
		image.SetPixel(1, 0, Color.red);
		File.WriteAllBytes("/tmp/cake-test-photo.png", Png.Encode(image));
		string[] printed = Make("CakeShapeBtn1_Clicked", "PhotoAdd_Clicked");
		Assert.Contains("Cake_Item_Photo_Label", Models());
		Assert.Contains("Cake_Shadow", Models());
		Assert.DoesNotContain("android: PhotoAddBtnClicked()", printed);
		Assert.Contains("android: PhotoAddBtnClicked()", Run("wait 1"));
		Run("send CakeManager GetPhotoImage /tmp/cake-test-photo.png");
		printed = Run("send CakeManager CakeMent_Clicked", "send CakeManager GetMent Happy birthday");
		Assert.Equal(new[] { "android: MentClick()" }, printed);
		Assert.Equal("Happy birthday", Greeting());
		Assert.Equal("Happy birthday", Cake().CurrentPhotoMent);
		Assert.Equal("/tmp/cake-test-photo.png", Cake().CurrentPhotoPath);
		Texture2D photo = (Texture2D)GameObject.Find("Plane01").GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture;
		Assert.Equal("file:///tmp/cake-test-photo.png", photo.name);
		Assert.Equal(Color.red, photo.GetPixel(1, 0));
	}

	/// <summary>
	/// A second PhotoAdd still leaves one label and one shadow; a photo arriving after a shape
	/// change must print no exception.
	/// </summary>
	[Fact]
	public void APhotoAddedAgainReplacesTheOldAndOneArrivingAfterAShapeChangeIsNoError()
	{
		Make("CakeShapeBtn1_Clicked", "PhotoAdd_Clicked", "PhotoAdd_Clicked");
		Assert.Equal(new[] { "Cake_01", "Cake_Item_Photo_Label", "Cake_Shadow" }, Models().OrderBy(n => n));
		string[] printed = Run("send CakeManager CakeShapeBtn2_Clicked", "send CakeManager GetPhotoImage /tmp/cake-test-photo.png");
		Assert.DoesNotContain(printed, l => l.Contains("Exception"));
	}

	/// <summary>
	/// Cream 3 gives Cake_Map_01_B and ribbon 1 a pink ribbon; the greeting and both little
	/// candles' positions, compared in order, carry over to CakeMain unchanged.
	/// </summary>
	[Fact]
	public void ConfirmFinishesTheCakeAndCakeMainBuildsIt()
	{
		Make("CakeShapeBtn1_Clicked", "CakeCreamBtn3_Clicked", "CakeBottomDecoBtn2_Clicked", "CakeTopDecoBtn3_Clicked", "CakeRibonBtn1_Clicked", "PhotoAdd_Clicked", "GetMent Hello", "LittleCandleRightClicked", "LittleCandleRightClicked", "GenerateCandle");
		Vector3[] places = Engine.scene.Where(g => g.name == "Cake_Little_Candle(Clone)").Select(g => g.transform.position).ToArray();
		Run("send CakeManager CerformBtnClicked");
		Assert.Equal("CakeMain", Engine.level);
		Assert.True(Cake().CurrentCakeEnd);
		Assert.Null(GameObject.Find("BasicCake"));
		Assert.Equal(new[] { "Cake_01", "Cake_Item_B_01", "Cake_Item_F", "Cake_Item_G_01", "Cake_Item_Photo_Label", "Cake_Little_Candle", "Cake_Little_Candle", "Cake_Shadow" }, Models().OrderBy(n => n));
		Assert.Equal("Cake_Map_01_B", Look("Cake_01"));
		Assert.Equal("Cake_Item_G_01 Ribbon_pink", Look("Cake_Item_G_01"));
		Assert.Equal("Shadow_B Cake_Item_F_Sha", Look("Cake_Shadow"));
		Assert.Equal("Hello", Greeting());
		Assert.Equal(places, Engine.scene.Where(g => g.name == "Cake_Little_Candle(Clone)").Select(g => g.transform.position));
	}

	/// <summary>
	/// Without a photo there is no label or shadow, yet the big candle is still rebuilt.
	/// </summary>
	[Fact]
	public void AFinishedCakeWithoutAPhotoStillGetsItsCandles()
	{
		Make("CakeShapeBtn2_Clicked", "BigCandleRightClicked", "GenerateCandle");
		string[] printed = Run("send CakeManager CerformBtnClicked");
		Assert.DoesNotContain(printed, l => l.Contains("Exception"));
		Assert.Equal(new[] { "Cake_02", "Cake_Big_Candle" }, Models().OrderBy(n => n));
	}

	/// <summary>
	/// With no greeting sent, the Korean default goes to both the label and CurrentPhotoMent.
	/// </summary>
	[Fact]
	public void WithoutAGreetingTheLabelGetsTheDefault()
	{
		Make("CakeShapeBtn3_Clicked", "PhotoAdd_Clicked", "CerformBtnClicked");
		Assert.Equal("생일 축하!!!", Greeting());
		Assert.Equal("생일 축하!!!", Cake().CurrentPhotoMent);
	}

	/// <summary>
	/// The shadow's material follows the cream (1 gives Shadow_A, 2 Shadow_C) and its texture the
	/// top decoration; cream 4 with no top decoration gives a material named Cake_Shadow without
	/// texture. The same must hold after confirming.
	/// </summary>
	[Theory]
	[InlineData("CakeShapeBtn1_Clicked", "CakeCreamBtn1_Clicked", "CakeTopDecoBtn1_Clicked", "Shadow_A Cake_Item_D_Sha")]
	[InlineData("CakeShapeBtn1_Clicked", "CakeCreamBtn2_Clicked", "CakeTopDecoBtn2_Clicked", "Shadow_C Cake_Item_E_Sha")]
	[InlineData("CakeShapeBtn1_Clicked", "CakeCreamBtn4_Clicked", "CakeRibonBtn1_Clicked", "Cake_Shadow")]
	[InlineData("CakeShapeBtn1_Clicked", "CakeCreamBtn1_Clicked", "CakeTopDecoBtn4_Clicked", null)]
	[InlineData("CakeShapeBtn2_Clicked", "CakeCreamBtn1_Clicked", "CakeTopDecoBtn1_Clicked", null)]
	public void TheShadowIsOnlyForShapeOneByCreamAndNoneWithTopFour(string shape, string cream, string top, string shadow)
	{
		Make(shape, cream, top, "PhotoAdd_Clicked");
		Assert.Equal(shadow, Models().Contains("Cake_Shadow") ? Look("Cake_Shadow") : null);
		Run("send CakeManager CerformBtnClicked");
		Assert.Equal(shadow, Models().Contains("Cake_Shadow") ? Look("Cake_Shadow") : null);
	}

	/// <summary>
	/// After a finished cake every Cake field is back to zero, false or empty, bottom and ribbon
	/// included, and the next confirmed cake shows only its own Cake_02.
	/// </summary>
	[Fact]
	public void CakeSelectStartsANewCakeWithEveryChoiceReset()
	{
		Make("CakeShapeBtn1_Clicked", "CakeCreamBtn1_Clicked", "CakeTopDecoBtn1_Clicked", "PhotoAdd_Clicked", "GetMent Hi", "BigCandleRightClicked", "CerformBtnClicked");
		Run("send UIManager CakeSelectClicked");
		Assert.Equal("CakeMake", Engine.level);
		Cake cake = Cake();
		Assert.Equal(new object[] { 0, 0, 0, 0, 0, 0, false, "", "", false }, new object[] { cake.CurrentShape, cake.CurrentCream, cake.CurrentTopDeco, cake.CurrentBottomDeco, cake.CurrentRibonType, cake.currentCandleBig, cake.CurrentPhotoExist, cake.CurrentPhotoPath, cake.CurrentPhotoMent, cake.CurrentCakeEnd });
		Run("send CakeManager CakeShapeBtn2_Clicked", "send CakeManager CerformBtnClicked");
		Assert.Equal(new[] { "Cake_02" }, Models());
	}
}
