using System;
using System.Windows.Forms;

namespace SolreNo
{
	public static class Program
	{
		/// <summary>
		/// Nothing runs before the licence check: without a valid licence file for this device
		/// the program says so and exits.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			CECopyProtect.FormCopyProtect CopyProtect = new CECopyProtect.FormCopyProtect();
			bool Licensed = CopyProtect.CheckForValidLicenseFile(Defines.AppName, false);
			CopyProtect.Dispose();
			if (!Licensed)
			{
				MessageBox.Show("No valid licence file for this device.\n\n" + Defines.ApplicationName + " will now exit.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			GenFuncs.WriteAppNameAndVerToRegistry(Defines.AppName, Defines.AppVer);
			BLLaserScanner BarcodeScanner = new BLLaserScanner();
			Application.Run(new FormMenuMain(BarcodeScanner));
		}
	}
}
