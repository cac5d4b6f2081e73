/*
 * Holds a width-by-height grid of 16-bit unsigned pixels in one array indexed as y*width+x, plus a
 * settable pixel spacing.
 */
namespace NoduleScanner
{
	public class Image
	{
		int width;
		int height;
		float pixelSpacing;
		ushort[] pixels = null;

		public Image(int width, int height)
		{
			this.pixels = new ushort[width * height];
			this.width = width;
			this.height = height;
		}

		public ushort[] Pixels
		{
			get { return pixels; }
		}

		public int Width { get { return width; } }
		public int Height { get { return height; } }
		public float PixelSpacing { get { return pixelSpacing; } set { pixelSpacing = value; } }
	}
}
