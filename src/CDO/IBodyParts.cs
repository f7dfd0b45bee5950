/*
 * Declares the contract of the ordered list of child parts that a body part holds. It is
 * enumerated in order, counted, grown by Add and emptied by DeleteAll.
 */
using System;
using System.Collections;

namespace CDO
{
	/// <summary>
	/// The child parts of one body part, in order.
	/// </summary>
	public interface IBodyParts : IEnumerable
	{
		int Count
		{
			get;
		}

		/// <summary>
		/// Creates a new child part: Index -1 appends, any other value is a one-based position.
		/// </summary>
		IBodyPart Add(int Index);

		void DeleteAll();
	}
}
