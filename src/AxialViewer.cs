/*
 * Shows one 512x512 axial slice as a grayscale picture, zoomable 2x or 4x about the image centre,
 * with text annotations and a distance ruler. Each paint re-renders the Image, which other code
 * fills through the Image property, by window-levelling every stored value into a gray byte,
 * interpolating bilinearly when magnified. The toolbar picks what a left-button drag does: page
 * slices through the linked ScoutView, adjust window level and width, or measure a distance in
 * millimetres. SetScoutView must be called before the first paint, because the annotations and the
 * ruler read the current slice and scanner settings from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NoduleScanner
{
	/// <summary>
	/// Axial view of scan CT image
	/// </summary>
	public class AxialViewer : UserControl
	{
		private enum MouseMode { Slice, WinLev, Distance, None }

		/// <summary>
		/// Snapshot taken when the left button goes down; the drag handlers measure from it, so
		/// each move is applied relative to the drag start, not added to the previous move.
		/// </summary>
		private struct MouseState
		{
			public MouseMode action;	// none, slice, win-lev, distance
			public Point location;		// start location
			public int slice;
			public int windowWidth;
			public int windowLevel;
		}

		private static readonly int resolution = 512;		// size of our axial CT image
		ToolStrip toolStrip1;
		ToolStripButton toolStripButton1x;
		ToolStripButton toolStripButton2x;
		ToolStripButton toolStripButton4x;
		ToolStripSeparator toolStripSeparator1;
		ToolStripButton toolStripButtonPage;
		ToolStripButton toolStripButtonWL;
		ToolStripSeparator toolStripSeparator2;
		ToolStripButton toolStripButtonDistance;		// measure distance

		private System.ComponentModel.IContainer components = null;
		private ScoutView scoutView = null;			// to access current slice
		/// <summary>
		/// The action field is None while no drag is in progress; OnMouseMove dispatches on it
		/// rather than on mouseMode.
		/// </summary>
		MouseState mouseStartState;
		/// <summary>
		/// Stored values are treated as HU plus 1024, as the 1024 in baselineHU shows.
		/// </summary>
		private Image image = new Image(resolution,resolution);
		/// <summary>
		/// With these defaults the gray ramp spans level minus width/2 to level plus width/2, that
		/// is -1100 to 100 HU.
		/// </summary>
		private int windowLevelHU = -500;
		private int windowWidthHU = 1200;
		/// <summary>
		/// Set only to 1, 2 or 4 by the toolbar, and used as an integer divisor in both coordinate
		/// mappings.
		/// </summary>
		private int magnifyRatio = 1;
		private Bitmap bitmap = new Bitmap(resolution, resolution);

		private int xBase = 0;		// top-left pixel displayed on the viewer window; range from 0 to 512-height
		private int yBase = 0;		// at zoom = 1, it is 512-height
		/// <summary>
		/// Either empty or exactly two endpoints in image pixel coordinates, so the ruler follows
		/// the zoom.
		/// </summary>
		private List<PointF> distance = new List<PointF>();
		private MouseMode mouseMode = MouseMode.Slice;

		public AxialViewer()
		{
			InitializeComponent();
			toolStripButton1x.Checked = true;
			this.mouseStartState.action = MouseMode.None;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public void SetScoutView(ScoutView scout)
		{
			this.scoutView = scout;
		}

		/// <summary>
		/// Drops the ruler because its endpoints belong to the previous slice, then repaints with
		/// the new image.
		/// </summary>
		public void SliceChanged()
		{
			this.distance.Clear();
			this.Invalidate();
		}

		public Image Image { get { return this.image; } }

		/// <summary>
		/// Integer division snaps the result to whole image pixels, and xBase and yBase come from
		/// the last render. At 2x, screen (100, 50) maps to (128+50, 128+25) = (178, 153).
		/// </summary>
		private PointF ScreenToImage(Point screenPoint)
		{
			return new PointF(xBase + screenPoint.X / magnifyRatio, yBase + screenPoint.Y / magnifyRatio);
		}

		/// <summary>
		/// Inverse of ScreenToImage, rounded to the nearest screen pixel by the added 0.5.
		/// </summary>
		private Point ImageToScreen(PointF imagePos)
		{
			return new Point((int)((imagePos.X - xBase) * magnifyRatio + 0.5f), (int)((imagePos.Y - yBase) * magnifyRatio + 0.5f));
		}

		private void RenderImageToBitmap()
		{
			if (magnifyRatio <= 0)
				magnifyRatio = 1;

			BitmapData bitmapData;
			int stride;
			Rectangle rect;
			// If LockBits throws, the slow SetPixel path draws the frame instead.
			try
			{
				rect = new Rectangle(0, 0, resolution, resolution);
				bitmapData = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			}
			catch (Exception)
			{
				// in case we could not get BitmapData (somehow). We'll use our traditional way to render the bitmap image
				RenderImageToBitmapSlow();
				return;
			}

			stride = Math.Abs(bitmapData.Stride);
			int bytes = stride * this.bitmap.Height;
			byte[] rgbValues = new byte[bytes];
			// Example with level -500 and width 1200: baseline = -500 + 1024 - 600 = -76 in stored
			// units, the value that maps to black.
			int baselineHU = this.windowLevelHU + 1024 - this.windowWidthHU / 2;

			ushort[] pixels = this.image.Pixels;
			// Centres the zoom: the visible square starts at 0 for 1x, 128 for 2x and 192 for 4x,
			// and is 512/magnifyRatio pixels wide.
			yBase = resolution / 2 - resolution / 2/magnifyRatio;
			xBase = resolution / 2 - resolution / 2/magnifyRatio;
			for (int j = 0; j < bitmap.Height; j++)
			{
				int y0 = yBase + j / magnifyRatio;		// fractional part comes from bilinear interpolation
				int yTail = j % magnifyRatio;
				int lineStart = j * stride;
				
				// At 1x, x0 and y0 reach 511, where BilinearSample would read the right and lower
				// neighbours past the array's end, so this branch samples directly.
				if (this.magnifyRatio == 1)
				{
					for (int i = 0; i < bitmap.Width; i++)
					{
						int x0 = xBase + i / magnifyRatio;
						ushort pixel = pixels[y0 * resolution + x0];
						byte b = this.DoWindowLevel(pixel, baselineHU, windowWidthHU);
						rgbValues[lineStart] = b;
						rgbValues[lineStart + 1] = b;
						rgbValues[lineStart + 2] = b;
						rgbValues[lineStart + 3] = 0xff;
						lineStart += 4;
					}
				}
				else
				{
					for (int i = 0; i < bitmap.Width; i++)
					{
						int x0 = xBase + i / magnifyRatio;
						int xTail = i % magnifyRatio;
						ushort pixel = BilinearSample(pixels, x0, y0, xTail, yTail);
						byte b = this.DoWindowLevel(pixel, baselineHU, windowWidthHU);
						rgbValues[lineStart] = b;
						rgbValues[lineStart + 1] = b;
						rgbValues[lineStart + 2] = b;
						rgbValues[lineStart + 3] = 0xff;
						lineStart += 4;
					}
				}
			}

			// Copy the RGB values back to the bitmap
			System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, bitmapData.Scan0, bytes);
			// Releases the lock taken above so the bitmap can be drawn in OnPaint.
			bitmap.UnlockBits(bitmapData);
		}

		/// <summary>
		/// Maps the stored pixels one to one with no zoom, writing each pixel through SetPixel.
		/// </summary>
		private void RenderImageToBitmapSlow()
		{
			int baselineHU = this.windowLevelHU + 1024 - this.windowWidthHU / 2;
			int i0 = 0;
			ushort[] pixels = this.image.Pixels;
			for (int j = 0; j < bitmap.Height; j++)
			{
				for (int i = 0; i < bitmap.Width; i++)
				{
					ushort pixel = pixels[i0++];
					byte b = this.DoWindowLevel(pixel, baselineHU, windowWidthHU);
					Color c = Color.FromArgb(b, b, b);
					bitmap.SetPixel(i, j, c);
				}
			}
		}

		/// <summary>
		/// Weights the four neighbours by their distance from the sub-pixel position and divides by
		/// magnifyRatio squared. At 2x with xTail 1 and yTail 0, leftWeight is 1 and topWeight is
		/// 2, so the result is (p00 + p01) * 2 / 4, the mean of the two upper pixels.
		/// </summary>
		private ushort BilinearSample(ushort[] pixels, int x0, int y0, int xTail, int yTail)
		{
			int spot = y0 * resolution + x0;
			ushort p00 = pixels[spot];
			ushort p01 = pixels[spot + 1];
			ushort p10 = pixels[spot + resolution];
			ushort p11 = pixels[spot + resolution + 1];

			int leftWeight = magnifyRatio - xTail;
			int topWeight = magnifyRatio - yTail;
			return (ushort)(((p00 * leftWeight + p01 * xTail) * topWeight + (p10 * leftWeight + p11 * xTail) * yTail) / (this.magnifyRatio * this.magnifyRatio));
		}

		/// <summary>
		/// Scales the offset from the baseline so that one window width covers 256 gray steps, then
		/// clamps to 0..255. Example: stored 524 (-500 HU), baseline -76 and width 1200 give
		/// 600*256/1200 = 128.
		/// </summary>
		private byte DoWindowLevel(ushort pixel, int baselineHU, int windowWidthHU)
		{
			int gray = ((pixel - baselineHU) << 8) / windowWidthHU;
			if (gray < 0)
				gray = 0;
			else if (gray > 255)
				gray = 255;

			return (byte)gray;
		}

		/// <summary>
		/// The background is left unpainted; OnPaint draws the whole 512-pixel square itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// do nothing
		}

		/// <summary>
		/// The bitmap is rebuilt on every paint, so any change to the image, window or zoom only
		/// needs Invalidate. Text and ruler are drawn after the image so they stay on top.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle imageRect = new Rectangle(0, 0, AxialViewer.resolution, AxialViewer.resolution);
			if (this.DesignMode)
			{
				e.Graphics.FillRectangle(Brushes.DarkGray, imageRect);
				return;
			}

			RenderImageToBitmap();

			e.Graphics.DrawImageUnscaledAndClipped(this.bitmap, imageRect);
			DrawAnnotationText(e);
			DrawMeasurement(e);
		}

		private void DrawAnnotationText(PaintEventArgs e)
		{
			// The top-left lines stack downward from y = 5, and the bottom-left lines stack upward
			// from resolution - 5 - lineHeight.
			int lineHeight = (int)this.Font.GetHeight() + 1;
			Brush brushText = Brushes.LightGreen;
			e.Graphics.DrawString("Axial", this.Font, brushText, 5, 5);		// top left
			int y = 5 + lineHeight;
			string s = "Im: " + this.scoutView.CurrentSlice;
			e.Graphics.DrawString(s, this.Font, brushText, 5, y);			// under 'axial'
			y += lineHeight;

			y = AxialViewer.resolution - 5 - lineHeight;				// y of location text
			s = string.Format("WL:{0} WW:{1}", windowLevelHU, windowWidthHU);
			e.Graphics.DrawString(s, this.Font, brushText, 5, y);			// at the window bottom left, show WW:WL
			y -= lineHeight;

			s = string.Format("Loc:{0:0.00} mm", this.scoutView.CurrentSliceLocation+100);
			e.Graphics.DrawString(s, this.Font, brushText, 5, y);			// show location
		}

		private void DrawMeasurement(PaintEventArgs e)
		{
			if (this.distance.Count == 2)
			{
				Point p0 = this.ImageToScreen(this.distance[0]);
				Point p1 = this.ImageToScreen(this.distance[1]);
				e.Graphics.DrawLine(Pens.Blue, p0, p1);

				float dx = this.distance[0].X - this.distance[1].X;
				float dy = this.distance[0].Y - this.distance[1].Y;
				float length = (float)Math.Sqrt(dx * dx + dy * dy);
				// Converts image pixels to millimetres with fieldOfView/512 per pixel. Example:
				// 100 pixels at a 350 mm field gives about 68.36 mm.
				length *= this.scoutView.Scanner.fieldOfView/resolution;
				string s = string.Format("{0:0.00} mm", length);
				e.Graphics.DrawString(s, this.Font, Brushes.Blue, p1.X+20, p1.Y+20);
			}
		}

		/// <summary>
		/// The zoom buttons set only the ratio; RenderImageToBitmap recomputes xBase and yBase on
		/// the next paint.
		/// </summary>
		private void toolStripButton1x_Click(object sender, EventArgs e)
		{
			this.toolStripButton1x.Checked = true;
			this.toolStripButton2x.Checked = false;
			this.toolStripButton4x.Checked = false;
			this.magnifyRatio = 1;
			this.Invalidate();
		}

		private void toolStripButton2x_Click(object sender, EventArgs e)
		{
			this.toolStripButton1x.Checked = false;
			this.toolStripButton2x.Checked = true;
			this.toolStripButton4x.Checked = false;
			this.magnifyRatio = 2;
			this.Invalidate();
		}

		private void toolStripButton4x_Click(object sender, EventArgs e)
		{
			this.toolStripButton1x.Checked = false;
			this.toolStripButton2x.Checked = false;
			this.toolStripButton4x.Checked = true;
			this.magnifyRatio = 4;
			this.Invalidate();
		}

		/// <summary>
		/// Returns to slice paging and restores the default cursor.
		/// </summary>
		private void SetDefaultMouseMode()
		{
			this.mouseMode = MouseMode.Slice;
			this.toolStripButtonPage.Checked = true;
			this.toolStripButtonWL.Checked = false;
			this.toolStripButtonDistance.Checked = false;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void toolStripButtonPage_Click(object sender, EventArgs e)
		{
			SetDefaultMouseMode();
		}

		private void toolStripButtonWL_Click(object sender, EventArgs e)
		{
			this.mouseMode = MouseMode.WinLev;
			this.toolStripButtonPage.Checked = false;
			this.toolStripButtonWL.Checked = true;
			this.toolStripButtonDistance.Checked = false;
		}

		private void toolStripButtonDistance_Click(object sender, EventArgs e)
		{
			this.mouseMode = MouseMode.Distance;
			this.toolStripButtonPage.Checked = false;
			this.toolStripButtonWL.Checked = false;
			this.toolStripButtonDistance.Checked = true;
		}

		// mouse events
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Other buttons start no drag.
			if (e.Button == MouseButtons.Left)
			{
				switch (this.mouseMode)
				{
					case MouseMode.Slice:
						MouseStartSlicing(e.Location);
						break;
					case MouseMode.WinLev:
						MouseStartWinLev(e.Location);
						break;
					case MouseMode.Distance:
						MouseStartDistance(e.Location);
						break;
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			switch (this.mouseStartState.action)
			{
				case MouseMode.Slice:
					MouseDoingSlicing(e.Location);
					break;
				case MouseMode.WinLev:
					MouseDoingWinLev(e.Location);
					break;
				case MouseMode.Distance:
					MouseDoingDistance(e.Location);
					break;
				default:
					// When no drag is in progress, the cross cursor marks the distance tool while
					// hovering.
					if (this.mouseMode == MouseMode.Distance)
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Cross;
					break;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			switch (this.mouseStartState.action)
			{
				case MouseMode.Distance:
					// A finished measurement switches the tool back to paging; the drawn line
					// stays until the slice changes.
					this.SetDefaultMouseMode();		// default cursor
					break;
				case MouseMode.WinLev:
					break;
			}

			this.mouseStartState.action = MouseMode.None;
		}

		private void MouseStartSlicing(Point location)
		{
			this.mouseStartState.action = MouseMode.Slice;
			mouseStartState.location = location;
			this.mouseStartState.slice = this.scoutView.CurrentSlice;
		}

		private void MouseDoingSlicing(Point location)
		{
			int dy = location.Y - mouseStartState.location.Y;
			// Each 10 pixels of vertical drag move one slice, truncated toward zero: 25 px down
			// gives +2, and 25 px up gives -2.
			int newSlice = this.mouseStartState.slice + dy / 10;
			// The ScoutView setter clamps the index and raises sliceChanged only on a real change.
			// The handler in Form1 then re-simulates the slice and calls SliceChanged here.
			this.scoutView.CurrentSlice = newSlice;
		}

		private void MouseStartWinLev(Point location)
		{
			this.mouseStartState.action = MouseMode.WinLev;
			mouseStartState.location = location;
			this.mouseStartState.windowLevel = this.windowLevelHU;
			this.mouseStartState.windowWidth = this.windowWidthHU;
		}

		private void MouseDoingWinLev(Point location)
		{
			int dx = location.X - this.mouseStartState.location.X;
			int dy = location.Y - this.mouseStartState.location.Y;
			// Dragging up raises the level and dragging right widens the window, each by 2 HU per
			// pixel. Example: 10 px up and 5 px right from -500/1200 gives -480/1210.
			int newWinLev = this.mouseStartState.windowLevel - dy*2;
			int newWinWid = this.mouseStartState.windowWidth + dx*2;
			// Keeping the width at least 2 keeps DoWindowLevel's divisor positive.
			if (newWinWid < 2)
				newWinWid = 2;
			this.windowLevelHU = newWinLev;
			this.windowWidthHU = newWinWid;
			this.Invalidate();
		}

		private void MouseStartDistance(Point location)
		{
			this.mouseStartState.action = MouseMode.Distance;
			mouseStartState.location = location;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Cross;
		}

		private void MouseDoingDistance(Point location)
		{
			// The pair is rebuilt from the drag start on every move, so the list always holds
			// exactly two points.
			this.distance.Clear();
			this.distance.Add(ScreenToImage(this.mouseStartState.location));
			this.distance.Add(ScreenToImage(location));
			this.Invalidate();
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1x = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2x = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton4x = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonPage = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonWL = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDistance = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1x,
            this.toolStripButton2x,
            this.toolStripButton4x,
            this.toolStripSeparator1,
            this.toolStripButtonPage,
            this.toolStripButtonWL,
            this.toolStripButtonDistance,
            this.toolStripSeparator2});
			this.toolStrip1.Location = new System.Drawing.Point(0, 496);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(554, 26);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton1x
			// 
			this.toolStripButton1x.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton1x.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1x.Name = "toolStripButton1x";
			this.toolStripButton1x.Size = new System.Drawing.Size(31, 23);
			this.toolStripButton1x.Text = "1X";
			this.toolStripButton1x.ToolTipText = "Magnify 1X";
			this.toolStripButton1x.Click += new System.EventHandler(this.toolStripButton1x_Click);
			// 
			// toolStripButton2x
			// 
			this.toolStripButton2x.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton2x.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton2x.Name = "toolStripButton2x";
			this.toolStripButton2x.Size = new System.Drawing.Size(31, 23);
			this.toolStripButton2x.Text = "2X";
			this.toolStripButton2x.ToolTipText = "Magnify 2X";
			this.toolStripButton2x.Click += new System.EventHandler(this.toolStripButton2x_Click);
			// 
			// toolStripButton4x
			// 
			this.toolStripButton4x.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton4x.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton4x.Name = "toolStripButton4x";
			this.toolStripButton4x.Size = new System.Drawing.Size(31, 23);
			this.toolStripButton4x.Text = "4X";
			this.toolStripButton4x.ToolTipText = "Magnify 4X";
			this.toolStripButton4x.Click += new System.EventHandler(this.toolStripButton4x_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
			// 
			// toolStripButtonPage
			// 
			this.toolStripButtonPage.Checked = true;
			this.toolStripButtonPage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonPage.Font = new System.Drawing.Font("Wingdings 2", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.toolStripButtonPage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPage.Name = "toolStripButtonPage";
			this.toolStripButtonPage.Size = new System.Drawing.Size(26, 23);
			this.toolStripButtonPage.Text = "1";
			this.toolStripButtonPage.ToolTipText = "Page Slices by Mouse";
			this.toolStripButtonPage.Click += new System.EventHandler(this.toolStripButtonPage_Click);
			// 
			// toolStripButtonWL
			// 
			this.toolStripButtonWL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonWL.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripButtonWL.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonWL.Name = "toolStripButtonWL";
			this.toolStripButtonWL.Size = new System.Drawing.Size(28, 23);
			this.toolStripButtonWL.Text = "☼";
			this.toolStripButtonWL.ToolTipText = "Window-Level by Mouse";
			this.toolStripButtonWL.Click += new System.EventHandler(this.toolStripButtonWL_Click);
			// 
			// toolStripButtonDistance
			// 
			this.toolStripButtonDistance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonDistance.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripButtonDistance.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDistance.Name = "toolStripButtonDistance";
			this.toolStripButtonDistance.Size = new System.Drawing.Size(29, 23);
			this.toolStripButtonDistance.Text = "↔";
			this.toolStripButtonDistance.ToolTipText = "Measure Distance";
			this.toolStripButtonDistance.Click += new System.EventHandler(this.toolStripButtonDistance_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
			// 
			// AxialViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.Controls.Add(this.toolStrip1);
			this.Name = "AxialViewer";
			this.Size = new System.Drawing.Size(554, 522);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion		// Component Designer generated code
	}
}
