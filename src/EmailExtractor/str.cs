/*
 * Static text helpers for case-insensitive search and for cutting text that follows a marker.
 */
using System;

namespace EmailExtractor
{
	/// <summary>
	/// Summary description for str.
	/// </summary>
	public class str
	{
		public static string e = string.Empty;

		public static bool con( string text, string word )
		{
			// Both sides are lower-cased, so "Hello" contains "ELL".
			return text.ToLower().IndexOf( word.ToLower() ) >= 0;
		}

		public static int ind( string text, string word )
		{
			return text.IndexOf( word );
		}

		/// <summary>
		/// Returns everything after the first startTag, or an empty string if it is absent. For
		/// example, get("a=1;b=2", "b=") returns "2".
		/// </summary>
		public static string get( string text, string startTag )
		{
			int i1 = text.IndexOf( startTag );
			if( i1 == -1 ) return str.e;
			int i2 = i1 + startTag.Length;
			return text.Substring( i2, text.Length - i2 );
		}

		public static string get( string text, string startTag, string endTag )
		{
			int i1 = text.IndexOf( startTag );
			if( i1 == -1 ) return str.e;
			int i2 = i1 + startTag.Length;
			int i3 = text.IndexOf( endTag, i2 );
			// With no end tag the rest of the text is returned. For example, "<b>hi" gives "hi".
			if( i3 == -1 ) return text.Substring( i2, text.Length - i2 );
			return text.Substring( i2, i3 - i2 );
		}

		public static string SafeCopy( string s )
		{
			// A null input becomes an empty string.
			if( s == null ) return str.e;
			return string.Copy( s );
		}
	}
}
