/*
 * Paints into the canvas material's main texture with a brush texture that follows the mouse. Each
 * Update moves an overlay to the pointer. While the left button is held, it stamps the brush alpha
 * over a screen rectangle mapped to texture pixels, moving each channel from its stroke-start
 * value toward the brush color, or toward zero when erasing. The first frame of a press copies the
 * canvas into m_lastPixels, and holding the right button writes that copy back. Pixel writes are
 * uploaded with Apply on a later frame. Other scripts set color, size, opacity, brush and mode
 * through public fields and SendMessage.
 */
using UnityEngine;
using System.Collections.Generic;
using Vectrosity;
using System;

public class MyPaintScript : MonoBehaviour
{
	private UIWidget mWidget;
	public UIPopupList pPenType;
	public GameObject pCanvas;
	public float m_brushSize = 100.0f;
	public float m_brushOpacity = 100.0f;
	public Color m_brushColor = Color.black;
	public Camera uICamera;

	public Texture2D[] m_brush;
	
	public Material m_brushMateial;
	
	public Material m_canvasMaterial;
	
	public GameObject m_brushOverlay;

	/// <summary>
	/// When true, painting and undo stop in Update, but the overlay still moves. Nothing shown here
	/// sets it back to false except a mouse-up in OnGUI, so a widget's press paints nothing while
	/// it is held.
	/// </summary>
	public bool m_guiIntercepted = false;

	private Vector3[] pathPoints;
	private int pathIndex = 0;

	private KeyValuePair<string, Color>[] m_commonColors = {
		new KeyValuePair<string, Color>("White", Color.white),
		new KeyValuePair<string, Color>("gray", new Color(0.5f, 0.5f, 0.5f, 1.0f)),
		new KeyValuePair<string, Color>("black", Color.black),
		new KeyValuePair<string, Color>("blue", Color.blue),
		new KeyValuePair<string, Color>("Red", Color.red),
		new KeyValuePair<string, Color>("Yello", Color.yellow),
		new KeyValuePair<string, Color>("Green", Color.green)
	};

	private enum PaintModes
	{
		DRAW,
		ERASE,
		MAX
	}

	/// <summary>
	/// Set by ChangePenMode; DRAW blends toward m_brushColor, and any other value lowers channels
	/// toward zero.
	/// </summary>
	private PaintModes m_paintMode = PaintModes.DRAW;

	/// <summary>
	/// Left-button state from the previous Update, used to find the first frame of a press.
	/// </summary>
	private bool m_lastButtonDown = false;

	/// <summary>
	/// Canvas pixels copied on the first frame of a stroke; the blend limits are measured from
	/// these, and the right button writes them back. Null until a stroke first reaches that copy.
	/// </summary>
	private Color[] m_lastPixels = null;

	private bool m_detectedChange = false;
	private DateTime m_applyTimer = DateTime.MinValue;

	/// <summary>
	/// Receives true for eraser and false for pen, as UIManager sends through SendMessage.
	/// </summary>
	void ChangePenMode(bool value)
	{
		if(value) //true : eraser
		{
			m_paintMode = PaintModes.ERASE;
		}
		else //false : pen
			m_paintMode = PaintModes.DRAW;

	}
	/// <summary>
	/// Fills the canvas with transparent black and uploads it at once. m_lastPixels is left
	/// unchanged, so a later right-button press restores the canvas as it was when the last stroke
	/// began.
	/// </summary>
	void ClearCanvas()
	{
		Texture2D canvasTex = (Texture2D)(m_canvasMaterial.GetTexture("_MainTex"));
		if(null != canvasTex) //Initialize Canvas
		{

			Color[] pixels = canvasTex.GetPixels();
			Color blank = new Color(0, 0, 0, 0);

			for(int i = 0; i < pixels.Length; i++)
			{
				pixels[i] = blank;
			}

			canvasTex.SetPixels( pixels );
			canvasTex.Apply();
		}
	}
	void OnGUI()
	{
		EventType currentEventType = Event.current.type;

		if(null == m_brush || null == m_brushMateial || null == m_brushOverlay)
		{
			return;
		}	 

		// Runs on every GUI event. The overlay's X and Z scale follow m_brushSize, which Update
		// also uses as the brush width in screen pixels; Y scale is kept.
		Vector3 brushOverlayScale = m_brushOverlay.transform.localScale;
		brushOverlayScale.x = m_brushSize;
		brushOverlayScale.z = m_brushSize;
		m_brushOverlay.transform.localScale = brushOverlayScale;

		if(EventType.MouseUp == currentEventType)
		{
			// The type was just read as MouseUp, so this branch never runs and the flag is reset
			// to false when the press ends.
			if(Event.current.type == EventType.Used)
			{
				m_guiIntercepted = true;
			}
			else
			{
				m_guiIntercepted = false;
			}
		}

		 	 		
	}

