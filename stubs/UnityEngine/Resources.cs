// Stand-in for the Unity engine: Resources (prefabs from Host.Prefab, ScriptableObjects from Resources/<path>.json beside the program, blank images and sounds).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		// The prefab registered under path, else a blank Texture2D (what an image asset loads as without a type).
		public static Object Load(string path)
		{
			if (Host.s_Prefabs.TryGetValue(path, out GameObject prefab)) return prefab;
			return new Texture2D(2, 2, TextureFormat.RGB24, false);
		}

		// Data read with LitJson's JsonMapper; a Sprite or AudioClip is a blank placeholder; else the registered prefab or its component.
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
				return (T)LitJson.JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json")), typeof(T));
			if (typeof(T) == typeof(Sprite) || typeof(T) == typeof(AudioClip)) return (T)Activator.CreateInstance(typeof(T));
			GameObject prefab = Host.s_Prefabs[path];
			return prefab as T ?? prefab.GetComponent<T>();
		}

		public static void UnloadUnusedAssets() { }
	}
}
