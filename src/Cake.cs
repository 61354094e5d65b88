/*
 * Holds the choices for one cake design: shape, cream, top and bottom decoration, ribbon, photo
 * path and caption, big and little candle counts and positions, and an end flag. Every field
 * except _currentStep is static, so all Cake instances read and write one shared set of values,
 * and each property just passes through to its field. The constructor also writes the shared
 * values, so creating a Cake replaces what every other instance sees.
 */
using UnityEngine;

public class Cake : MonoBehaviour
{
	/// <summary>
	/// Sets the step on this instance and writes shape, cream, decorations, ribbon, photo path and
	/// candle counts to the shared statics; the photo flag, caption, candle positions and end flag
	/// keep their current values.
	/// </summary>
	public Cake(int currentStep, int currentShape, int currentCream, int currentBottomDeco, int currentTopDeco, int currentRibonType, string currentPhotoPath, int currentCandleBig, int currentCandleLittle)
	{
		_currentStep = currentStep;
		_currentShape = currentShape;
		_currentCream = currentCream;
		_currentBottomDeco = currentBottomDeco;
		_currentTopDeco = currentTopDeco;
		_currentRibonType = currentRibonType;
		_currentPhotoPath = currentPhotoPath;
		_currentCandleBig = currentCandleBig;
		_currentCandleLittle = currentCandleLittle;

	}

	/// <summary>
	/// The only per-instance value, so two Cakes can be on different steps while sharing everything
	/// else.
	/// </summary>
	private int _currentStep;
	private static int _currentShape = 0;
	private static int _currentCream;
	private static int _currentBottomDeco;
	private static int _currentTopDeco;
	private static int _currentRibonType;
	private static bool _currentPhotoExist = false;
	private static string _currentPhotoPath;
	private static string _currentPhotoMent = string.Empty;
	private static int _currentCandleBig;
	private static int _currentCandleLittle;
	/// <summary>
	/// Ten slots each, starting at the zero vector; the properties hand out this same shared array,
	/// so writing one element changes it for every instance.
	/// </summary>
	private static Vector3[] _currentBigCandlePos = new Vector3[10];
	private static Vector3[] _currentLittleCandlePos = new Vector3[10];
	private static bool _currentCakeEnd = false;

	public int CurrentStep
	{
		get { return _currentStep; }
		set { _currentStep = value; }
	}

	public int CurrentShape
	{
		get { return _currentShape; }
		set { _currentShape = value; }
	}
	
	public int CurrentCream
	{
		get { return _currentCream; }
		set { _currentCream = value; }
	}

	public int CurrentBottomDeco
	{
		get { return _currentBottomDeco; }
		set { _currentBottomDeco = value; }
	}

	public int CurrentTopDeco
	{
		get { return _currentTopDeco; }
		set { _currentTopDeco = value; }
	}

	public int CurrentRibonType
	{
		get { return _currentRibonType; }
		set { _currentRibonType = value; }
	}

	public bool CurrentPhotoExist
	{
		get { return _currentPhotoExist; }
		set { _currentPhotoExist = value; }
	}

	public string CurrentPhotoPath
	{
		get { return _currentPhotoPath; }
		set { _currentPhotoPath = value; }
	}

	public int currentCandleBig
	{
		get { return _currentCandleBig; }
		set { _currentCandleBig = value; }
	}

	public int currentCandleLittle
	{
		get { return _currentCandleLittle; }
		set { _currentCandleLittle = value; }
	}
	public Vector3[] CurrentBigCandlePos
	{
		get { return _currentBigCandlePos; }
		set { _currentBigCandlePos = value; }
	}
	public Vector3[] CurrentLittleCandlePos
	{
		get { return _currentLittleCandlePos; }
		set { _currentLittleCandlePos = value; }
	}
	public bool CurrentCakeEnd
	{
		get { return _currentCakeEnd; }
		set { _currentCakeEnd = value; }
	}
	public string CurrentPhotoMent
	{
		get { return _currentPhotoMent; }
		set { _currentPhotoMent = value; }
	}
}
