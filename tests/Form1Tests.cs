using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The windows of one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NoduleScanner.Tests
{
	/// <summary>
	/// The jobs of the main window, through Form1 as Program builds it
	/// </summary>
	public class Form1Tests : IDisposable
	{
		readonly Form1 form = new Form1();
		readonly ScoutView scout;
		readonly AxialViewer axial;

		public Form1Tests()
		{
			form.Show();		// buttons click only on a shown window
			scout = (ScoutView)form.Controls["scoutView"];
			axial = (AxialViewer)form.Controls["axialViewer"];
		}

		public void Dispose()
		{
			form.Dispose();
		}

		ushort AxialCentre { get { return axial.Image.Pixels[256 * 512 + 256]; } }

		void Input(string name, decimal value)
		{
			((NumericUpDown)form.Controls[name]).Value = value;
		}

		void Tool(string text)
		{
			axial.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(item => item.Text == text).PerformClick();
		}

		static void Mouse(Control control, string handler, int x, int y)
		{
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		static void Drag(Control control, int x0, int y0, int x1, int y1)
		{
			Mouse(control, "OnMouseDown", x0, y0);
			Mouse(control, "OnMouseMove", x1, y1);
			Mouse(control, "OnMouseUp", x1, y1);
		}

		static Bitmap Paint(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
			return bitmap;
		}

		[Fact]
		public void Start_ScansTheDefaultsAndTheFirstPaintCentresTheSlicesOnTheNodule()
		{
			Assert.Equal(new float[] { -15, -10, -5, 0, 5, 10, 15 }, scout.SliceLocations);
			Assert.Equal(0 + 1024, AxialCentre);
			// the middle slice, the fourth band (yellow), lies across the view's centre
			using (Bitmap bitmap = Paint(scout))
				Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(scout.Width / 2, scout.Height / 2).ToArgb());
		}

		[Fact]
		public void Scan_HandsTheInputsToTheScoutViewAndTheAxialView()
		{
			Input("numericUpDownInterval", 2);
			Input("numericUpDownDiameter", 20);
			Input("numericUpDownNoduleHU", 100);
			((Button)form.Controls["buttonScan"]).PerformClick();
			Assert.Equal(23, scout.SliceLocations.Count);		// -22 to 22 mm: the span is 20 + 25 mm
			Assert.Equal(2f, scout.SliceLocations[1] - scout.SliceLocations[0]);
			Assert.Equal(100 + 1024, AxialCentre);
		}

		[Fact]
		public void Scan_WithIntervalZero_LeavesNoSlicesAndTheAxialImageAsItIs()
		{
			ushort[] before = (ushort[])axial.Image.Pixels.Clone();
			Input("numericUpDownInterval", 0);
			Input("numericUpDownNoduleHU", 100);
			((Button)form.Controls["buttonScan"]).PerformClick();
			Assert.Empty(scout.SliceLocations);
			Assert.Equal(before, axial.Image.Pixels);
			Paint(scout).Dispose();
			Paint(axial).Dispose();
		}

		[Fact]
		public void RandomScan_ShiftsTheSlicesWithinOneIntervalAndTheAxialViewFollows()
		{
			((Button)form.Controls["buttonRandomScan"]).PerformClick();
			float start = scout.Scanner.startLocation;
			Assert.NotEqual(0f, start);
			Assert.InRange(start, 0f, 5f);
			Assert.Contains(start, scout.SliceLocations);
			Nodule nodule = new Nodule();
			nodule.diameter = 10;
			nodule.lungHU = -800;
			Image expected = new Image(512, 512);
			Calculator.SimulateSlice(expected, nodule, scout.Scanner, scout.CurrentSliceLocation);
			Assert.Equal(expected.Pixels, axial.Image.Pixels);
		}

		[Fact]
		public void Help_TextIsTheEmbeddedResource()
		{
			Assert.Contains("Scan", Properties.Resources.HelpText);
		}

		[Fact]
		public void PickingASliceInTheScoutView_ShowsItInTheAxialView()
		{
			Paint(scout).Dispose();		// the mouse is mapped with the scale of the last paint
			int y = scout.Height / 2 - (int)(5 / (35f / scout.Height));		// 5 mm above the centre
			Mouse(scout, "OnMouseMove", 10, y);
			Mouse(scout, "OnMouseUp", 10, y);
			Assert.Equal(5f, scout.CurrentSliceLocation);
			// the slice 2.5 to 7.5 mm holds about half the nodule on the centre line
			Assert.InRange(AxialCentre, 1024 - 400 - 10, 1024 - 400 + 10);
			// dragged out of the view, far from every slice, and released there: the slice stays
			Mouse(scout, "OnMouseMove", 10, -300);
			Mouse(scout, "OnMouseUp", 10, -300);
			Assert.Equal(5f, scout.CurrentSliceLocation);
		}

		[Fact]
		public void APartialRepaint_DrawsAndMapsTheMouseWithTheWholeView()
		{
			Paint(scout).Dispose();
			// a window moved off part of the view repaints that part alone
			using (Bitmap bitmap = new Bitmap(scout.Width, scout.Height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
					typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(scout, new object[] { new PaintEventArgs(graphics, new Rectangle(50, 100, 50, 100)) });
				// the middle slice's outline runs across the whole view, not along the part's edge
				Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(50, scout.Height / 2).ToArgb());
			}
			int y = scout.Height / 2 - (int)(5 / (35f / scout.Height));		// 5 mm above the centre
			Mouse(scout, "OnMouseMove", 10, y);
			Mouse(scout, "OnMouseUp", 10, y);
			Assert.Equal(5f, scout.CurrentSliceLocation);
		}

		[Fact]
		public void DraggingWithThePageTool_PagesASliceEveryTenPixels()
		{
			Drag(axial, 100, 100, 100, 125);
			Assert.Equal(5, scout.CurrentSlice);
			Assert.Equal(-800 + 1024, AxialCentre);		// 10 mm: above the nodule
		}

		[Fact]
		public void DraggingWithTheWindowLevelTool_ChangesTheContrast()
		{
			Color before = Paint(axial).GetPixel(10, 100);
			Tool("☼");
			Drag(axial, 100, 100, 100, 50);		// up raises the level
			Assert.True(Paint(axial).GetPixel(10, 100).R < before.R);
		}

		[Fact]
		public void Zoom4X_ShowsTheNoduleFourTimesWider()
		{
			Func<int> noduleWidth = () => { using (Bitmap b = Paint(axial)) return Enumerable.Range(0, 512).Count(x => b.GetPixel(x, 256).R > 150); };
			Assert.InRange(noduleWidth(), 13, 17);		// 10 mm at 350 / 512 mm a pixel
			Tool("4X");
			Assert.InRange(noduleWidth(), 54, 62);
		}

		[Fact]
		public void MeasuringADistance_DrawsTheLineUntilTheSliceChangesAndReturnsToPaging()
		{
			Tool("↔");
			Drag(axial, 200, 300, 300, 300);
			Assert.Equal(Color.Blue.ToArgb(), Paint(axial).GetPixel(250, 300).ToArgb());
			Drag(axial, 100, 100, 100, 110);		// paging again: one slice down
			Assert.Equal(4, scout.CurrentSlice);
			Assert.NotEqual(Color.Blue.ToArgb(), Paint(axial).GetPixel(250, 300).ToArgb());
		}
	}
}
