/*
 * Declares the enums of the message and stream contracts that IMessage.cs and IStream.cs leave
 * out: delivery status options, MHTML flags, reference types and stream connect modes.
 */
using System;

namespace CDO
{
	/// <summary>
	/// Delivery status notification options; Message.DSNOptions always reports the default.
	/// </summary>
	public enum CdoDSNOptions
	{
		cdoDSNDefault
	}

	/// <summary>
	/// Flags for IMessage.CreateMHTMLBody, which takes them but does not read them.
	/// </summary>
	public enum CdoMHTMLFlags
	{
	}

	/// <summary>
	/// How the Reference of AddRelatedBodyPart is resolved; cdoRelatedContent is the usual one.
	/// </summary>
	public enum CdoReferenceType
	{
		cdoRelatedContent
	}

	/// <summary>
	/// The mode a Stream is opened in: read only, write only, or both.
	/// </summary>
	public enum ConnectModeEnum
	{
		adModeRead,
		adModeWrite,
		adModeReadWrite
	}
}
