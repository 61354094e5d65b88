// Tests of decorating the finished cake in CakeMain (UIManager3D and the scripts it drives).
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Vectrosity;
using Xunit;

public class DecorateTests : PlayerTest
{
	/// <summary>
	/// Gathers the VectorLine of every scene object that carries a Line component, in scene order,
	/// so later indexes such as [1] mean the second line drawn.
	/// </summary>
	static VectorLine[] Lines()
	{
		return Engine.scene.Select(g => g.GetComponent<Line>()).Where(l => l != null).Select(l => l.line).ToArray();
	}

	/// <summary>
	/// Presses at X,Y, drags through three points and releases 60 pixels to the right on the same
	/// row. For example, Stroke(400, 300) visits (420,310), (440,320) and (460,300).
	/// </summary>
	static void Stroke(int x, int y)
	{
		Run($"down {x} {y}", $"drag {x + 20} {y + 10}", $"drag {x + 40} {y + 20}", $"drag {x + 60} {y}", $"up {x + 60} {y}");
	}

	/// <summary>
	/// Reads the local height that the popup tests compare; 5 means a popup is open and 200 means
	/// it is closed.
	/// </summary>
	static float Y(string name)
	{
		return GameObject.Find(name).transform.localPosition.y;
	}

	[Fact]
	public void VolumeStepsWithinZeroAndOneAndTheAudioFollows()
	{
		// SoundModeGet True turns sound on first, so the AudioSource volume is expected to follow
		// CurSoundVolume.
		Run("load CakeMain", "send UIManager SoundModeGet True");
		GameSound sound = Get<GameSound>("UIManager");
		AudioSource audio = Get<AudioSource>("UIManager");
		// Twenty-five presses are more than it takes to reach the top, so the asserted 1 shows the
		// volume is held at 1.
		Run(Enumerable.Repeat("send UIManager VoumeUp", 25).ToArray());
		Assert.Equal(1, sound.CurSoundVolume, 3);
		// One step down gives 0.95, so each press moves the volume by 0.05.
		Run("send UIManager VolumeDown");
		Assert.Equal(0.95f, audio.volume, 3);
		// Twenty-five more steps would reach 0.95 - 1.25, below zero, so the asserted 0 shows the
		// lower bound holds for both the stored value and the AudioSource.
		Run(Enumerable.Repeat("send UIManager VolumeDown", 25).ToArray());
		Assert.Equal(0, sound.CurSoundVolume, 3);
		Assert.Equal(0, audio.volume);
		// The muted level carries over into the CakeMake scene's CakeManager.
		Run("load CakeMake", "send CakeManager SoundModeGet True");
		Assert.Equal(0, Get<AudioSource>("CakeManager").volume);
		// Twenty steps of 0.05 bring the volume from 0 back to 1, so the player is not left muted
		// for the other tests, which share the same player.
		Run(Enumerable.Repeat("send UIManager VoumeUp", 20).Prepend("load CakeMain").ToArray());
	}

