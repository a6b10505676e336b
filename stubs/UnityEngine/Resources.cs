// Stand-in for the Unity engine: Resources (prefabs from Host.Prefab, ScriptableObjects from Resources/<path>.json beside the program, blank images and sounds).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, ScriptableObject> s_Data = new Dictionary<string, ScriptableObject>();

		// The prefab registered under path, else a blank Texture2D (what an image asset loads as without a type).
		public static Object Load(string path)
		{
			if (Host.s_Prefabs.TryGetValue(path, out GameObject prefab)) return prefab;
			if (path.StartsWith("Prefabs/")) Debug.LogWarning("Resources.Load: no prefab registered at " + path);
			return Blank(typeof(Texture2D), path);
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type type)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				if (Host.s_Prefabs.TryGetValue(path, out GameObject prefab))
					return type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
				Debug.LogWarning("Resources.Load: no prefab registered at " + path);
				return null;
			}
			if (typeof(ScriptableObject).IsAssignableFrom(type)) return LoadData(path, type);
			return Blank(type, path);
		}

		// Read once with LitJson's JsonMapper, like an asset loaded once; Host.Reset forgets it.
		static ScriptableObject LoadData(string path, Type type)
		{
			if (s_Data.TryGetValue(path, out ScriptableObject data) && type.IsInstanceOfType(data)) return data;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file))
			{
				Debug.LogWarning("Resources.Load: no data at " + file);
				return null;
			}
			data = (ScriptableObject)LitJson.JsonMapper.ToObject(File.ReadAllText(file), type);
			data.SetName(Path.GetFileName(path));
			s_Data[path] = data;
			return data;
		}

		internal static void Clear() { s_Data.Clear(); }

		static Object Blank(Type type, string path)
		{
			Object blank;
			if (type == typeof(Sprite)) blank = new Sprite();
			else if (type == typeof(AudioClip)) blank = new AudioClip();
			else if (type == typeof(Texture2D) || type == typeof(Texture)) blank = new Texture2D(2, 2);
			else return null;
			blank.SetName(Path.GetFileName(path));
			return blank;
		}

		public static void UnloadUnusedAssets() { }
	}
}
