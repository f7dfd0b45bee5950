/*
 * Prepares text for a single-quoted SQL literal.
 */
using System;
using System.Windows.Forms;

namespace EmailExtractor
{
	/// <summary>
	/// Summary description for sql.
	/// </summary>
	public class sql
	{
		public static string str( string word )
		{
			// Doubles each quote, so O'Neil becomes O''Neil.
			return word.Replace( "\'", "\'\'" );
		}
	}
}
