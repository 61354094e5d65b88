// Tests of painting (MyPaintScript and its buttons) and iTween's samples.
using System.Linq;
using UnityEngine;
using Xunit;

public class PaintTests : PlayerTest
{
	/// <summary>
	/// Reads the painting script on the Canvas object, whose materials hold the canvas texture and
	/// the brush.
	/// </summary>
	static MyPaintScript Paint()
	{
		return Get<MyPaintScript>("Canvas");
	}

	static Color Pixel(int x, int y)
	{
		// Reads one canvas texel; x is given in canvas columns and y as the canvas row.
		return ((Texture2D)Paint().m_canvasMaterial.mainTexture).GetPixel(x, y);
	}

	static string Brush()
	{
		// The brush texture's name, such as Pen1, tells which brush is active.
		return Paint().m_brushMateial.mainTexture.name;
	}

	// One stroke of that many frames at screen X,Y; the canvas row is Y * 512 / 480.
	static void Stroke(int x, int y, int frames = 1, string button = "")
	{
		Run(new[] { $"down {x} {y} {button}" }.Concat(Enumerable.Repeat($"drag {x} {y} {button}", frames - 1)).Append($"up {x} {y} {button}").ToArray());
	}

	static void AssertColor(Color expected, Color actual)
	{
		// Compares the printed forms, so colours that agree to the printed precision count as
		// equal.
		Assert.Equal(expected.ToString(), actual.ToString());
	}

	[Fact]
	public void AStrokePaintsTheBrushSquareInItsColourAndOpacity()
	{
		Run("load Paint", "send UIManager RedClicked", "send UIManager OnPenSizeChange 0.2", "send UIManager OnOpacityChange 0.5");
		// Screen row 240 is canvas row 240 * 512 / 480 = 256.
		Stroke(400, 240);
		// Red at opacity 0.5 gives 0.5 in the red channel and in alpha.
		AssertColor(new Color(0.5f, 0, 0, 0.5f), Pixel(400, 256));
		// At size 0.2 the square covers columns 390 to 409 and reaches down to row 246 but not to
		// row 267.
		AssertColor(new Color(0.5f, 0, 0, 0.5f), Pixel(390, 246));
		AssertColor(new Color(0, 0, 0, 0), Pixel(389, 256));
		AssertColor(new Color(0, 0, 0, 0), Pixel(410, 256));
		AssertColor(new Color(0, 0, 0, 0), Pixel(400, 267));
		Run("send Pallete BlueClicked", "send UIManager OnOpacityChange 1", "send UIManager OnPenSizeChange 1");
		Stroke(100, 240);
		// At size 1 the square reaches 40 columns right of the stroke's centre.
		AssertColor(new Color(0, 0, 1, 1), Pixel(140, 256));
	}

	[Fact]
	public void AChannelMovesTowardTheColourNoFurtherThanTheStartPlusTheOpacity()
	{
		Run("load Paint", "send Pallete OrangeClicked", "send UIManager OnOpacityChange 0.3");
		// Five frames at opacity 0.3 stop at 0.3, so one stroke moves a channel at most the
		// opacity past its value at the stroke's start.
		Stroke(400, 240, 5);
		AssertColor(new Color(0.3f, 0.3f, 0, 0.3f), Pixel(400, 256));
		// The second stroke starts at 0.3 and takes red and alpha to 0.6, while green stops at
		// 0.4.
		Stroke(400, 240, 5);
		AssertColor(new Color(0.6f, 0.4f, 0, 0.6f), Pixel(400, 256));
		Run("send UIManager OnOpacityChange 1", "send UIManager BlackClicked");
		// At opacity 1 a single stroke sets the texel fully to black.
		Stroke(400, 240);
		AssertColor(new Color(0, 0, 0, 1), Pixel(400, 256));
	}

	[Fact]
	public void ErasingStopsAtZeroAndAtTheStartLessTheOpacity()
	{
		Run("load Paint", "send UIManager WhiteClicked");
		Stroke(400, 240);
		// The second mode is the eraser, shown by the button's "eraser" sprite.
		Run("send UIManager PenModeClicked", "send UIManager OnOpacityChange 0.3");
		Assert.Equal("eraser", Get<UIImageButton>("PenModeBtn").normalSprite);
		// Erasing at 0.3 over five frames takes white only down to 0.7.
		Stroke(400, 240, 5);
		AssertColor(new Color(0.7f, 0.7f, 0.7f, 0.7f), Pixel(400, 256));
		Run("send UIManager OnOpacityChange 1");
		// Two strokes at full opacity bring every channel down to 0, and none goes below.
		Stroke(400, 240);
		Stroke(400, 240);
		AssertColor(new Color(0, 0, 0, 0), Pixel(400, 256));
		Run("send UIManager PenModeClicked");
		Assert.Equal("Pen", Get<UIImageButton>("PenModeBtn").normalSprite);
		Stroke(400, 240);
		AssertColor(new Color(1, 1, 1, 1), Pixel(400, 256));
	}

