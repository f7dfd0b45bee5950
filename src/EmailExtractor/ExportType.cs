/*
 * Flags enum whose Excel member is zero, so Excel is what an unset value holds, while Text uses
 * the bit value 2.
 */
using System;

namespace EmailExtractor
{
	[Flags]
	public enum ExportType
	{
		Excel = 0,
		Text = 2
	}
}
