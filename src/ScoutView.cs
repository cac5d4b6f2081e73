using System;
using System.Collections.Generic;		// use template class
using System.Drawing;					// to draw slices
using System.Windows.Forms;				// for UserControl

namespace NoduleScanner
{
	/// <summary>
	/// Represent the CT scan at slice location of the spherical phantom
	/// </summary>
	public class ScoutView : UserControl
	{
		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
				foreach (Brush brush in this.fillBrushes)
					brush.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ScoutView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Name = "ScoutView";
			this.Size = new System.Drawing.Size(296, 298);
			this.ResumeLayout(false);
		}

		#endregion		// Component Designer generated code

		private float mmPerPixel = 1.0f;
		Point centerOfNodule = new Point();
		ScannerSetting scanner = new ScannerSetting();
		Nodule nodule = new Nodule();
		public EventHandler sliceChanged;
		/// <summary>
		/// Replaced whole by CalculateSliceLocations, so any reference taken from SliceLocations
		/// goes stale after a parameter change or a rescan.
		/// </summary>
		private List<float> sliceLocations = new List<float>();		// distance of each slice from the phantom center, positive upward
		int currentSlice = 0;										// index for slice location list
		int hoverSlice = -1;										// index of slice under mouse, or -1
		List<Brush> fillBrushes = new List<Brush>(2);				// to fill the gap of slices, to alternate between two colors

		public ScoutView()
		{
			InitializeComponent();
			this.fillBrushes.Add(new SolidBrush(Color.Cyan));
			this.fillBrushes.Add(new SolidBrush(Color.Yellow));
		}

		public ScannerSetting Scanner { get { return this.scanner; } }

		public void SetScannerParameter(ScannerSetting param, Nodule nodule)
		{
			this.scanner = param;
			this.nodule = nodule;
			this.CalculateSliceLocations();
			this.Invalidate();
		}

		public void DoRandomScan()
		{
			Random r = new Random();
			// Random offset within one interval, so slices fall at varying positions relative to
			// the nodule centre.
			scanner.startLocation = (float)(r.NextDouble()*this.scanner.sliceInterval);
			this.CalculateSliceLocations();
			this.Invalidate();
		}

		/// <summary>
		/// Read only property, but we will be able to set the values of the list
		/// </summary>
		public List<float> SliceLocations { get { return sliceLocations; } }

		/// <summary>
		/// Get or set slice index; after slice changed, call SliceChanged()
		/// </summary>
		public int CurrentSlice
		{
			get
			{
				// The getter clamps the stored index as well. With an empty list it yields -1, so
				// callers must check Count first.
				if (currentSlice < 0)
					currentSlice = 0;
				if (currentSlice >= sliceLocations.Count)
					currentSlice = sliceLocations.Count - 1;

				return currentSlice;
			}

			set
			{
				if (this.sliceLocations.Count == 0)
					return;

				int newSlice = value;
				if (newSlice < 0)
					newSlice = 0;
				if (newSlice >= sliceLocations.Count)
					newSlice = sliceLocations.Count - 1;

				// No event is raised when the clamped index does not change, which avoids repeated
				// redraws while dragging at the list ends.
				if (newSlice == currentSlice)
					return;
				currentSlice = newSlice;
				if (this.sliceChanged != null)
					this.sliceChanged(this, null);
				this.Invalidate();
			}
		}

		/// <summary>
		/// same as "this.sliceLocations[this.CurrentSlice]"
		/// </summary>
		public float CurrentSliceLocation
		{
			get
			{
				if (this.sliceLocations.Count == 0)
					return 0;

				System.Diagnostics.Debug.WriteLine("Current slice = " + this.CurrentSlice); 
				return this.sliceLocations[this.CurrentSlice];
			}
		}

		private void CalculateSliceLocations()
		{
			this.sliceLocations = Calculator.CalculateSliceLocations(this.nodule, this.scanner);
			// Starts at the middle slice. Assigned directly, so no sliceChanged event is raised
			// here.
			currentSlice = this.sliceLocations.Count / 2;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Skips drawing when the scanner is unset, which also avoids a zero interval in the
			// slice layout.
			if (scanner.sliceInterval < 0.0001 || this.ClientRectangle.Height < 2)
				return;

			float span = nodule.diameter + 25.0f;
			// The view spans the diameter plus 25 mm vertically. Example: a 10 mm nodule in 298 px
			// gives about 0.117 mm per pixel. Taken from the whole control, not the clip, so a
			// partial repaint keeps the scale and centre.
			this.mmPerPixel = span / this.ClientRectangle.Height;
			centerOfNodule = this.ClientRectangle.Location;
			centerOfNodule.X += this.ClientRectangle.Width / 2;
			centerOfNodule.Y += this.ClientRectangle.Height / 2;
			// draw slice lines
			DrawSlices(e);
			// The nodule is drawn after the slices so its outline stays on top.
			DrawNodule(e);
		}

