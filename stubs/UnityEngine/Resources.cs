// Stand-in for UnityEngine (engine): Resources.Load (data files, registered prefabs, blank art placeholders) and the asset types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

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
		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }
		public byte[] bytes { get { return m_Bytes; } }
		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
	}

	public class Sprite : Object { }
	public class Font : Object { }
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	// Blank image: nothing is rendered here.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		internal Texture2D() { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		// A valid PNG of the texture's size, all black.
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			using (var z = new System.IO.Compression.ZLibStream(raw, System.IO.Compression.CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			Be(ihdr, 0, (uint)width); Be(ihdr, 4, (uint)height);
			ihdr[8] = 8; ihdr[9] = 2;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Be(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			Be(head, 0, (uint)data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			byte[] tail = new byte[4];
			Be(tail, 0, ~crc);
			s.Write(tail, 0, 4);
		}
	}
}
