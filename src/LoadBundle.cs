/*
 * Downloads a plant asset bundle by name, or loads it from the cache when the same version is
 * stored, then spawns its main asset at curObjectPosition. LoadPlants builds the URL and starts
 * the LoadAssets coroutine, which waits for the cache to be ready first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadBundle : MonoBehaviour
{
	public GameObject curObject;
	public Vector3 curObjectPosition;
	public string path = "http://www.bundlehost.example/Plants/";
	public int version = 1;
	// 웹에서 에셋번들 불러오기
	void Start ()
	{		
	}

	void LoadPlants (string objName)
	{
		string bundlePath = path + objName + "_android.unity3d";
		Debug.Log(bundlePath);
		StartCoroutine(LoadAssets(bundlePath, version));
	}	
	
	IEnumerator LoadAssets (string path, int version)
	{		
        while (!Caching.ready)
            yield return null;
        using (WWW asset = WWW.LoadFromCacheOrDownload(path, version))
        {			
            yield return asset;// wait for downloading
            if (asset.error != null)
                Debug.Log("error: " + asset.error.ToString());
            else
			{
                curObject = (GameObject)Instantiate(asset.assetBundle.mainAsset);
				curObject.transform.position = curObjectPosition;
			}
            // Unload(false) frees the bundle but keeps the instantiated object.
            if (asset.assetBundle != null)
                asset.assetBundle.Unload(false);		
		}
	}
}
