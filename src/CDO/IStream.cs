/*
 * Declares a stream contract for file or message content, together with the enums its members use.
 * Type chooses between binary and text content, and Charset and LineSeparator apply to text.
 */
using System;
using System.IO;

namespace CDO
{
	/// <summary>
	/// Represents the stream of a file or an email message.
	/// </summary>
	public interface IStream
	{
		string Charset
		{
			get; 
			set;
		}

		ConnectModeEnum Mode
		{		
			get;
			set;
		}

		ObjectStateEnum State
		{
			get;
		}

		LineSeparatorEnum LineSeparator
		{
			get;
			set;
		}

		StreamTypeEnum Type
		{		
			get;
			set;
		}

		/// <summary>
		/// Position is an int while Size is a long, so a stream longer than int.MaxValue has
		/// offsets Position cannot hold.
		/// </summary>
		int Position
		{		
			get;
			set;
		}

		bool EOS
		{
			get;
		}

		long Size
		{
			get;
		}

		byte[] Read(int NumBytes);

		void Open(string Source,ConnectModeEnum Mode);

		void Close();

		void SkipLine();

		void Write(byte[] Buffer);

		void SetEOS();

		void CopyTo(Stream DestStream,int CharNumber);

		void Flush();

		void SaveToFile(string FileName,SaveOptionsEnum Options);

		void LoadFromFile(string FileName);

		string ReadText(int NumChars);

		void WriteText(string Data,StreamWriteEnum Options);

		void Cancel();
	}

	public enum ObjectStateEnum
	{
		adStateClosed,
		adStateOpen
	}

	public enum LineSeparatorEnum
	{
		adLF,
		adCR,
		adCRLF
	}

	public enum StreamTypeEnum
	{
		adTypeBinary,
		adTypeText
	}

	public enum SaveOptionsEnum
	{
		adSaveCreateNotExist,
		adSaveCreateOverWrite
	}

	public enum StreamWriteEnum
	{
		adWriteChar,
		adWriteLine
	}

	/// <summary>
	/// Internal to this assembly, unlike the public enums above.
	/// </summary>
	internal enum StreamFor
	{
		all,
		content_encoded,
		content_decoded,
		entire_bodypart
	}
}
