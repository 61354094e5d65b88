/*
 * Swaps the background and letter textures. A name loads a texture from the Resources folders BG
 * or Letter, while "BG8" or the my-image button asks the Android activity for an image instead. A
 * path passed to GetMyImage is loaded through WWW as a file URL. Awake caches both UITextures, so
 * it must run before these calls.
 */
using UnityEngine;
using System.Collections;

public class UIPopUpManager : MonoBehaviour {
	public GameObject bG_txt;
	public GameObject letter_txt;
	public string[] letterName;
	public string[] bgName;

	UITexture bGTexture;
	UITexture letterTexture;
	
	void Awake()
	{
		bGTexture = bG_txt.GetComponent<UITexture>();
		letterTexture = letter_txt.GetComponent<UITexture>();
	}
	
	
	void BGMyImageClicked()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("MyImageBtnClicked", string.Empty);
	}
	
	void GetMyImage(string path)
	{
		StartCoroutine(GetMyImageFile(path));
	}
	
	IEnumerator GetMyImageFile(string path)
	{
		
		string loadPath = "file://"+path;
		WWW www = new WWW(loadPath);

		yield return www;
		// The background changes only when the load has no error; www is disposed either way.
		if(www.error == null)
			bGTexture.mainTexture = www.texture;
		www.Dispose();
	}
	
	
	
	void BGChange(string name)
	{
		if(name =="BG8")
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("MyImageBtnClicked", string.Empty);
			return;
		}
		bGTexture.mainTexture = (Texture)Resources.Load("BG/"+name, typeof(Texture));
	}
	
	void LetterChange(string name)
	{
		letterTexture.mainTexture = (Texture)Resources.Load("Letter/"+name, typeof(Texture));
	}
}
