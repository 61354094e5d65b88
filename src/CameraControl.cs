/*
 * Orbits the camera around target by touch. A one-finger drag turns it and a two-finger pinch
 * moves it nearer or farther. Each frame the angles and distance are clamped and the camera is
 * placed on that orbit facing the target. RotateCake and PopUp set flags that can block one-finger
 * turning, but they do not affect pinch zoom.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	
	//Camera Target
	public Transform target;
	
	public float distance = 7f;
	
	private float xSpeed = 45f;
	private float ySpeed = 25f;
	
	private Vector3 mousePos;
	private float mousePos_dis;
	
	private int yMaxLimit = 70; //y축 회전 70도
	private int yMinLimit = 0;
	
	public int xMinLimit = -360; //회전하는 한계치
	public int xMaxLimit = 360;
	
	public float minDistance = 5f;
	public float maxDistance = 10f;
	
	public float x;
	public float y;
	
	private bool m_RotatePossible;
	private bool m_PopUp;
	
	void Start()
	{
		var angles = transform.eulerAngles;
		
		x = angles.y;
		y = angles.x;
		
		// Pitch always starts at 30 degrees whatever the camera's own tilt was; yaw keeps the
		// scene's value.
		y = 30f;
		
		m_RotatePossible = true;
		m_PopUp = false;
		
	}
	
	void Update()
	{
		//터치한 포인트의 마지막 마우스 포인트
		foreach (Touch touch in Input.touches) 
		{
        	Ray touchRay= Camera.main.ScreenPointToRay(touch.position);
			
			if (touch.phase == TouchPhase.Began)
			{
				mousePos = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
			}
			
			if( Input.touchCount == 1 )
			{
				mousePos_dis = Vector3.Distance( mousePos, camera.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f)) );
				
			 	if( mousePos_dis < 5.0f)
			 	{

				}
			}
		}
		
		// The limits are reset every frame, so values set on these public fields do not last.
		xMaxLimit = 360;
		xMinLimit = -360;
		
		//줌인 줌아웃 하는 곳
		if( Input.touchCount == 2 )
		{
			Touch touchZero = Input.touches[0];
			Touch touchOne = Input.touches[1];
			
			// prevMagnitude holds the current finger gap and currentMagnitude last frame's.
			// Spreading fingers from 180 to 200 px gives difference 20, which brings the camera 2
			// units closer, clamped to 5..10.
			float prevMagnitude = (touchOne.position - touchZero.position).magnitude;
			
			float currentMagnitude = ( (touchOne.position - touchOne.deltaPosition) - (touchZero.position - touchZero.deltaPosition) ).magnitude;
			
			float difference = prevMagnitude - currentMagnitude;
			
			distance -= difference * 0.1f;
		
			distance = Mathf.Clamp(distance, minDistance, maxDistance);
		}
		
		if( Input.touchCount == 1 && m_RotatePossible && m_PopUp == false)
		{
			if( Input.GetTouch(0).phase == TouchPhase.Moved )
			{
				// A 10 px drag to the right adds 4.5 degrees of yaw; dragging up lowers pitch by
				// 0.25 degrees per px.
				x += Input.GetTouch(0).deltaPosition.x * xSpeed * 0.01f;
	            y -= Input.GetTouch(0).deltaPosition.y * ySpeed * 0.01f;
			}
		}
		
		y = ClampAngle(y, yMinLimit, yMaxLimit);
		x = ClampAngleX(x, xMinLimit, xMaxLimit);
		
		Quaternion rotation = Quaternion.Euler(y, x, 0);
        // With pitch 30, yaw 0 and distance 7, the camera sits at target plus (0, 3.5, -6.06).
        Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
		
		transform.position = position;
		transform.rotation = rotation;
	}
	
	
	//-360 ~ 360까지 각도 만들기
	static float ClampAngle (float angle, float min, float max) 
	{
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }
	
	static float ClampAngleX (float angle, float min, float max) 
	{
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }
	
	void RotateCake(bool value)
	{
		if( value )
			m_RotatePossible = true;
		else
			m_RotatePossible = false;
	}
	
	void PopUp(bool value)
	{
		if( value )
			m_PopUp = true;
		else
			m_PopUp = false;
	}

}
