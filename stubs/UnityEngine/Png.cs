// The PNG format, which the engine's stand-in reads for WWW.texture and writes for
// Application.CaptureScreenshot: 8-bit grey, RGB and RGBA images, not interlaced.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	static class Png
	{
		static readonly byte[] signature = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 };

		internal static Texture2D Decode(byte[] data)
		{
			if (data.Length < 8 || !data.AsSpan(0, 8).SequenceEqual(signature))
				return null;
			int width = 0, height = 0, channels = 0;
			MemoryStream packed = new MemoryStream();
			for (int at = 8; at + 12 <= data.Length; at += BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(at)) + 12)
			{
				int length = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(at));
				string kind = Encoding.ASCII.GetString(data, at + 4, 4);
				if (kind == "IHDR" && data[at + 16] == 8 && data[at + 20] == 0)
				{
					width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(at + 8));
					height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(at + 12));
					channels = new[] { 1, 0, 3, 0, 2, 0, 4 }[Math.Min((int)data[at + 17], 6)];
				}
				if (kind == "IDAT")
					packed.Write(data, at + 8, length);
			}
			if (channels == 0)
				return null;
			MemoryStream raw = new MemoryStream();
			packed.Position = 0;
			using (ZLibStream z = new ZLibStream(packed, CompressionMode.Decompress))
				z.CopyTo(raw);
			byte[] bytes = raw.ToArray();
			int stride = width * channels;
			byte[] row = new byte[stride], above = new byte[stride];
			Texture2D texture = new Texture2D(width, height);
			for (int y = 0; y < height; y++)
			{
				int start = y * (stride + 1), filter = bytes[start];
				for (int i = 0; i < stride; i++)
				{
					int a = i >= channels ? row[i - channels] : 0, b = above[i], c = i >= channels ? above[i - channels] : 0;
					int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
					int guess = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0;
					row[i] = (byte)(bytes[start + 1 + i] + guess);
				}
				for (int x = 0; x < width; x++)
				{
					int o = x * channels;
					float[] v = new float[4];
					for (int k = 0; k < channels; k++)
						v[k] = row[o + k] / 255f;
					texture.SetPixel(x, height - 1 - y, channels < 3 ? new Color(v[0], v[0], v[0], channels == 2 ? v[1] : 1) : new Color(v[0], v[1], v[2], channels == 4 ? v[3] : 1));
				}
				byte[] swap = above;
				above = row;
				row = swap;
			}
			return texture;
		}

		internal static byte[] Encode(Texture2D texture)
		{
			MemoryStream rows = new MemoryStream();
			using (ZLibStream z = new ZLibStream(rows, CompressionLevel.Optimal, true))
				for (int y = texture.height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					for (int x = 0; x < texture.width; x++)
					{
						Color c = texture.GetPixel(x, y);
						foreach (float v in new[] { c.r, c.g, c.b, c.a })
							z.WriteByte((byte)(Mathf.Clamp(v, 0, 1) * 255 + 0.5f));
					}
				}
			byte[] header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, texture.width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), texture.height);
			header[8] = 8;
			header[9] = 6;
			MemoryStream png = new MemoryStream();
			png.Write(signature);
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", rows.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(MemoryStream png, string kind, byte[] body)
		{
			byte[] chunk = new byte[body.Length + 12];
			BinaryPrimitives.WriteInt32BigEndian(chunk, body.Length);
			Encoding.ASCII.GetBytes(kind, 0, 4, chunk, 4);
			body.CopyTo(chunk, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < chunk.Length - 4; i++)
			{
				crc ^= chunk[i];
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(chunk.Length - 4), ~crc);
			png.Write(chunk);
		}
	}
}
