/*
 * Removes repeated entries, keeping first occurrences in order, and joins the rest with commas;
 * the string-array overload also skips empty strings, and CalculateArrayCount counts non-empty
 * ones.
 */
using System;

namespace EmailExtractor
{
	/// <summary>
	/// Summary description for StringTools.
	/// </summary>
	public class StringTools
	{
		/// <summary>
		/// Contains compares with Equals, so strings match by value and case; e.g. {"a","b","a"}
		/// gives "a,b".
		/// </summary>
		public static string RemoveDuplicates(System.Collections.ArrayList arr)
		{
			System.Collections.ArrayList newArray = new System.Collections.ArrayList();

			for(int i = 0; i < arr.Count; i++)
				if (!newArray.Contains(arr[i]))
					newArray.Add(arr[i]);

			return ConvertToString(newArray);
		}

		public static string RemoveDuplicates(string[] str)
		{
			System.Collections.ArrayList newArray = new System.Collections.ArrayList();
			for(int i = 0; i < str.Length; i++)
				if (!newArray.Contains(str[i]) && str[i].Length > 0)
					newArray.Add(str[i]);

			return ConvertToString(newArray);
		}

		private static string ConvertToString(System.Collections.ArrayList arr)
		{
			string[] stringArray = null;
			string output = "";

			try
			{
				// A non-string element makes ToArray throw, so the result is empty.
				stringArray = (string[]) arr.ToArray(typeof(System.String));
				output = String.Join(",", stringArray);
			}
			catch 
			{
			}

			return output.Trim();
		}

		public static int CalculateArrayCount(string[] array)
		{
			int count = 0;
			for(int i = 0; i < array.Length; i++)
				if (array[i].Length != 0)
					count++;

			return count;
		}
	}
}
