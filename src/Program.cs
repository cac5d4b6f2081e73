using System;
using System.Windows.Forms;

namespace NoduleScanner
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Must be called before any form is created.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Blocks until the main form closes.
			Application.Run(new Form1());
		}
	}
}
