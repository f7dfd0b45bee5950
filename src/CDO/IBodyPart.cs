/*
 * Declares the body part contract in the CDO namespace: the media type and the charset of one
 * MIME part. BodyPart implements it, and Message hands its parts out through it.
 */
using System;

namespace CDO
{
	/// <summary>
	/// One part of a MIME message.
	/// </summary>
	public interface IBodyPart
	{
		/// <summary>
		/// The media type of the part, such as text/plain or multipart/mixed.
		/// </summary>
		string ContentMediaType
		{
			get;
			set;
		}

		string Charset
		{
			get;
		}
	}
}
