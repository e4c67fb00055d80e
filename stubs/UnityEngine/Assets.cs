// Stands in for Unity's assets: Resources (host table), WWW and AssetBundle (host-served), Caching, Texture2D, Material, AudioClip.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// Host: puts an asset at a path; a GameObject becomes a prefab (out of the scene).
		public static void Add(string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null)
			{
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
				{
					Engine.objects.Remove(t.gameObject);
				}
			}
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type type)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) && type.IsInstanceOfType(asset) ? asset : null;
		}

		/// <summary>
		/// Frees nothing, while Unity unloads assets no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	public class AssetBundle : Object
	{
		Dictionary<string, Object> contents = new Dictionary<string, Object>();

		// Host: puts an asset into the bundle.
		public void Add(string name, Object asset)
		{
			contents[name] = asset;
		}

		public Object Load(string name)
		{
			Object asset;
			return contents.TryGetValue(name, out asset) ? asset : null;
		}
	}

	public class WWW
	{
		internal static Dictionary<string, AssetBundle> served = new Dictionary<string, AssetBundle>();
		public string error;
		public AssetBundle assetBundle;
		/// <summary>
		/// Done at once here; Unity's WWW finishes over later frames.
		/// </summary>
		public bool isDone = true;
		// Host: serves a bundle at an address.
		public static void Serve(string url, AssetBundle bundle)
		{
			served[url] = bundle;
		}

		/// <summary>
		/// The version is ignored; Unity uses it to decide whether a cached copy may be reused.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			WWW www = new WWW();
			if (!served.TryGetValue(url, out www.assetBundle))
			{
				www.error = "404 Not Found: " + url;
			}
			return www;
		}

		// Nothing native is held here, so there is nothing to free.
		public void Dispose()
		{
		}
	}

	public static class Caching
	{
		public static bool ready
		{
			get { return true; }
		}

		// The stand-in keeps no local copies: each load downloads what is served again.
		public static bool CleanCache()
		{
			return true;
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// Reads the size of a PNG.
		public bool LoadImage(byte[] data)
		{
			// Only the letters of the PNG signature are checked and only the size in the header is
			// read; Unity also decodes the pixels and accepts JPG data.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
			{
				return false;
			}
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}

		internal static byte[] BlankPNG(int width, int height)
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++)
				{
					z.Write(row, 0, row.Length);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			Int(header, 0, width);
			Int(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Int(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[data.Length + 12];
			Int(b, 0, data.Length);
			for (int i = 0; i < 4; i++)
			{
				b[4 + i] = (byte)type[i];
			}
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < b.Length - 4; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			Int(b, b.Length - 4, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		/// <summary>
		/// The shader source is ignored, while Unity builds a shader from it.
		/// </summary>
		public Material(string contents)
		{
		}

		public Material(Material source)
		{
			name = source.name;
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset
		{
			get { return GetTextureOffset("_MainTex"); }
			set { SetTextureOffset("_MainTex", value); }
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 v;
			return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero;
		}
	}

	public class AudioClip : Object
	{
	}
}
