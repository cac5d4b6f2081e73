/*
 * Tests the slice layout and the slice simulation with a 10 mm nodule of HU 100 in lung of HU
 * -800. CentrePixel simulates a 512 by 512 slice and reads the pixel just off the image middle,
 * and expected values are HU + 1024.
 */
using Xunit;

namespace NoduleScanner.Tests
{
	public class CalculatorTests
	{
		static Nodule MakeNodule(float diameter)
		{
			Nodule nodule = new Nodule();
			nodule.diameter = diameter;
			nodule.HU = 100;
			nodule.lungHU = -800;
			return nodule;
		}

		static ScannerSetting MakeScanner(float interval, float thickness, float fieldOfView, float start)
		{
			ScannerSetting scanner = new ScannerSetting();
			scanner.sliceInterval = interval;
			scanner.sliceThickness = thickness;
			scanner.fieldOfView = fieldOfView;
			scanner.startLocation = start;
			return scanner;
		}

		static ushort CentrePixel(ScannerSetting scanner, float sliceLocation)
		{
			Image image = new Image(512, 512);
			Calculator.SimulateSlice(image, MakeNodule(10), scanner, sliceLocation);
			// With a 51.2 mm field of view this pixel centre lies 0.05 mm off the middle on each
			// axis.
			return image.Pixels[256 * 512 + 256];
		}

		[Fact]
		public void SliceLocations_AreAnchoredAtStartSpacedByIntervalAscendingWithinTheDrawnSpan()
		{
			// span of a 10 mm nodule: -17.5 to +17.5; 17.5 itself lies on the grid, -18.5 does not
			var locations = Calculator.CalculateSliceLocations(MakeNodule(10), MakeScanner(4, 1, 350, 1.5f));
			// k = ceil((-17.5 - 1.5) / 4) = -4 gives -14.5 first, and 17.5 is kept because the
			// loop's test is <=.
			Assert.Equal(new float[] { -14.5f, -10.5f, -6.5f, -2.5f, 1.5f, 5.5f, 9.5f, 13.5f, 17.5f }, locations);
		}

		[Fact]
		public void SliceLocations_AreEmptyForIntervalZero()
		{
			Assert.Empty(Calculator.CalculateSliceLocations(MakeNodule(10), MakeScanner(0, 5, 350, 0)));
		}

		[Fact]
		public void SimulateSlice_SetsPixelSpacingAndStoresNoduleInsideAndLungOutside()
		{
			Image image = new Image(512, 512);
			Calculator.SimulateSlice(image, MakeNodule(10), MakeScanner(5, 5, 350, 0), 0);
			Assert.Equal(350f / 512, image.PixelSpacing);
			Assert.Equal(100 + 1024, image.Pixels[256 * 512 + 256]);
			Assert.Equal(-800 + 1024, image.Pixels[0]);
			// a slice above the sphere holds lung only
			Assert.Equal(-800 + 1024, CentrePixel(MakeScanner(5, 5, 350, 0), 10));
		}

		[Fact]
		public void SimulateSlice_ThickSliceHalfInsideTheSphereGivesTheMeanOfNoduleAndLung()
		{
			// slice 4 to 6 mm against a sphere reaching 5 mm: half inside
			ushort pixel = CentrePixel(MakeScanner(5, 2, 51.2f, 0), 5);
			// h ≈ 4.9995 on this line, so (4.9995 - 4) / 2 ≈ 0.5 and -800 + 0.5 * 900 = -350, give
			// or take one for rounding.
			Assert.InRange(pixel, (-350 + 1024) - 1, (-350 + 1024) + 1);
		}

		[Fact]
		public void SimulateSlice_ThinSliceIsNoduleOnlyWithinTheSphere()
		{
			// Thickness 0 takes the branch that tests |location| against h, just under 5 mm here.
			Assert.Equal(100 + 1024, CentrePixel(MakeScanner(5, 0, 51.2f, 0), 4.9f));
			Assert.Equal(-800 + 1024, CentrePixel(MakeScanner(5, 0, 51.2f, 0), 5.1f));
		}
	}
}
