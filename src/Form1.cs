using System.Windows.Forms;

// Nodule Analyzer with scout view and axial view
// It simulates CT scan of a spherical phantom in CT gantry.

namespace NoduleScanner
{
	/// <summary>
	/// Interest of using this program
	/// </summary>
	public enum ReportLevel { Nothing, Summary, Detailed }

	/// <summary>
	/// Slice spacing in mm. startLocation is randomised by ScoutView.DoRandomScan to lie between 0
	/// and sliceInterval.
	/// </summary>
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
		/// <summary>
		/// Stored in HU, where -1000 is air and 0 is water.
		/// </summary>
		public short HU;				// in HU, -1000 for air, 0 for water
		public short lungHU;			// Hounsfield unit of the lung
	}
}
