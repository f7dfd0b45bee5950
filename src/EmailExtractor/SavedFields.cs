/*
 * Bit flags naming which fields to save; values combine with |, so Email | Url gives 5, and None
 * is zero.
 */
using System;

namespace EmailExtractor
{
	[Flags]
	public enum SavedFields
	{
		None = 0,
		Email = 1,
		Name = 2,
		Url = 4
	}
}
