// Stand-in for the engine (Unity): textures as plain holders of size, settings and image bytes.
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int mWidth;
		internal int mHeight;

		public virtual int width { get { return mWidth; } set { mWidth = value; } }

		public virtual int height { get { return mHeight; } set { mHeight = value; } }

		public TextureWrapMode wrapMode { get; set; }

		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

	}

	public class Texture2D : Texture
	{
		private byte[] mImage;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			mWidth = width;
			mHeight = height;
		}

		/// Keeps the image bytes and takes the image's size from a PNG or JPEG header; false if neither.
		public bool LoadImage(byte[] data)
		{
			int w;
			int h;
			if (!imageSize(data, out w, out h)) return false;
			mImage = data;
			mWidth = w;
			mHeight = h;
			return true;
		}

		private Color[] mPixels;

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= mWidth || y >= mHeight) return;
			if (mPixels == null || mPixels.Length != mWidth * mHeight) mPixels = new Color[mWidth * mHeight];
			mPixels[y * mWidth + x] = color;
		}

		public void Apply() { }

		private static bool imageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null) return false;
			// PNG: signature, then the IHDR chunk with big-endian width and height.
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			// JPEG: walk the segments to a start-of-frame marker.
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) return false;
					byte marker = d[i + 1];
					int length = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + length;
				}
			}
			return false;
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			mWidth = width;
			mHeight = height;
		}

		// Frees the texture's memory on the graphics card; there is none here.
		public void Release() { }
	}

	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5
	}

	public enum TextureWrapMode
	{
		Repeat,
		Clamp
	}

	public enum FilterMode
	{
		Point,
		Bilinear
	}
}
