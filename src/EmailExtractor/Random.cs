/*
 * Gives numbers from zero up to, excluding, a bound, via one shared generator.
 */
using System;

namespace EmailExtractor
{
	/// <summary>
	/// Random
	/// </summary>
	public class Random
	{
		private static System.Random random = new System.Random();

		public static int GetNumber(int num) 
		{
			return random.Next( num );
		}
	}
}