	void Start()
	{
		// Room for 5000 pointer positions; once the array is full, no more are recorded.
		pathPoints = new Vector3[5000];

		// Each pass sets m_brush[0], so the material ends with the first brush; an empty m_brush
		// leaves its texture unchanged.
		foreach(Texture2D tex in m_brush)
		{
			m_brushMateial.SetTexture("_MainTex", m_brush[0]);
		}
	}
	/// <summary>
	/// Marks the GUI as intercepting, then maps Pen1 to Pen5 onto m_brush[0] to m_brush[4]; any
	/// other value keeps the current brush.
	/// </summary>
	void OnSelectionChange(string val) {
		m_guiIntercepted = true;
		mWidget = null;
		if (mWidget) mWidget = GetComponent<UIWidget>();
		switch(val)
		{
		case "Pen1" :
			m_brushMateial.SetTexture("_MainTex", m_brush[0]);
					break;
		case "Pen2" :
			m_brushMateial.SetTexture("_MainTex", m_brush[1]);
			break;
		case "Pen3" :
			m_brushMateial.SetTexture("_MainTex", m_brush[2]);
			break;
		case "Pen4" :
			m_brushMateial.SetTexture("_MainTex", m_brush[3]);
			break;
		case "Pen5" :
			m_brushMateial.SetTexture("_MainTex", m_brush[4]);
			break;

		}
	}
	void UpdateBrushOverlay()
	{
		if(null == m_brushOverlay)
		{
			return;
		}
		// Only X and Z follow the main camera's ray origin, so the overlay tracks the pointer on
		// that plane and keeps its height.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Vector3 brushOverlayPosition = m_brushOverlay.transform.localPosition;
		brushOverlayPosition.x = ray.origin.x;
		brushOverlayPosition.z = ray.origin.z;
		m_brushOverlay.transform.localPosition = brushOverlayPosition;

	}
	 
	/// <summary>
	/// Raises a channel by intensity times opacity from its current value, capped at 1 and at the
	/// stroke-start value plus opacity. Example: start 0.2, current 0.5, intensity 1, opacity 0.5
	/// gives min(0.7, 1.0) = 0.7, and later frames of the same stroke stay at 0.7.
	/// </summary>
	float PaintBrush(float startLimit, float targetValue, float sourceIntensity, float opacityRatio)
	{
		return Mathf.Min(startLimit + opacityRatio , Mathf.Min(1.0f, targetValue + sourceIntensity * opacityRatio));

	}
	/// <summary>
	/// Mirror of PaintBrush: lowers the channel, with a floor at 0 and at the stroke-start value
	/// minus opacity.
	/// </summary>
	float EraseBrush(float startLimit, float targetValue, float sourceIntensity, float opacityRatio)
	{
		return Mathf.Max(startLimit - opacityRatio, Mathf.Max(0.0f, targetValue - sourceIntensity * opacityRatio));
	}

	/// <summary>
	/// Moves a channel from its stroke-start value toward destinationValue and stops there.
	/// Example: start 0, destination 1, current 0, intensity 0.5, opacity 1 gives 0.5 from
	/// PaintBrush, which is under 1. With start 0.8 and destination 0.3 it lowers the channel
	/// instead and never goes below 0.3.
	/// </summary>
	float PickBrush(float startLimit, float targetValue, float sourceIntensity, float opacityRatio, float destinationValue)
	{
		if(startLimit == destinationValue)
		{
			return destinationValue;
		}

		if(startLimit < destinationValue)
		{
			return Mathf.Min(destinationValue, PaintBrush(startLimit, targetValue, sourceIntensity, opacityRatio));
		}
		else
		{
			return Mathf.Max(destinationValue, EraseBrush(startLimit, targetValue, sourceIntensity, opacityRatio));
		}
	}

