/*
 * Shared static strings for confirmations and file dialog filters.
 */
using System.Reflection.Emit;
using System.Resources;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;

namespace EmailExtractor
{
	/// <summary>
	/// Summary description for std.
	/// </summary>
	public class std
	{
		public static string AreYouSure = "Are you sure?";
		/// <summary>
		/// The filter for plain text files, with an all-files choice.
		/// </summary>
		public static string TextFilesFilter = "Text file (*.txt)|*.txt|All files (*.*)|*.*";
		/// <summary>
		/// Offers .txt, .lst and .csv as separate choices, plus all files.
		/// </summary>
		public static string TextFilesFilterExt = "Text files (*.txt)|*.txt|Lists (*.lst)|*.lst|Comma separated (*.csv)|*.csv|All files (*.*)|*.*";

		public std( )
		{
		}
	}
}
