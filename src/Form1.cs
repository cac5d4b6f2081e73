/*
 * Main window that collects scan inputs, hands them to the scout view and keeps the axial view
 * showing the simulated current slice. The constructor links the viewer to the scout view,
 * subscribes to its sliceChanged event and runs a first scan with the designer defaults. Whenever
 * the slice set or the current slice changes, scoutView_SliceChanged passes the viewer's Image,
 * the stored nodule, the scanner settings and the slice location to Calculator.SimulateSlice, then
 * has the viewer clear its ruler and repaint.
 */
using System;
using System.Windows.Forms;

// Nodule Analyzer with scout view and axial view
// It simulates CT scan of a spherical phantom in CT gantry.

namespace NoduleScanner
{
	/// <summary>
	/// Interest of using this program
	/// </summary>
	public enum ReportLevel { Nothing, Summary, Detailed }

	public struct ScannerSetting
	{
		public float sliceInterval;		// in mm
		public float sliceThickness;	// in mm
		public float fieldOfView;		// in mm
		public float startLocation;		// position of the first slice, relative to the middle of phantom
	}

	/// <summary>
	/// Parameters of the tumour for scan simulation
	/// </summary>
	public struct Nodule
	{
		public float diameter;			// in mm
		public short HU;				// in HU, -1000 for air, 0 for water
		public short lungHU;			// Hounsfield unit of the lung
	}

	/// <summary>
	/// Main window: scout view, axial view and the scan inputs
	/// </summary>
	public class Form1 : Form
	{
		/// <summary>
		/// Written by buttonScan_Click and read by each slice simulation, so a random scan reuses
		/// the last entered nodule.
		/// </summary>
		Nodule nodule = new Nodule();		// nodule of the last scan, for the slice simulation

		public Form1()
		{
			InitializeComponent();
			// The axial view reads the current slice from the scout view on every paint.
			this.axialViewer.SetScoutView(this.scoutView);
			this.scoutView.sliceChanged += new EventHandler(this.scoutView_SliceChanged);
			// start with a scan of the default inputs
			this.buttonScan_Click(this, EventArgs.Empty);
		}

		private void scoutView_SliceChanged(object sender, EventArgs e)
		{
			// no slices (interval 0): the image is left as it is
			if (this.scoutView.SliceLocations.Count == 0)
				return;

			// The image is updated before SliceChanged repaints the viewer, so the repaint shows
			// the new slice.
			Calculator.SimulateSlice(this.axialViewer.Image, this.nodule, this.scoutView.Scanner, this.scoutView.CurrentSliceLocation);
			this.axialViewer.SliceChanged();
		}

		private void buttonScan_Click(object sender, EventArgs e)
		{
			// A fresh struct leaves startLocation at 0; only DoRandomScan sets it, to a value in
			// [0, sliceInterval).
			ScannerSetting scanner = new ScannerSetting();
			scanner.sliceInterval = (float)this.numericUpDownInterval.Value;
			scanner.sliceThickness = (float)this.numericUpDownThickness.Value;
			scanner.fieldOfView = (float)this.numericUpDownFieldOfView.Value;
			this.nodule.diameter = (float)this.numericUpDownDiameter.Value;
			// The up-downs bound both HU inputs to -1000..3000, which fits in a short.
			this.nodule.HU = (short)this.numericUpDownNoduleHU.Value;
			this.nodule.lungHU = (short)this.numericUpDownLungHU.Value;
			this.scoutView.SetScannerParameter(scanner, this.nodule);
			// SetScannerParameter raises no sliceChanged
			this.scoutView_SliceChanged(sender, e);
		}