	void Update()
	{
		UpdateBrushOverlay();

		// Returning here skips painting and undo, but the overlay has already moved.
		if(m_guiIntercepted)
		{
			return;
		}
		Texture2D canvasTex;
		// Pixel writes appear only after Apply, so edits from earlier frames are uploaded here.
		// m_applyTimer is not assigned after its initializer, so the time test passes.
		if(m_detectedChange && m_applyTimer < DateTime.Now)
		{
			canvasTex = (Texture2D)(m_canvasMaterial.GetTexture("_MainTex"));
			
			if(null == canvasTex)
			{
				return;
			}
			
			canvasTex.Apply();
		}
		
		// Holding the right button writes the stroke-start copy back on each frame and skips
		// painting. Before any stroke, m_lastPixels is null and nothing happens.
		if(Input.GetMouseButton(1) || Input.GetMouseButtonDown(1))
		{
			canvasTex = (Texture2D)(m_canvasMaterial.GetTexture("_MainTex"));

			
			if(null == canvasTex || null == m_lastPixels)
			{
				return;
			}

			canvasTex.SetPixels( m_lastPixels );

			m_detectedChange = true;
			return;
		}
		
		bool buttonDown = Input.GetMouseButton(0) || Input.GetMouseButtonDown(0);
		if( false == buttonDown ) //if user don't press
		{
			// Storing the release makes the next press count as a first press.
			m_lastButtonDown = buttonDown;
			return;
		}
		
		bool firstPress = false;
		if( false == m_lastButtonDown && true == buttonDown)
		{
			firstPress = true;
		}
		m_lastButtonDown = buttonDown;

		Texture2D brushTex;
		//Draw Path

		if(pathIndex < pathPoints.Length)
			pathPoints[pathIndex++] = m_brushOverlay.transform.localPosition;

		// update brush
		brushTex = (Texture2D)(m_brushMateial.GetTexture("_MainTex"));
		if(null == brushTex)
		{
			return;
		}

		//update Canvas
		canvasTex = (Texture2D)(m_canvasMaterial.GetTexture("_MainTex"));
		if(null == canvasTex)
		{
			return;
		}
		
		//initialize last pix
		if(firstPress)
		{
			// Copied before any pixel of the stroke changes, so the blend limits and the undo both
			// refer to the canvas before this stroke.
			m_lastPixels = canvasTex.GetPixels();
		}
		
		if(null == m_brushOverlay)
		{
			return;
		}
		
		{
			Vector3 brushOverlayPosition = Input.mousePosition;
			//translate to live canvas space
			float brushLiveOpacity = m_brushOpacity * 0.01f;
			// X and Y are scaled by the canvas size over the screen size. Example: screen height
			// 1000, canvas height 512, mouse y 500, size 100: Y runs from about 230 to 281.
			float halfBrushSize = m_brushSize * 0.5f;
			float startX = ( brushOverlayPosition.x - halfBrushSize ) / Screen.width * canvasTex.width ;
			float startY = ( brushOverlayPosition.y - halfBrushSize ) / Screen.height * canvasTex.height ;
			float endX = ( brushOverlayPosition.x + halfBrushSize ) / Screen.width * canvasTex.width ;
			float endY = ( brushOverlayPosition.y + halfBrushSize ) / Screen.height * canvasTex.height ;
			
			// Clamping both corners into the texture means a brush partly off the canvas paints
			// only the part inside it.
			startX = Mathf.Min(canvasTex.width - 1, Mathf.Max(0, startX ));
			startY = Mathf.Min(canvasTex.height - 1, Mathf.Max(0 , startY));
			endX = Mathf.Min(canvasTex.width -1, Mathf.Max(0, endX ));
			endY = Mathf.Min(canvasTex.height - 1 , Mathf.Max(0, endY ));
			
			float targetWidthSize = endX - startX;
			float targetHeightSize = endY - startY;
			
			// When the rectangle lies wholly past one edge, both ends clamp to the same value and
			// there is nothing to paint.
			if(0 == targetWidthSize || 0 == targetHeightSize)
			{
				return;
			}
			
			// Steps one texel at a time from a fractional start; the casts below truncate to whole
			// pixel indices.
			for(float targetY = startY; targetY < canvasTex.height && targetY < endY ; targetY++)
			{
				for(float targetX = startX ; targetX < canvasTex.width && targetX < endX ; targetX++)
				{
					//translate brush space
					float bSX = (targetX -startX) / targetWidthSize * brushTex.width;
					// The brush image is stretched across the rectangle whatever its size.
					// Example: with a rectangle width of 50 and a brush 128 wide, offset 25 maps
					// to brush X 64.
					float bSY = (targetY -startY) / targetHeightSize * brushTex.height;
					// Row-major index in the order GetPixels returns, bottom row first.
					int pixelIndex = (int)targetX + (int)targetY * canvasTex.width;
					
					//loading
					Color srcPixel = m_lastPixels[pixelIndex];
					
					// Only the brush alpha is used, as this pixel's strength; the brush's colors
					// are ignored.
					Color brush = brushTex.GetPixel((int)bSX, (int)bSY);
					float brushIntensity = brush.a;
					
					// Reading the live pixel lets frames of one stroke build up, bounded by the
					// stroke-start limits.
					Color target = canvasTex.GetPixel((int)targetX, (int)targetY);
					
					if(PaintModes.DRAW == m_paintMode)
					{
						target.r = PickBrush ( srcPixel.r, target.r, brushIntensity, brushLiveOpacity, m_brushColor.r);
						target.g = PickBrush ( srcPixel.g, target.g, brushIntensity, brushLiveOpacity, m_brushColor.g);
						target.b = PickBrush ( srcPixel.b, target.b, brushIntensity, brushLiveOpacity, m_brushColor.b);
						
						// Alpha always rises when drawing, whatever the alpha of m_brushColor.
						target.a = PaintBrush(srcPixel.a, target.a, brushIntensity, brushLiveOpacity);
					}
					else
					{
						
						// Erasing lowers all four channels toward zero, so the canvas turns
						// transparent.
						target.r = EraseBrush( srcPixel.r, target.r, brushIntensity, brushLiveOpacity);
						target.g = EraseBrush( srcPixel.g, target.g, brushIntensity, brushLiveOpacity);
						target.b = EraseBrush( srcPixel.b, target.b, brushIntensity, brushLiveOpacity);
						
						target.a = EraseBrush( srcPixel.a, target.a, brushIntensity, brushLiveOpacity);
					}
					
					
					canvasTex.SetPixel( (int)targetX, (int)targetY, target);
					
				}	
			}
			
			// The Apply for these writes runs near the start of the next Update.
			m_detectedChange = true;
			
		}

	}

}
