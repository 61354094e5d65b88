using UnityEngine;

public class GameSound : MonoBehaviour
{
	/// <summary>
	/// Because this is static, every instance reads and writes the same volume.
	/// </summary>
	private static float _curSoundVolume = 1.0f;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public float CurSoundVolume
	{
		get{ return _curSoundVolume;}
		set{ _curSoundVolume = value;}
	}
}
