// Stand-in for the Unity engine: Texture, Texture2D (black, as nothing is drawn; a real PNG from EncodeToPNG), TextureFormat and Sprite.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Sprite : Object { }

	// Nothing is drawn headless, so every pixel stays black.
	public class Texture2D : Texture
	{
		/// <summary>
		/// Unlike Unity, which allocates the texture in the given format, this stub ignores format
		/// and mipmap and keeps only the size.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Unlike Unity, where these set, upload and read pixels, SetPixel, Apply and ReadPixels do
		/// nothing here, so EncodeToPNG always writes zero rows.
		/// </summary>
		public void SetPixel(int x, int y, Color color) { }

		public void Apply() { }

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }

		// 8-bit RGB, unfiltered rows, zlib-compressed.
		public byte[] EncodeToPNG()
		{
			var compressed = new MemoryStream();
			using (var z = new ZLibStream(compressed, CompressionLevel.Optimal, true)) z.Write(new byte[(width * 3 + 1) * height]);

			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			WriteInt(header, 0, width);
			WriteInt(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", compressed.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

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

		static uint Crc32(byte[] data)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
			}
			return ~crc;
		}
	}
}
