using System.Drawing;

namespace CyteRel.WinApp
{
	public static class ImageUtils
	{
		/// <summary>
		/// Clip image to required size.
		/// </summary>
		/// <param name="origin">Original image.</param>
		/// <param name="dx">Offset x.</param>
		/// <param name="dy">Offset y.</param>
		/// <param name="width">Width of final image.</param>
		/// <param name="height">Height of final image.</param>
		/// <returns>Clipped image.</returns>
		public static Bitmap ClipBitmap(Bitmap origin, int dx, int dy, int width, int height)
		{
			// The source rectangle from (dx, dy) of width by height must lie inside origin, or
			// GetPixel throws. The caller owns and disposes the returned bitmap.
			Bitmap result = new Bitmap(width, height);
			for (int y = 0; y < height; y++) {
				int origY = y + dy;
				for (int x = 0; x < width; x++) {
					int origX = x + dx;
					Color color = origin.GetPixel(origX, origY);
					result.SetPixel(x, y, color);
				}
			}
			return result;
		}

		public static Bitmap ToGrayScale(Bitmap bitmap)
		{
			Bitmap result = new Bitmap(bitmap);
			for (int y = 0; y < bitmap.Height; y++) {
				for (int x = 0; x < bitmap.Width; x++) {
					Color p = bitmap.GetPixel(x, y);
					// The weights sum to 1.0, so white stays 255. For example, (100, 200, 50)
					// gives 153.5, truncated to 153. Alpha is kept.
					byte gray = (byte) (0.3 * p.R + 0.59 * p.G + 0.11 * p.B);
					result.SetPixel(x, y, Color.FromArgb(p.A, gray, gray, gray));
				}
			}
			return result;
		}
	}
}
