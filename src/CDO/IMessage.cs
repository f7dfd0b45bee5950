/*
 * Declares the message contract in the CDO namespace. It covers address and header strings such as
 * From, To, CC and Subject, text and HTML bodies with their body parts, and attachments. It also
 * declares the actions that reply, forward, post or send a message. Reply, ReplyAll, Forward and
 * PostReply each return an IMessage rather than void. Date, Received, Size and MessageId have only
 * getters, so only an implementation can supply them.
 */
using System;

namespace CDO
{
	/// <summary>
	/// Priority levels in rising order of urgency. A default-initialized value of this enum is
	/// cdoPriorityNonUrgent, because that member is zero.
	/// </summary>
	public enum cdoPriorityValues
	{
		cdoPriorityNonUrgent,
		cdoPriorityNormal,
		cdoPriorityUrgent
	}

	public interface IMessage
	{
		System.DateTime Date
		{
			get;
		}

		CdoDSNOptions DSNOptions
		{
			get;
			set;
		}

		string MessageId
		{
			get;
		}

		string ReplyTo
		{
			get;
			set;
		}

		System.DateTime Received
		{
			get;
		}

		int Size
		{
			get;
		}

		string Organization
		{
			get;
			set;
		}

		string Newsgroups
		{
			get;
			set;
		}

		bool MimeFormatted
		{
			get;
			set;
		}

		string Keywords
		{
			get;
			set;
		}

		string From
		{
			get;
			set;
		}

		string Data
		{
			get;
			set;
		}

		cdoPriorityValues Priority
		{
			get;
			set;
		}

		IBodyPart AddRelatedBodyPart(string URL, string Reference, CdoReferenceType ReferenceType, string UserName, string Password);

		IBodyPart AddAttachment(string URL, string UserName, string Password);

		void CreateMHTMLBody(string URL, CdoMHTMLFlags Flags, string UserName, string Password);

		IMessage Forward();

		void Post();

		IMessage PostReply();

		IMessage Reply();

		IMessage ReplyAll();

		void Send();

		/// <summary>
		/// Returns object, so callers must cast the result to the stream type they expect.
		/// </summary>
		object GetStream();

		object GetInterface(string Interface);

		bool MDNRequested
		{
			get;
			set;
		}

		IBodyPart BodyPart
		{
			get;
		}

		IBodyPart HTMLBodyPart
		{
			get;
		}

		IBodyPart TextBodyPart
		{
			get;
		}

		bool AutoGenerateTextBody
		{
			get;
			set;
		}

		string Sender
		{
			get;
			set;
		}

		IBodyParts Attachments
		{
			get;
		}

		string HTMLBody
		{
			get;
			set;
		}

		string TextBody
		{
			get;
			set;
		}

		string To
		{
			get;
			set;
		}

		string Subject
		{
			get;
			set;
		}

		string FollowUpTo
		{
			get;
			set;
		}

		string CC
		{
			get;
			set;
		}

		string BCC
		{
			get;
			set;
		}

	}
}