		private void DrawNodule(PaintEventArgs e)
		{
			float pixelDiameter = nodule.diameter / mmPerPixel;
			RectangleF r = new RectangleF(centerOfNodule.X - pixelDiameter * 0.5f, centerOfNodule.Y - pixelDiameter * 0.5f, pixelDiameter, pixelDiameter);
			e.Graphics.DrawEllipse(Pens.Black, r);
		}

		private void DrawSlices(PaintEventArgs e)
		{
			int colorAlternate = 0;
			for (int i = 0; i < sliceLocations.Count; i++)
			{
				float mmFromCenter = this.sliceLocations[i];
				float posFromCenterinPixel = centerOfNodule.Y - mmFromCenter / mmPerPixel;
				if (scanner.sliceThickness == 0.0f)
				{
					Pen p = (i == hoverSlice) ? Pens.Gray : (i == this.currentSlice) ? Pens.Blue : Pens.LightGray;
					e.Graphics.DrawLine(p, e.ClipRectangle.Left, posFromCenterinPixel, e.ClipRectangle.Right, posFromCenterinPixel);
				}
				else
				{
					float sliceThicknessInPixel = scanner.sliceThickness / mmPerPixel;
					RectangleF rect = new RectangleF(e.ClipRectangle.Left, posFromCenterinPixel - sliceThicknessInPixel * 0.5f, e.ClipRectangle.Width, sliceThicknessInPixel);
					e.Graphics.FillRectangle(this.fillBrushes[colorAlternate], rect);
					// Alternates cyan and yellow so neighbouring thick slices stay distinct where
					// they overlap.
					colorAlternate = 1 - colorAlternate;
				}
			}

			if (scanner.sliceThickness > 0.0f)
			{
				// The hover outline is drawn last so it sits on top of the current-slice outline.
				DrawThickSlice(e, this.currentSlice);
				DrawThickSlice(e, this.hoverSlice);
			}
		}

		private void DrawThickSlice(PaintEventArgs e, int sliceIndex)
		{
			if (sliceIndex < 0 || sliceIndex >= sliceLocations.Count)
				return;

			float mmFromCenter = this.sliceLocations[sliceIndex];
			float posFromCenterinPixel = this.centerOfNodule.Y - mmFromCenter / this.mmPerPixel;
			float sliceThicknessInPixel = this.scanner.sliceThickness / mmPerPixel;
			RectangleF rect = new RectangleF(this.ClientRectangle.Left, posFromCenterinPixel - sliceThicknessInPixel * 0.5f, this.ClientRectangle.Width, sliceThicknessInPixel);
			if (sliceIndex == hoverSlice)
			{
				e.Graphics.DrawRectangle(Pens.Gray, rect.Left, rect.Top, rect.Width, rect.Height);
			}
			else if (sliceIndex == currentSlice)
			{
				e.Graphics.DrawRectangle(Pens.Blue, rect.Left, rect.Top, rect.Width, rect.Height);
			}
		}

		// mouse event
		protected override void OnMouseMove(MouseEventArgs e)
		{
			HighlightSliceByMouse(e.Location);
			if (e.Button == MouseButtons.Left)
				ChangeSliceByMouse();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				ChangeSliceByMouse();
		}


		private void HighlightSliceByMouse(Point mouse)
		{
			int newHighlight = -1;
			float closestDistance = 9999.9f;
			float mmFromCenter = (centerOfNodule.Y - mouse.Y) * mmPerPixel;
			for (int i = 0; i < sliceLocations.Count; i++)
			{
				float d = Math.Abs(mmFromCenter - sliceLocations[i]);
				if (d < closestDistance)
				{
					closestDistance = d;
					newHighlight = i;
				}
			}

			// A slice is picked only if the pointer is within about one interval of it; otherwise
			// hover is cleared to -1.
			if (closestDistance > scanner.sliceInterval + this.mmPerPixel)
				newHighlight = -1;
			if (newHighlight != this.hoverSlice)
			{
				this.hoverSlice = newHighlight;
				this.Invalidate();
			}
		}

		private void ChangeSliceByMouse()
		{
			// No slice under the pointer (hover index -1): the current slice stays.
			if (this.hoverSlice >= 0 && this.currentSlice != this.hoverSlice)
			{
				this.currentSlice = this.hoverSlice;
				if (this.sliceChanged != null)
					this.sliceChanged(this, null);
				this.Invalidate();
			}
		}
	}
}