		/// <summary>
		/// Only the start location changes; the scanner settings and nodule stay as last scanned.
		/// </summary>
		private void buttonRandomScan_Click(object sender, EventArgs e)
		{
			this.scoutView.DoRandomScan();
			// DoRandomScan raises no sliceChanged
			this.scoutView_SliceChanged(sender, e);
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this, Properties.Resources.HelpText, "Help");
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Controls created by InitializeComponent; the scan handler reads the six up-downs.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ScoutView scoutView;
		private AxialViewer axialViewer;
		private Label labelInterval;
		private Label labelThickness;
		private Label labelFieldOfView;
		private Label labelDiameter;
		private Label labelNoduleHU;
		private Label labelLungHU;
		private NumericUpDown numericUpDownInterval;
		private NumericUpDown numericUpDownThickness;
		private NumericUpDown numericUpDownFieldOfView;
		private NumericUpDown numericUpDownDiameter;
		private NumericUpDown numericUpDownNoduleHU;
		private NumericUpDown numericUpDownLungHU;
		private Button buttonScan;
		private Button buttonRandomScan;
		private Button buttonHelp;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.scoutView = new NoduleScanner.ScoutView();
			this.axialViewer = new NoduleScanner.AxialViewer();
			this.labelInterval = new System.Windows.Forms.Label();
			this.labelThickness = new System.Windows.Forms.Label();
			this.labelFieldOfView = new System.Windows.Forms.Label();
			this.labelDiameter = new System.Windows.Forms.Label();
			this.labelNoduleHU = new System.Windows.Forms.Label();
			this.labelLungHU = new System.Windows.Forms.Label();
			this.numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownThickness = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownFieldOfView = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownDiameter = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownNoduleHU = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownLungHU = new System.Windows.Forms.NumericUpDown();
			this.buttonScan = new System.Windows.Forms.Button();
			this.buttonRandomScan = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThickness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFieldOfView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDiameter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoduleHU)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLungHU)).BeginInit();
			this.SuspendLayout();
			// 
			// scoutView
			// 
			this.scoutView.Location = new System.Drawing.Point(12, 12);
			this.scoutView.Name = "scoutView";
			this.scoutView.Size = new System.Drawing.Size(296, 298);
			this.scoutView.TabIndex = 0;
			// 
			// axialViewer
			// 
			this.axialViewer.Location = new System.Drawing.Point(320, 12);
			this.axialViewer.Name = "axialViewer";
			this.axialViewer.Size = new System.Drawing.Size(512, 538);
			this.axialViewer.TabIndex = 16;
			// 
			// labelInterval
			// 
			this.labelInterval.Location = new System.Drawing.Point(12, 324);
			this.labelInterval.Name = "labelInterval";
			this.labelInterval.Size = new System.Drawing.Size(150, 20);
			this.labelInterval.Text = "Slice interval (mm)";
			// 
			// labelThickness
			// 
			this.labelThickness.Location = new System.Drawing.Point(12, 352);
			this.labelThickness.Name = "labelThickness";
			this.labelThickness.Size = new System.Drawing.Size(150, 20);
			this.labelThickness.Text = "Slice thickness (mm)";
			// 
			// labelFieldOfView
			// 
			this.labelFieldOfView.Location = new System.Drawing.Point(12, 380);
			this.labelFieldOfView.Name = "labelFieldOfView";
			this.labelFieldOfView.Size = new System.Drawing.Size(150, 20);
			this.labelFieldOfView.Text = "Field of view (mm)";
			// 
			// labelDiameter
			// 
			this.labelDiameter.Location = new System.Drawing.Point(12, 408);
			this.labelDiameter.Name = "labelDiameter";
			this.labelDiameter.Size = new System.Drawing.Size(150, 20);
			this.labelDiameter.Text = "Nodule diameter (mm)";
			// 
			// labelNoduleHU
			// 
			this.labelNoduleHU.Location = new System.Drawing.Point(12, 436);
			this.labelNoduleHU.Name = "labelNoduleHU";
			this.labelNoduleHU.Size = new System.Drawing.Size(150, 20);
			this.labelNoduleHU.Text = "Nodule HU";
			// 
			// labelLungHU
			// 
			this.labelLungHU.Location = new System.Drawing.Point(12, 464);
			this.labelLungHU.Name = "labelLungHU";
			this.labelLungHU.Size = new System.Drawing.Size(150, 20);
			this.labelLungHU.Text = "Lung HU";
			// 
			// numericUpDownInterval
			// 
			this.numericUpDownInterval.DecimalPlaces = 1;
			this.numericUpDownInterval.Location = new System.Drawing.Point(168, 322);
			this.numericUpDownInterval.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.numericUpDownInterval.Name = "numericUpDownInterval";
			this.numericUpDownInterval.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownInterval.TabIndex = 1;
			this.numericUpDownInterval.Value = new decimal(new int[] { 5, 0, 0, 0 });
			// 
			// numericUpDownThickness
			// 
			this.numericUpDownThickness.DecimalPlaces = 1;
			this.numericUpDownThickness.Location = new System.Drawing.Point(168, 350);
			this.numericUpDownThickness.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.numericUpDownThickness.Name = "numericUpDownThickness";
			this.numericUpDownThickness.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownThickness.TabIndex = 2;
			this.numericUpDownThickness.Value = new decimal(new int[] { 5, 0, 0, 0 });
			// 
			// numericUpDownFieldOfView
			// 
			this.numericUpDownFieldOfView.DecimalPlaces = 1;
			this.numericUpDownFieldOfView.Location = new System.Drawing.Point(168, 378);
			this.numericUpDownFieldOfView.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			this.numericUpDownFieldOfView.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDownFieldOfView.Name = "numericUpDownFieldOfView";
			this.numericUpDownFieldOfView.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownFieldOfView.TabIndex = 3;
			this.numericUpDownFieldOfView.Value = new decimal(new int[] { 350, 0, 0, 0 });
			// 
			// numericUpDownDiameter
			// 
			this.numericUpDownDiameter.DecimalPlaces = 1;
			this.numericUpDownDiameter.Location = new System.Drawing.Point(168, 406);
			this.numericUpDownDiameter.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.numericUpDownDiameter.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownDiameter.Name = "numericUpDownDiameter";
			this.numericUpDownDiameter.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownDiameter.TabIndex = 4;
			this.numericUpDownDiameter.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// numericUpDownNoduleHU
			// 
			this.numericUpDownNoduleHU.Location = new System.Drawing.Point(168, 434);
			this.numericUpDownNoduleHU.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
			this.numericUpDownNoduleHU.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
			this.numericUpDownNoduleHU.Name = "numericUpDownNoduleHU";
			this.numericUpDownNoduleHU.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownNoduleHU.TabIndex = 5;
			// 
			// numericUpDownLungHU
			// 
			this.numericUpDownLungHU.Location = new System.Drawing.Point(168, 462);
			this.numericUpDownLungHU.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
			this.numericUpDownLungHU.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
			this.numericUpDownLungHU.Name = "numericUpDownLungHU";
			this.numericUpDownLungHU.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownLungHU.TabIndex = 6;
			this.numericUpDownLungHU.Value = new decimal(new int[] { 800, 0, 0, -2147483648 });
			// 
			// buttonScan
			// 
			this.buttonScan.Location = new System.Drawing.Point(12, 500);
			this.buttonScan.Name = "buttonScan";
			this.buttonScan.Size = new System.Drawing.Size(80, 26);
			this.buttonScan.TabIndex = 7;
			this.buttonScan.Text = "Scan";
			this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
			// 
			// buttonRandomScan
			// 
			this.buttonRandomScan.Location = new System.Drawing.Point(100, 500);
			this.buttonRandomScan.Name = "buttonRandomScan";
			this.buttonRandomScan.Size = new System.Drawing.Size(100, 26);
			this.buttonRandomScan.TabIndex = 8;
			this.buttonRandomScan.Text = "Random Scan";
			this.buttonRandomScan.Click += new System.EventHandler(this.buttonRandomScan_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(228, 500);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(80, 26);
			this.buttonHelp.TabIndex = 9;
			this.buttonHelp.Text = "Help";
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(844, 562);
			this.Controls.Add(this.scoutView);
			this.Controls.Add(this.axialViewer);
			this.Controls.Add(this.labelInterval);
			this.Controls.Add(this.labelThickness);
			this.Controls.Add(this.labelFieldOfView);
			this.Controls.Add(this.labelDiameter);
			this.Controls.Add(this.labelNoduleHU);
			this.Controls.Add(this.labelLungHU);
			this.Controls.Add(this.numericUpDownInterval);
			this.Controls.Add(this.numericUpDownThickness);
			this.Controls.Add(this.numericUpDownFieldOfView);
			this.Controls.Add(this.numericUpDownDiameter);
			this.Controls.Add(this.numericUpDownNoduleHU);
			this.Controls.Add(this.numericUpDownLungHU);
			this.Controls.Add(this.buttonScan);
			this.Controls.Add(this.buttonRandomScan);
			this.Controls.Add(this.buttonHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "Nodule Scanner";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThickness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFieldOfView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDiameter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoduleHU)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLungHU)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion		// Windows Form Designer generated code
	}
}
