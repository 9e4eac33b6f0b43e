// Stand-in for Unity's textures (Texture, Texture2D) and WWW for file URLs. A Texture2D keeps width x height
// Colors, bottom row first as in Unity; PNG and JPEG work is handed on to StbImageSharp and StbImageWriteSharp.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public abstract class Texture : Object
	{
		public abstract int width { get; }
		public abstract int height { get; }
	}

	public class Texture2D : Texture
	{
		int w, h;
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			w = width;
			h = height;
			pixels = new Color[w * h];
		}

		public override int width { get { return w; } }
		public override int height { get { return h; } }

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }

		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }

		// Unity uploads the pixels to the graphics card here; this stand-in has none.
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			var data = new byte[w * h * 4];
			for (int i = 0; i < w * h; i++)
			{
				Color c = pixels[(h - 1 - i / w) * w + i % w];
				data[i * 4] = Byte(c.r);
				data[i * 4 + 1] = Byte(c.g);
				data[i * 4 + 2] = Byte(c.b);
				data[i * 4 + 3] = Byte(c.a);
			}
			var png = new MemoryStream();
			new ImageWriter().WritePng(data, w, h, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray();
		}

		public bool LoadImage(byte[] data)
		{
			ImageResult image;
			try { image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
			catch (Exception) { return false; }
			w = image.Width;
			h = image.Height;
			pixels = new Color[w * h];
			for (int i = 0; i < w * h; i++)
			{
				byte[] d = image.Data;
				pixels[(h - 1 - i / w) * w + i % w] = new Color(d[i * 4] / 255f, d[i * 4 + 1] / 255f, d[i * 4 + 2] / 255f, d[i * 4 + 3] / 255f);
			}
			return true;
		}

		static byte Byte(float v) { return (byte)Math.Round(Math.Clamp(v, 0, 1) * 255); }
	}

	public class WWW : IDisposable
	{
		readonly string url;

		public WWW(string url) { this.url = url; }

		// The picture of a file:// URL, or null when it cannot be read.
		public Texture2D texture
		{
			get
			{
				var t = new Texture2D(2, 2);
				try { return t.LoadImage(File.ReadAllBytes("/" + url.Substring("file://".Length).TrimStart('/'))) ? t : null; }
				catch (IOException) { return null; }
			}
		}

		public void Dispose() { }
	}
}
