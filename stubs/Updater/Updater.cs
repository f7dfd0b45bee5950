/*
 * Stand-in for update.exe, the release updater that ApplicationUpdater.Update starts beside the
 * executable with the path of the local version XML. The real updater is a separate program
 * outside these sources; this one downloads and installs nothing. It only shows that it is the
 * stand-in and which version file it was handed.
 */
using System;
using System.Windows.Forms;

namespace Updater
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			MessageBox.Show("Updater stand-in: nothing is downloaded or installed.\r\nVersion file: " + string.Join(" ", args), "Update");
		}
	}
}
