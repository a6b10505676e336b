// Stand-in for the Unity engine: Texture, Texture2D (pixels in memory, a real PNG from EncodeToPNG), TextureFormat and Sprite.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Sprite : Object { }

	public class Texture2D : Texture
	{
		readonly Color[] m_Pixels;
		readonly TextureFormat m_Format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		// A new texture is white; rows run from the bottom (y = 0) up, as in Unity.
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			m_Format = format;
			m_Pixels = new Color[width * height];
			Array.Fill(m_Pixels, Color.white);
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height) m_Pixels[y * width + x] = color;
		}


		public void Apply() { }

		// Copies the given screen rectangle to (destX, destY); nothing is drawn headless, so the screen is black.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, Color.black);
		}

		// 8-bit RGB (RGB24) or RGBA, unfiltered rows, zlib-compressed.
		public byte[] EncodeToPNG()
		{
			bool alpha = m_Format != TextureFormat.RGB24;
			int channels = alpha ? 4 : 3;
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color c = m_Pixels[y * width + x];
					raw.WriteByte(ToByte(c.r));
					raw.WriteByte(ToByte(c.g));
					raw.WriteByte(ToByte(c.b));
					if (alpha) raw.WriteByte(ToByte(c.a));
				}
			}
			var compressed = new MemoryStream();
			using (var z = new ZLibStream(compressed, CompressionLevel.Optimal, true)) raw.WriteTo(z);

			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			WriteInt(header, 0, width);
			WriteInt(header, 4, height);
			header[8] = 8;
			header[9] = (byte)(alpha ? 6 : 2);
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", compressed.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte ToByte(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }

		static void WriteInt(byte[] buffer, int offset, int value)
		{
			buffer[offset] = (byte)(value >> 24);
			buffer[offset + 1] = (byte)(value >> 16);
			buffer[offset + 2] = (byte)(value >> 8);
			buffer[offset + 3] = (byte)value;
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			var length = new byte[4];
			WriteInt(length, 0, data.Length);
			s.Write(length);
			byte[] typeAndData = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type).CopyTo(typeAndData, 0);
			data.CopyTo(typeAndData, 4);
			s.Write(typeAndData);
			var crc = new byte[4];
			WriteInt(crc, 0, (int)Crc32(typeAndData));
			s.Write(crc);
		}

		static uint[] s_CrcTable;

		static uint Crc32(byte[] data)
		{
			if (s_CrcTable == null)
			{
				s_CrcTable = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					s_CrcTable[n] = c;
				}
			}
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in data) crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			return crc ^ 0xFFFFFFFFu;
		}
	}
}
