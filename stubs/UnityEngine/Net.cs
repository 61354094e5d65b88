// Stand-in of the Unity engine's WWW (file:// addresses and servers on this machine), asset bundles
// and cache, and of the Android bridge: the phone's activity, with its ad service, is not here, so
// each call to it is printed as "android: METHOD(args)"; its answers come back as messages that the
// host sends, as on a phone.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		readonly string url;
		readonly byte[] bytes;
		Texture2D image;
		AssetBundle bundle;
		public readonly string error;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				bytes = Read(url);
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		static byte[] Read(string url)
		{
			if (url.StartsWith("file://"))
				return File.ReadAllBytes(url.Substring(7));
			Uri address = new Uri(url);
			if (!address.IsLoopback)
				throw new IOException("Cannot resolve destination host: " + address.Host);
			using (HttpClient client = new HttpClient())
				return client.GetByteArrayAsync(address).Result;
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}

		// What was read, as an image; data that is no PNG gives a blank 8 by 8 texture.
		public Texture2D texture
		{
			get
			{
				if (image == null && bytes != null)
				{
					image = Png.Decode(bytes) ?? new Texture2D(8, 8);
					image.name = url;
				}
				return image;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && bytes != null)
					bundle = new AssetBundle { mainAsset = Engine.Placeholder(Path.GetFileNameWithoutExtension(url)) };
				return bundle;
			}
		}

		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		public Object mainAsset;

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				Destroy(mainAsset);
		}
	}

	public static class Caching
	{
		public static bool ready = true;
	}

	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
			Engine.Print("android: " + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
		{
			return new T();
		}
	}
}