	[Fact]
	public void TheRightButtonRestoresTheStrokeStartAndClearEmptiesTheCanvas()
	{
		Run("load Paint");
		// A right-button stroke on an untouched canvas logs no exception.
		Stroke(400, 240, 1, "right");
		Assert.DoesNotContain(Engine.log.TakeLast(3), l => l.Contains("Exception"));
		Stroke(400, 240);
		Run("send Pallete GreenClicked");
		Stroke(400, 240);
		AssertColor(new Color(0, 1, 0, 1), Pixel(400, 256));
		// The green stroke began on black, and the right button puts the texel back to that black.
		Stroke(400, 240, 1, "right");
		AssertColor(new Color(0, 0, 0, 1), Pixel(400, 256));
		// Clearing leaves the texel fully transparent.
		Run("send UIManager PaletteClearClicked");
		AssertColor(new Color(0, 0, 0, 0), Pixel(400, 256));
	}

	[Fact]
	public void TheBrushIsChosenByThePopupThePencilsAndThePenTypes()
	{
		Run("load Paint");
		Assert.Equal("Pen1", Brush());
		Run("send Canvas OnSelectionChange Pen4");
		Assert.Equal("Pen4", Brush());
		// Pen9 leaves the brush at Pen4, so the selection does not change.
		Run("send Canvas OnSelectionChange Pen9");
		Assert.Equal("Pen4", Brush());
		Run("send Pencil3 OnClick");
		Assert.Equal("Pen3", Brush());
		Run("send Pencil2 OnClick");
		Assert.Equal("Pen2", Brush());
		Run("send UIManager PenType5Clicked");
		Assert.Equal("Pen5", Brush());
		Run("send UIManager PenType1Clicked");
		Assert.Equal("Pen1", Brush());
	}

	[Fact]
	public void APenTypePressStopsPaintingUntilTheNextPress()
	{
		// The press stops painting for the next stroke of three frames, and the stroke after it
		// paints black again.
		Run("load Paint", "send PenType OnPress");
		Stroke(400, 240, 3);
		AssertColor(new Color(0, 0, 0, 0), Pixel(400, 256));
		Stroke(400, 240);
		AssertColor(new Color(0, 0, 0, 1), Pixel(400, 256));
	}

	[Fact]
	public void TheBrushLandsWhereTheScreenPointLiesOnTheCanvas()
	{
		// With a 400-pixel-wide screen, screen x 200 lands on canvas column 400.
		Run("load Paint", "screen 400 480");
		Stroke(200, 240);
		AssertColor(new Color(0, 0, 0, 1), Pixel(400, 256));
		AssertColor(new Color(0, 0, 0, 0), Pixel(200, 256));
	}

	[Fact]
	public void ABrushOffTheCanvasPaintsNothing()
	{
		Run("load Paint");
		// A stroke far to the right logs no exception and leaves every texel's alpha at 0.
		Stroke(2000, 240);
		Assert.DoesNotContain(Engine.log.TakeLast(3), l => l.Contains("Exception"));
		Assert.All(((Texture2D)Paint().m_canvasMaterial.mainTexture).GetPixels(), p => Assert.Equal(0, p.a));
	}

	[Fact]
	public void SamplesMoveAndTurnAndBackAndTheInfoOpensTheAddress()
	{
		// At 1.1 seconds the move sample is at x 2; at 1.4 the rotate sample faces down; at 2.1
		// the move sample is back at 0; and at 2.4 the rotate sample faces forward again.
		Run("load Samples", "wait 1.1");
		Assert.Equal(2, GameObject.Find("MoveSample").transform.localPosition.x, 2);
		Run("wait 0.3");
		Vector3 forward = GameObject.Find("RotateSample").transform.rotation * Vector3.forward;
		Assert.Equal(-1, forward.y, 2);
		Run("wait 0.7");
		Assert.Equal(0, GameObject.Find("MoveSample").transform.localPosition.x, 2);
		Run("wait 0.3");
		Assert.Equal(1, (GameObject.Find("RotateSample").transform.rotation * Vector3.forward).z, 2);
		Assert.Contains("label: iTween works with C#, JavaScript and Boo. For full documentation and examples visit:", GUILayout.drawn);
		// Clicking the address in the GUI prints an open call for it.
		Assert.Equal(new[] { "open: http://itween.pixelplacement.com" }, Run("gui http://itween.pixelplacement.com"));
	}
}
