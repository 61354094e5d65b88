/*
 * Lets the user draw freehand strokes as Vectrosity lines that follow the mouse on the z = 0 plane
 * while painting is enabled. Each frame Update moves the pen to the mouse. It starts a new line on
 * press unless the press ray hits a collider tagged "UI", appends pen positions while the button
 * is held, and resets on release. lineWidthIndex is shared state: it is both the current line's
 * slot in pathLine and its width's slot in lineWidthArray, which Undo and ClearPen walk back.
 */
using UnityEngine;
using Vectrosity;

public class Drawing3D : MonoBehaviour
{		
	public Material lineMaterial;
	public Camera ui_Cam;//UI camera
	public GameObject pen;
	public int maxPoints = 5000;//max line vertices
	public bool continousUpdate = true;
	public float lineWidth = 5.0f;
	public float[] lineWidthArray;
	public Shader shader;
	public Color penColor;
	public Texture mainTexture;
	/// <summary>
	/// Slot 0 is never filled by a stroke because the index is advanced before each new line, so at
	/// most 99 strokes exist.
	/// </summary>
	public VectorLine[] pathLine = new VectorLine[100];//save lines
	public Transform parentDummy;
	
	public Material lineEndMaterial;
	public Texture2D lineEndTexture;
	//pen
	Vector3 mousePos;	
	int lineWidthIndex;//array index
	/// <summary>
	/// Grows by one per stroke and is written to each line's depth, so later strokes get a higher
	/// depth.
	/// </summary>
	int penZOrder;		
	//Touch	
	int pathIndex;
	Vector3 [] pathPoints;
	bool running = false;
	
	//util
	public bool m_paintPossible;
	public Camera line_Cam;

	void Start ()
	{
		penZOrder = 0;
		pathPoints = new Vector3[maxPoints];
		lineWidthArray = new float[500];
		lineWidthArray[lineWidthIndex] = lineWidth;
		m_paintPossible = false;
	}

	void Update()
	{
		if (m_paintPossible)
		{
			// The z argument is the camera's distance to the z = 0 plane, so a camera at z = -10
			// maps the mouse onto z = 0.
			mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.position.z));
			pen.transform.position = new Vector3(mousePos.x,mousePos.y,0);	
		}
			
		// left mouse click begin
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = ui_Cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider != null && hit.collider.gameObject.tag == "UI")
				{
					running = false;
				}
				else
				{
					// This bound keeps lineWidthIndex at most pathLine.Length - 1 = 99 after the
					// increment below.
					if(m_paintPossible && lineWidthIndex < pathLine.Length - 1)
					{
						penZOrder++;
						running = true;
						lineWidthIndex++;
						lineWidthArray[lineWidthIndex] = lineWidth;
						// A new material per stroke lets each line keep the pen color and texture
						// set when it began.
						Material pathLineMaterial = new Material(shader);
						pathLineMaterial.color = penColor;
						pathLineMaterial.SetTexture ("_MainTex", mainTexture);
						//create new line
						pathLine[lineWidthIndex] = new VectorLine("Drawing", pathPoints, penColor, pathLineMaterial, lineWidthArray[lineWidthIndex]);					
						pathLine[lineWidthIndex].ZeroPoints();
						pathLine[lineWidthIndex].vectorObject.transform.parent = parentDummy;
					}
				}
			}	
			else
			{
				if(m_paintPossible && lineWidthIndex < pathLine.Length - 1)
				{
					penZOrder++;
					running = true;
					lineWidthIndex++;
					lineWidthArray[lineWidthIndex] = lineWidth;
					Material pathLineMaterial = new Material(shader);
					pathLineMaterial.color = penColor;
					pathLineMaterial.SetTexture ("_MainTex", mainTexture);
					//create new line
					pathLine[lineWidthIndex] = new VectorLine("Drawing", pathPoints, penColor, pathLineMaterial, lineWidthArray[lineWidthIndex]);					
					pathLine[lineWidthIndex].ZeroPoints();
					pathLine[lineWidthIndex].vectorObject.transform.parent = parentDummy;
				}
			}
		}
			
		// left mouse click down
		if(Input.GetMouseButton(0))
		{
			Ray ray = ui_Cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider != null && hit.collider.gameObject.tag == "UI")
				{
					running = false;
				}
				else
				{
					// The press frame also reports the button as held, so the first point is
					// stored in the same frame the line is created. Sampling stops once maxPoints
					// points are taken.
					if(running && m_paintPossible && pathIndex < pathPoints.Length)
					{
						pathPoints[pathIndex] = pen.transform.position;
						DrawLine();
						pathIndex++;
					}
				}
			}	
			else
			{
				if(running && m_paintPossible && pathIndex < pathPoints.Length)
				{
					pathPoints[pathIndex] = pen.transform.position;
					DrawLine();
					pathIndex++;
				}
			}
		}
		
		
		//left mouse click end
		if(Input.GetMouseButtonUp(0))
		{
			if(m_paintPossible)
			{
				// The next stroke writes its points from the start of pathPoints again.
				pathIndex = 0;	
				running = false;
			}
		}
		
		//line Zorder
		if(Input.GetKey(KeyCode.PageUp) && pathLine[lineWidthIndex] != null)	{
			// Only the newest line moves, 100 units per second along z while the key is held;
			// PageUp moves it toward negative z.
			pathLine[lineWidthIndex].vectorObject.transform.position += new Vector3(0, 0, -100 * Time.deltaTime);
		}
		if(Input.GetKey(KeyCode.PageDown) && pathLine[lineWidthIndex] != null) {
			pathLine[lineWidthIndex].vectorObject.transform.position += new Vector3(0, 0, 100 * Time.deltaTime);
		}
		if(Input.GetKey(KeyCode.Backspace))	{			Application.Quit();		}
	}	

	void DrawLine()
	{
		// pathIndex is the slot just written, so nothing is drawn until three samples exist; at
		// pathIndex 2 the line draws points 0 to 1.
		if (pathIndex < 2)
			return;
		pathLine[lineWidthIndex].maxDrawIndex = pathIndex - 1;
		pathLine[lineWidthIndex].depth = penZOrder;
		// Continuous texture is on only when a main texture is assigned.
		pathLine[lineWidthIndex].continuousTexture = mainTexture ? true : false;
		VectorLine.SetCamera3D();
		pathLine[lineWidthIndex].Draw();
	}

	void ChangePenMode(bool value)
	{
		if(value) m_paintPossible = true;
		else m_paintPossible = false;
	}
	
	void ClearPen()
	{
		//All garbage clear
		for(int i = 0; i <= lineWidthIndex; i++)
		{
			VectorLine.Destroy(ref pathLine[i]);
		}
		lineWidthIndex = 0;
	}
	
	void Undo()
	{
		// Slot 0 holds no stroke, so undo stops there.
		if(lineWidthIndex > 0)
		{
			VectorLine.Destroy(ref pathLine[lineWidthIndex]);	
			lineWidthIndex -= 1;
		}
	}
}