	[Fact]
	public void PenModeDrawsLinesOfTheChosenColourAndWidth()
	{
		// With pen size 0.5, the line width asserted below is 10.
		Run("load CakeMain", "send UIManager PenModeClicked", "send UIManager PinkClicked", "send UIManager OnPenSizeChange 0.5");
		Assert.Equal("End Draw", Get<UILabel>("DrawingText").text);
		Assert.True(GameObject.Find("Undo"));
		Stroke(400, 300);
		// The stroke near y 20 adds no line, so a single line remains.
		Stroke(400, 20);
		VectorLine line = Lines().Single();
		// Pink is expected as red 1, green 0, blue 0.8 at full alpha.
		Assert.Equal(new Color(1, 0, 0.8f, 1), line.color);
		Assert.Equal(10, line.width);
		// Five pointer events record three points, and the last lies to the right of the first.
		Assert.Equal(3, line.drawn.Length);
		Assert.True(line.drawn[2].x > line.drawn[0].x);
		// Two PageUp presses and one PageDown leave the line's object at z -2.
		Run("key PageUp", "key PageUp", "key PageDown");
		Assert.Equal(-2, line.vectorObject.transform.position.z, 3);
		Run("send UIManager YelloClicked");
		Stroke(100, 300);
		Assert.Equal(Color.yellow, Lines()[1].color);
		// Undo drops only the newest line, and the first line stays the same object.
		Run("send UIManager UndoClicked");
		Assert.Equal(new[] { line }, Lines());
		Stroke(100, 300);
		// Clear removes every line at once.
		Run("send UIManager PenClearClicked");
		Assert.Empty(Lines());
		// A second PenModeClicked ends drawing: later strokes add no line, the label returns to
		// "Draw" and the Undo button is no longer found.
		Run("send UIManager PenModeClicked");
		Stroke(400, 300);
		Assert.Empty(Lines());
		Assert.Equal("Draw", Get<UILabel>("DrawingText").text);
		Assert.Null(GameObject.Find("Undo"));
		// Backspace sets Engine.quit, which the PlayerTest constructor clears before each test.
		Run("key Backspace");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AStrokeOverAColliderNotTaggedUIDraws()
	{
		Run("load CakeMain", "send UIManager PenModeClicked");
		// The added collider covers the middle of the screen, where the next stroke goes, and the
		// test expects it to be drawn over anyway.
		GameObject.Find("Cake").AddComponent<Collider>().size = new Vector3(200, 200, 1);
		Stroke(400, 240);
		Assert.Equal(3, Lines().Single().drawn.Length);
	}

	[Fact]
	public void DrawingAndRotationSwitchEachOtherOff()
	{
		Run("load CakeMain");
		CameraControl view = Get<CameraControl>("Main Camera");
		// Each touch drags 100 pixels sideways; while drawing, the camera's x stays at 0.
		Run("send UIManager PenModeClicked", "touch 400 240 100 0");
		Assert.Equal(0, view.x);
		// With drawing off, the same drag turns the camera by 45.
		Run("send UIManager PenModeClicked", "touch 400 240 100 0");
		Assert.Equal(45, view.x);
		// CakeRotateClicked turns rotation off, so x stays at 45.
		Run("send UIManager CakeRotateClicked", "touch 400 240 100 0");
		Assert.Equal(45, view.x);
		// Turning rotation back on while drawing turns drawing off: the drag turns the camera to
		// 90, the label reads "Draw" and strokes add no line.
		Run("send UIManager PenModeClicked", "send UIManager CakeRotateClicked", "touch 400 240 100 0");
		Assert.Equal(90, view.x);
		Assert.Equal("Draw", Get<UILabel>("DrawingText").text);
		Stroke(400, 300);
		Assert.Empty(Lines());
	}

	[Fact]
	public void PitchAndZoomStayWithinTheirBounds()
	{
		// Dragging up 400 pixels raises pitch only as far as 70, and dragging down 400 lowers it
		// only to 0.
		Run("load CakeMain", "touch 400 240 0 -400");
		CameraControl view = Get<CameraControl>("Main Camera");
		Assert.Equal(70, view.y);
		Run("touch 400 240 0 400");
		Assert.Equal(0, view.y);
		// A pinch of 10 gives a distance of 6; pinches of 100 and -100 stop at the bounds 5 and
		// 10.
		Run("pinch 10");
		Assert.Equal(6, view.distance, 3);
		Run("pinch 100");
		Assert.Equal(5, view.distance);
		Run("pinch -100");
		Assert.Equal(10, view.distance);
		// The camera sits at z -10, the negative of the distance.
		Assert.Equal(-10, GameObject.Find("Main Camera").transform.position.z, 3);
	}

	[Fact]
	public void PopupsSlideOneAtATimeAndStopRotation()
	{
		// While the background popup is open, a sideways drag does not turn the camera.
		Run("load CakeMain", "send UIManager BGBtnClicked", "wait 1", "touch 400 240 100 0");
		Assert.Equal(new[] { 5f, 200f }, new[] { Y("BGPopUp"), Y("LetterPopUp") });
		Assert.Equal(0, Get<CameraControl>("Main Camera").x);
		// Opening the letter popup closes the background popup, so only one of them sits at 5.
		Run("send UIManager LetterBtnClicked", "wait 1");
		Assert.Equal(new[] { 200f, 5f }, new[] { Y("BGPopUp"), Y("LetterPopUp") });
		Run("send UIManager BGBtnClicked", "wait 1");
		Assert.Equal(new[] { 5f, 200f }, new[] { Y("BGPopUp"), Y("LetterPopUp") });
		// KeyboardClicked closes both popups, and dragging turns the camera again.
		Run("send UIManager KeyboardClicked", "wait 1", "touch 400 240 100 0");
		Assert.Equal(new[] { 200f, 200f }, new[] { Y("BGPopUp"), Y("LetterPopUp") });
		Assert.Equal(45, Get<CameraControl>("Main Camera").x);
	}

	[Fact]
	public void BackgroundAndLetterShowTheirTexture()
	{
		// Writes a 3 by 3 image to a file that GetMyImage loads later in this test.
		File.WriteAllBytes("/tmp/cake-test-bg.png", Png.Encode(new Texture2D(3, 3)));
		// BG8 prints the same Android call as the my-image button, which is why that line is
		// counted twice.
		string[] printed = Run("load CakeMain", "send PopUpManager BGChange BG3", "send PopUpManager LetterChange Letter2", "send PopUpManager BGChange BG8", "send PopUpManager BGMyImageClicked");
		Assert.Equal("BG3", Get<UITexture>("BG").mainTexture.name);
		Assert.Equal("Letter2", Get<UITexture>("LetterImage").mainTexture.name);
		Assert.Equal(2, printed.Count(l => l == "android: MyImageBtnClicked()"));
		Run("send PopUpManager GetMyImage /tmp/cake-test-bg.png");
		// The loaded texture is named by its file URL.
		Assert.Equal("file:///tmp/cake-test-bg.png", Get<UITexture>("BG").mainTexture.name);
	}

	[Fact]
	public void PaletteOpensWithItsTweenAndCloses()
	{
		Run("load CakeMain", "send UIManager PaletteClicked", "wait 0.1");
		Assert.InRange(GameObject.Find("Palette").transform.localScale.x, 0.2f, 0.9f);
		Run("wait 0.3");
		Assert.Equal(1, GameObject.Find("Palette").transform.localScale.x);
		Run("send UIManager PaletteClicked");
		Assert.Null(GameObject.Find("Palette"));
		Run("send UIManager PaletteClicked", "send UIManager Pallete_Exit");
		Assert.Null(GameObject.Find("Palette"));
	}

	[Theory]
	[InlineData("02_btn_KakaoTalk", "android: SendImage({0}, 2)")]
	[InlineData("06_btn_Facebook", null)]
	public void CaptureSavesTheScreenshotAndSendsIt(string button, string call)
	{
		// The capture popup is shown first; choosing a target hides the whole UI while the
		// screenshot is taken.
		Run("load CakeMain", "send UIManager CaptureClicked");
		Assert.True(GameObject.Find("SendPopup"));
		string[] printed = Run("send UIManager SendBtnClicked " + button);
		Assert.Null(GameObject.Find("UI Root"));
		// The single printed line is "screenshot: " followed by the saved path.
		string path = printed.Single().Substring("screenshot: ".Length);
		// The picture is saved in DCIM/Camera, four folders above persistentDataPath.
		Assert.Equal(Path.GetFullPath(Application.persistentDataPath + "/../../../../DCIM/Camera"), Path.GetDirectoryName(path));
		Assert.True(File.Exists(path));
		// After one second the UI returns, the popup closes and KakaoTalk asks Android to send the
		// file name with 2, while Facebook prints nothing.
		printed = Run("wait 1");
		Assert.True(GameObject.Find("UI Root"));
		Assert.Null(GameObject.Find("SendPopup"));
		Assert.Equal(call == null ? new string[0] : new[] { string.Format(call, Path.GetFileName(path)) }, printed);
		// Exit closes the popup without taking a picture.
		Run("send UIManager CaptureClicked", "send UIManager SendBtnClicked Exit");
		Assert.Null(GameObject.Find("SendPopup"));
	}

	[Fact]
	public void KeyboardAsksAndroidAndTheTextIsShown()
	{
		// Skip(2) passes over the two Android calls printed by loading CakeMain.
		Assert.Equal(new[] { "android: KeyboardBtnClicked(test)" }, Run("load CakeMain", "send UIManager KeyboardClicked").Skip(2));
		Run("send UIManager GetText Happy day");
		Assert.Equal("Happy day", Get<UILabel>("Text").text);
	}

	[Fact]
	public void FireworksLastEightSecondsAtAHundredthOfTheirSize()
	{
		// Firing hides the button until the clone is destroyed.
		Run("load CakeMain", "send UIManager FireWorkClicked");
		GameObject fireWorks = GameObject.Find("FireWorks(Clone)");
		// Every particle emitter in the fireworks has a maximum size of 0.03.
		Assert.All(fireWorks.GetComponentsInChildren<ParticleEmitter>(), p => Assert.Equal(0.03f, p.maxSize, 4));
		Assert.Null(GameObject.Find("FireWorksBtn"));
		// The fireworks are still present at 7.9 seconds and gone by 8.1, when the button comes
		// back.
		Run("wait 7.9");
		Assert.True(fireWorks);
		Run("wait 0.2");
		Assert.False(fireWorks);
		Assert.True(GameObject.Find("FireWorksBtn"));
	}

	[Theory]
	[InlineData("ko-KR", "케익 제작", "폭죽", "그리기")]
	[InlineData("en-US", "Cake", "FireWorks", "Draw")]
	public void IconNamesAndTheDrawLabelFollowTheLanguage(string culture, string cakeMake, string fireWorks, string draw)
	{
		// The culture is set before loading, so the scene picks its labels then; it is restored
		// afterwards so the other tests run under the invariant culture.
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		// Turning rotation on switches drawing off, so the label shows the language's word for
		// Draw.
		Run("load CakeMain", "send UIManager PenModeClicked", "send UIManager CakeRotateClicked");
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		Assert.Equal(cakeMake, Get<UILabel>("Icon_CakeMake").text);
		Assert.Equal(fireWorks, Get<UILabel>("Icon_FireWorks").text);
		Assert.Equal(draw, Get<UILabel>("DrawingText").text);
	}

	[Theory]
	[InlineData(1024, 260, 220, 0.8f, 25)]
	[InlineData(1280, 300, 370, 1, 0)]
	[InlineData(800, 220, 150, 1, 0)]
	public void LayoutFollowsTheScreenWidth(int width, float letter, float palette, float scale, float bottom)
	{
		// Each row gives the letter and palette x positions, the Panel1 scale and the
		// bottom-button x expected at that width.
		Run($"screen {width} 600", "load CakeMain");
		UIManager3D ui = Get<UIManager3D>("UIManager");
		Assert.Equal(new[] { letter, palette }, new[] { ui.letter.transform.localPosition.x, ui.palette_target.transform.localPosition.x });
		Assert.Equal(scale, GameObject.Find("Panel1").transform.localScale.x);
		Assert.Equal(bottom, GameObject.Find("BottomBtn").transform.localPosition.x);
	}

	[Fact]
	public void BundlesArePlacedAndAMissingOneLogsItsError()
	{
		Directory.CreateDirectory("/tmp/cake-test-plants");
		File.WriteAllText("/tmp/cake-test-plants/Rose_android.unity3d", "bundle");
		// BUNDLE_PATH points bundle loading at the temporary folder, where only Rose exists.
		System.Environment.SetEnvironmentVariable("BUNDLE_PATH", "file:///tmp/cake-test-plants/");
		string[] printed = Run("load CakeMain", "send LoadBundle LoadPlants Rose", "send LoadBundle LoadPlants Tulip", "wait 0.1");
		// The variable is cleared so later loads go back to their usual location.
		System.Environment.SetEnvironmentVariable("BUNDLE_PATH", null);
		Assert.True(GameObject.Find("Rose_android(Clone)"));
		// The missing Tulip bundle logs an error that names the full file path.
		Assert.Contains("error: Could not find file '/tmp/cake-test-plants/Tulip_android.unity3d'.", printed);
	}
}
