using System;
using System.Collections.Generic;		// use template class

namespace NoduleScanner
{
	/// <summary>
	/// Slice layout and CT simulation of the spherical phantom
	/// </summary>
	public static class Calculator
	{
		/// <summary>
		/// Every startLocation + k * sliceInterval within the span that ScoutView draws, the
		/// diameter plus 25 mm around the nodule centre, in ascending order. Empty when the
		/// interval is 0 or less.
		/// </summary>
		public static List<float> CalculateSliceLocations(Nodule nodule, ScannerSetting scanner)
		{
			List<float> sliceLocations = new List<float>();
			if (scanner.sliceInterval <= 0.0f)
				return sliceLocations;

			float halfSpan = (nodule.diameter + 25.0f) / 2;
			// lowest k whose slice lies inside the span; k may be negative
			int k = (int)Math.Ceiling((-halfSpan - scanner.startLocation) / scanner.sliceInterval);
			for (float location = scanner.startLocation + k * scanner.sliceInterval; location <= halfSpan; location = scanner.startLocation + (++k) * scanner.sliceInterval)
				sliceLocations.Add(location);
			return sliceLocations;
		}

		/// <summary>
		/// Fills the image with the CT slice at sliceLocation (mm from the nodule centre). Each
		/// pixel holds the lung HU mixed with the nodule HU by the part of the slice thickness
		/// that lies inside the sphere along that pixel's line, stored as HU + 1024.
		/// </summary>
		public static void SimulateSlice(Image image, Nodule nodule, ScannerSetting scanner, float sliceLocation)
		{
			image.PixelSpacing = scanner.fieldOfView / image.Width;
			float radius = nodule.diameter / 2;
			float sliceTop = sliceLocation + scanner.sliceThickness / 2;
			float sliceBottom = sliceLocation - scanner.sliceThickness / 2;
			ushort[] pixels = image.Pixels;
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					// distance of the pixel centre from the image middle, in mm
					float dx = (x + 0.5f - image.Width * 0.5f) * image.PixelSpacing;
					float dy = (y + 0.5f - image.Height * 0.5f) * image.PixelSpacing;
					float r2 = dx * dx + dy * dy;
					float inside = 0.0f;		// part of the slice inside the sphere, 0 to 1
					if (r2 < radius * radius)
					{
						float h = (float)Math.Sqrt(radius * radius - r2);	// the sphere spans -h to +h along this line
						if (scanner.sliceThickness == 0.0f)
							inside = (Math.Abs(sliceLocation) <= h) ? 1.0f : 0.0f;
						else
							inside = Math.Max(0.0f, Math.Min(sliceTop, h) - Math.Max(sliceBottom, -h)) / scanner.sliceThickness;
					}
					float hu = nodule.lungHU + inside * (nodule.HU - nodule.lungHU);
					pixels[y * image.Width + x] = (ushort)Math.Round(hu + 1024);
				}
			}
		}
	}
}
