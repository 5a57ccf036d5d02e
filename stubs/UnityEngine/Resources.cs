// Stand-in for UnityEngine (engine): Resources.Load (data files, registered prefabs, blank art placeholders) and the asset types.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		internal static Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, null); }

		// Registered prefab; else TextAsset from ResourcesPath/path(.bytes|.txt); else, for art types, a blank
		// placeholder named after the last part of the path; else null (missing).
		public static Object Load(string path, Type type)
		{
			GameObject prefab;
			if (Engine.s_Prefabs.TryGetValue(path, out prefab) && (type == null || type.IsInstanceOfType(prefab))) return prefab;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == null || type == typeof(TextAsset) || type == typeof(Object))
				foreach (string ext in new[] { ".bytes", ".txt" })
				{
					string file = Path.Combine(Engine.ResourcesPath, path + ext);
					if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = name };
				}
			if (type == null || !(typeof(Sprite).IsAssignableFrom(type) || typeof(Texture).IsAssignableFrom(type) || type == typeof(Font))) return null;
			Object o;
			string key = type.Name + ":" + path;
			if (!s_Cache.TryGetValue(key, out o) || o == null)
			{
				o = (Object)Activator.CreateInstance(type, true);
				o.name = name;
				s_Cache[key] = o;
			}
			return o;
		}
	}

	public class TextAsset : Object
	{
		byte[] m_Bytes;
		public TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public byte[] bytes { get { return m_Bytes; } }
	}

	public class Sprite : Object { }
	public class Font : Object { }
	public class Texture : Object { }

	public enum TextureFormat { RGB24 = 3 }

	// Blank image: nothing is rendered here.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}
}
