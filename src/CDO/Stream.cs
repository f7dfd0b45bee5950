/*
 * Gives an ADO-style stream over an in-memory buffer: text or binary type, a charset, a line
 * separator and a connect mode. InitializeWithRef loads a body part's content into the buffer
 * (decoded, transfer-encoded, or the whole MIME text), and Flush writes the buffer back to that
 * body part. Text operations decode the bytes after Position into a string, cut it, then re-encode
 * the kept text to learn how many bytes to advance. That way Position always counts bytes in the
 * current charset. Open, LoadFromFile and Load fill the buffer from a file or an array, and
 * SaveToFile writes it out.
 */
using System;
using System.Text;
using System.IO;

namespace CDO
{
	public class Stream : IStream
	{
		/// <summary>
		/// All content lives in this buffer; Position, Size and EOS read it directly.
		/// </summary>
		MemoryStream	stream;
		private StreamTypeEnum type = StreamTypeEnum.adTypeText;
		private IMessage msg;
		/// <summary>
		/// ForWhat and bodyPart are set only by the BodyPart overload of InitializeWithRef; Flush
		/// uses them to choose where the bytes go back.
		/// </summary>
		private StreamFor ForWhat;
		private BodyPart bodyPart;
		private string charset;
		private ConnectModeEnum mode;
		private LineSeparatorEnum lineSeparator;
		
		/// <summary>
		/// Starts empty, as text, in utf-8, with CRLF and in read mode, so Write and SetEOS throw
		/// until Mode is changed.
		/// </summary>
		public Stream()
		{
			stream = new MemoryStream();
			type = StreamTypeEnum.adTypeText;
			charset = "utf-8";
			lineSeparator = LineSeparatorEnum.adCRLF;
			mode = ConnectModeEnum.adModeRead;
		}

		/// <summary>
		/// The returned array always has NumBytes entries; when fewer bytes remain, the trailing
		/// entries stay zero and Position stops at the end.
		/// </summary>
		public Byte[] Read (int NumBytes)
		{
			Byte [] data;
			if (mode != ConnectModeEnum.adModeWrite)
			{
				data = new Byte[NumBytes];
                stream.Read(data, 0, NumBytes);
				return data;
			}
			else
				throw new System.InvalidOperationException("Connection mode is only for writing.");
		}

		/// <summary>
		/// Copies the whole file into the buffer at offset 0, rewinds and takes Mode. The file is
		/// closed at once, so later writes stay in memory.
		/// </summary>
		public void Open (string Source,ConnectModeEnum Mode)
		{
			FileStream f = null;
			if (Mode == ConnectModeEnum.adModeRead)
				f = new FileStream (Source,FileMode.Open,FileAccess.Read);
			else if (Mode == ConnectModeEnum.adModeReadWrite)
				f = new FileStream (Source,FileMode.Open,FileAccess.ReadWrite);
			else if (Mode == ConnectModeEnum.adModeWrite)
				f = new FileStream (Source,FileMode.Open,FileAccess.ReadWrite);

			try
			{
				Byte [] data = new Byte[f.Length];
				f.Read(data,0,data.Length);
				stream.Position = 0;
				stream.Write(data,0,data.Length);
				stream.Position = 0;
			}
			finally
			{
				f.Close();
			}
			mode = Mode;
		}		

		public void Close()
		{
			stream.Close();
		}

		public void SkipLine()
		{
			if (Type == StreamTypeEnum.adTypeBinary)
				throw new System.InvalidOperationException("Stream is binary.");

			if (Mode == ConnectModeEnum.adModeWrite)
				throw new System.InvalidOperationException("Connection mode is only for writing.");

			// Reads the rest of the buffer, then restores Position so that only the computed byte
			// count below moves it.
			Byte[] Buff = new Byte[(int)stream.Length-stream.Position];
			int lCurPos = this.Position;
			
			stream.Read(Buff,0,Buff.Length);

			this.Position = lCurPos;
			Encoding enc = System.Text.Encoding.GetEncoding(Charset);
			string sStreamContent = System.Text.Encoding.Unicode.GetString(System.Text.Encoding.Convert(enc,System.Text.Encoding.Unicode,Buff));

			// Cuts the decoded text at the first match of a separator string chosen by
			// LineSeparator. If none matches, the whole remainder is kept and Position moves to
			// the end.
			if (this.LineSeparator == LineSeparatorEnum.adCRLF)
			{
				Byte [] separatorBytes = new Byte[2]{13,10};
				string separator = System.Text.Encoding.ASCII.GetString(separatorBytes);
				if (sStreamContent.IndexOf(separator) > -1 )
					sStreamContent = sStreamContent.Substring(0,sStreamContent.IndexOf(separator) + 2);

				// The advance is the kept text's length in Charset bytes, not in characters: in
				// utf-8, "é" is one character but moves Position by 2.
				this.Position += System.Text.Encoding.Convert(System.Text.Encoding.Unicode,enc,System.Text.Encoding.Unicode.GetBytes(sStreamContent)).Length;
			}
			else if (this.LineSeparator == LineSeparatorEnum.adCR)
			{
				Byte [] separatorBytes = new Byte[1]{13};
				string separator = System.Text.Encoding.ASCII.GetString(separatorBytes);
				if (sStreamContent.IndexOf(separator) > -1 )
					sStreamContent = sStreamContent.Substring(0,sStreamContent.IndexOf(separator)+1);
				this.Position += System.Text.Encoding.Convert(System.Text.Encoding.Unicode,enc,System.Text.Encoding.Unicode.GetBytes(sStreamContent)).Length;
			}
			else
			{
				Byte [] separatorBytes = new Byte[1]{10};
				string separator = System.Text.Encoding.ASCII.GetString(separatorBytes);
				if (sStreamContent.IndexOf(separator) > -1 )
					sStreamContent = sStreamContent.Substring(0,sStreamContent.IndexOf(separator)+1);
				this.Position += System.Text.Encoding.Convert(System.Text.Encoding.Unicode,enc,System.Text.Encoding.Unicode.GetBytes(sStreamContent)).Length;
			}
		}

		/// <summary>
		/// Writes raw bytes at the current Position, overwriting any bytes already there and
		/// growing the buffer as needed.
		/// </summary>
		public void Write (Byte[] Buffer)
		{
			if (this.mode == ConnectModeEnum.adModeRead)
				throw new System.InvalidOperationException("Connection mode is only for reading.");
			
			stream.Write(Buffer,0,Buffer.Length);
		}

		public void SetEOS()
		{
			if (this.mode == ConnectModeEnum.adModeRead)
				throw new System.InvalidOperationException("Connection mode is only for reading.");

			// Truncates the buffer at Position, dropping everything after it.
			stream.SetLength(this.Position);
		}

		/// <summary>
		/// Checks the destination's mode and type first, then copies from this stream's Position. A
		/// binary destination receives CharNumber bytes, or all remaining ones for -1.
		/// </summary>
		public void CopyTo (Stream DestStream,int CharNumber)
		{
			if (DestStream.mode != ConnectModeEnum.adModeWrite && DestStream.mode != ConnectModeEnum.adModeReadWrite)
				throw new System.InvalidOperationException("Connection mode is only for writing.");

			if (Type == StreamTypeEnum.adTypeBinary && DestStream.Type == StreamTypeEnum.adTypeText)
				throw new System.InvalidOperationException("Invalid operation.Can not copy binary data to text data.");

			if (DestStream.Type == StreamTypeEnum.adTypeBinary)
			{
				if (CharNumber == -1 || CharNumber > (stream.Length-stream.Position))
				{
					Byte [] data = new Byte[(int)(stream.Length-stream.Position)];
				    stream.Read(data,0,data.Length);
				    DestStream.Write(data);
				}
				else
				{
					Byte [] data = new Byte[CharNumber];
				    stream.Read(data,0,data.Length);
				    DestStream.Write(data);
				}
			}
			else
			{
				Encoding encSource = System.Text.Encoding.GetEncoding(Charset);
				Encoding encDest = System.Text.Encoding.GetEncoding(DestStream.Charset);

                Byte[] Buff = new Byte[stream.Length - stream.Position];
                int lCurPos = this.Position;
                stream.Read(Buff, 0, Buff.Length);
                this.Position = lCurPos;
                string sourceStreamContent = System.Text.Encoding.Unicode.GetString(System.Text.Encoding.Convert(encSource, System.Text.Encoding.Unicode, Buff));
				if (sourceStreamContent.Length > CharNumber && CharNumber != -1)
					sourceStreamContent = sourceStreamContent.Substring(0,CharNumber);

                this.Position += System.Text.Encoding.Convert(System.Text.Encoding.Unicode, encSource, System.Text.Encoding.Unicode.GetBytes(sourceStreamContent)).Length;

				//convert it accordingly.
				Byte[] b = System.Text.Encoding.Convert(encSource,encDest,System.Text.Encoding.Convert(System.Text.Encoding.Unicode,encSource,System.Text.Encoding.Unicode.GetBytes(sourceStreamContent)));
				DestStream.Write(b);
			}
		}

		/// <summary>
		/// Reads the whole buffer from offset 0, which leaves Position at the end, and stores it
		/// back on the bound body part through BodyPart.EncodeInContentTransferEncoding.
		/// Content_decoded uses the part's own transfer encoding and is skipped when none is set.
		/// The other two cases use "7bit" and write content or mimeBody.
		/// </summary>
		public void Flush()
		{

			Byte [] data = new Byte[stream.Length];		
			stream.Position = 0;
			stream.Read(data,0,data.Length);

			if (ForWhat == StreamFor.content_decoded)
			{
				if (bodyPart.content_transfer_encoding != null)
				{
					if (bodyPart.content_transfer_encoding.Length > 0)
					{
						bodyPart.content = BodyPart.EncodeInContentTransferEncoding(data,bodyPart.content_transfer_encoding);
					}
				}	
			}
			if (ForWhat == StreamFor.content_encoded)
			{
				bodyPart.content = BodyPart.EncodeInContentTransferEncoding(data,"7bit");
			}
			if (ForWhat == StreamFor.entire_bodypart)
			{
				if (this.bodyPart is Message)
				{
					this.bodyPart.mimeBody = BodyPart.EncodeInContentTransferEncoding(data,"7bit");
				}
				else
				{
					bodyPart.mimeBody = BodyPart.EncodeInContentTransferEncoding(data,"7bit");
				}
			}
			stream.Flush();
		}

		/// <summary>
		/// Starts an empty read-write text buffer whose charset comes from the message's BodyPart.
		/// </summary>
		internal void InitializeWithRef(Message msg, StreamFor forwhat,bool binary)
		{
			this.msg = msg;
			
			stream = new MemoryStream();
			this.type = StreamTypeEnum.adTypeText;
			this.charset = msg.BodyPart.Charset;
			this.lineSeparator = LineSeparatorEnum.adCRLF;
			this.mode = ConnectModeEnum.adModeReadWrite;
		}

		/// <summary>
		/// Fills the buffer from bodyPartt according to forwhat, rewinds to 0, and makes the stream
		/// read-write with CRLF.
		/// </summary>
		internal void InitializeWithRef(BodyPart bodyPartt,StreamFor forwhat,bool binary=false)
		{
			ForWhat = forwhat;
			this.bodyPart = bodyPartt;
			stream = new MemoryStream();

			if (binary)
				type = StreamTypeEnum.adTypeBinary;
			else
				type = StreamTypeEnum.adTypeText;

			if (forwhat == StreamFor.content_decoded)
			{    
				// With no transfer encoding on the part, nothing is loaded and the decoded stream
				// starts empty.
				if (bodyPart.content_transfer_encoding != null)
				{
					if (bodyPart.content_transfer_encoding.Length > 0)
					{
						byte[] decodedContent = bodyPart.DecodeFromContentTransferEncoding(bodyPart.content,bodyPart.content_transfer_encoding);
						if (decodedContent != null)
						{
							stream.Write(decodedContent,0,decodedContent.Length);    
							stream.Position = 0;
						}
					}
				}
			}
		
			if (forwhat == StreamFor.content_encoded)
			{
				byte[] encodedContent = bodyPart.DecodeFromContentTransferEncoding(bodyPart.content,"7bit");
				if (encodedContent != null)
				{
					stream.Write(encodedContent,0,encodedContent.Length);
					stream.Position = 0;
				}
			}

			if (forwhat == StreamFor.entire_bodypart)
			{
				if (bodyPart is Message)
				{
					object data = ((Message)bodyPart).Data;
					byte[] content = bodyPart.DecodeFromContentTransferEncoding(bodyPart.mimeBody,"7bit");
					if (content != null)
					{
						this.stream.Write(content,0,content.Length);
						this.stream.Position = 0;
					}
				}
				else
				{
					byte[] content = bodyPart.DecodeFromContentTransferEncoding(this.bodyPart.mimeBody,"7bit");
					if (content != null)
					{
						stream.Write(content,0,content.Length);
						stream.Position = 0;
					}
				}
			}

			// The charset is set after loading, straight on the field; us-ascii is used unless the
			// part names a non-empty charset.
			this.charset = "us-ascii";
			if (bodyPart.Charset != null)
			{
				if (bodyPart.Charset.Length > 0)
					this.charset = bodyPart.Charset;
			}

			this.lineSeparator = LineSeparatorEnum.adCRLF;
			this.mode = ConnectModeEnum.adModeReadWrite;
		}

		/// <summary>
		/// The whole buffer is written whatever Position is. Without adSaveCreateOverWrite,
		/// FileMode.CreateNew throws if the file already exists.
		/// </summary>
		public void SaveToFile(string FileName,SaveOptionsEnum Options)
		{
			FileStream fstream;

			if (Options == SaveOptionsEnum.adSaveCreateOverWrite)
				fstream = new FileStream(FileName,FileMode.Create);
			else
				fstream = new FileStream(FileName,FileMode.CreateNew);

			stream.WriteTo(fstream);
			fstream.Close();
		}

		/// <summary>
		/// Replaces the buffer with the file's bytes and rewinds to 0.
		/// </summary>
		public void LoadFromFile(string FileName)
		{			
			FileStream fstream = new FileStream(FileName,FileMode.Open,FileAccess.Read);
			try
			{
				Byte [] buffer = new byte[fstream.Length];
				fstream.Read(buffer,0,buffer.Length);
				stream.SetLength(0);
				stream.Write(buffer,0,buffer.Length);
				stream.Position = 0;
			}
			finally
			{
				fstream.Close();
			}
		}

        /// <summary>
        /// Replaces the buffer with buffer's bytes and rewinds to 0.
        /// </summary>
        public void Load(Byte[] buffer)
        {
            stream.SetLength(0);
            stream.Write(buffer, 0, buffer.Length);
            stream.Position = 0;
        }

        /// <summary>
        /// Decodes everything after Position, keeps at most NumChars characters (all of them for
        /// -1), and advances Position by their byte length in Charset. For utf-8 "héllo" and
        /// NumChars 3, "hél" is returned and Position moves by 4.
        /// </summary>
        public string ReadText(int NumChars)
		{
			if (mode == ConnectModeEnum.adModeWrite)
				throw new System.InvalidOperationException("Connection mode is only for writing.");

			if (this.Type == StreamTypeEnum.adTypeText)
			{
                Byte[] Buff = new Byte[stream.Length - stream.Position];
                int lCurPos = this.Position;
                stream.Read(Buff, 0, Buff.Length);
                this.Position = lCurPos;
                Encoding enc = System.Text.Encoding.GetEncoding(Charset);
                string sStreamContent = System.Text.Encoding.Unicode.GetString(System.Text.Encoding.Convert(enc, System.Text.Encoding.Unicode, Buff));
				if (sStreamContent.Length > NumChars && NumChars != -1)
					sStreamContent = sStreamContent.Substring(0,NumChars);

                this.Position += System.Text.Encoding.Convert(System.Text.Encoding.Unicode, enc, System.Text.Encoding.Unicode.GetBytes(sStreamContent)).Length;
                return enc.GetString(System.Text.Encoding.Convert(System.Text.Encoding.Unicode, enc, System.Text.Encoding.Unicode.GetBytes(sStreamContent)));
			}
			else
				throw new System.InvalidOperationException("Can not read text from binary stream.");
		}

		public void WriteText(String Data, StreamWriteEnum Options)
		{
			if (mode == ConnectModeEnum.adModeRead)
				throw new System.InvalidOperationException("Connection mode is only for reading.");
            
			if (this.Type == StreamTypeEnum.adTypeText)
			{
				Encoding ownCharset = System.Text.Encoding.GetEncoding(Charset);
				// With adWriteLine, the separator characters for LineSeparator are appended to
				// Data before encoding.
				if (Options == StreamWriteEnum.adWriteLine)
				{
					if (lineSeparator == LineSeparatorEnum.adCR)
					{
						Byte[] d = {13};
						Data += ownCharset.GetString(System.Text.Encoding.Convert(System.Text.Encoding.ASCII,ownCharset,d));
					}
					else if (this.lineSeparator == LineSeparatorEnum.adLF)
					{
						Byte[] d = {10};
						Data += ownCharset.GetString(System.Text.Encoding.Convert(System.Text.Encoding.ASCII,ownCharset,d));
					}
					else
					{
						Byte[] d = {13,10};
						Data += ownCharset.GetString(System.Text.Encoding.Convert(System.Text.Encoding.ASCII,ownCharset,d));
					}
				}

				// Encodes with Charset and writes at Position, overwriting existing bytes: "hi"
				// with adWriteLine and CRLF writes 4 bytes in utf-8.
				Byte[] b = ownCharset.GetBytes(Data);
				stream.Write(b,0,b.Length);
			}
			else
				throw new System.InvalidOperationException("Can not write text to binary stream.");
		}
		public void Cancel()
		{
		}

		/// <summary>
		/// If the position is at the beginning of the stream Charset property sets the Charset of this stream.
		/// </summary>
		public string Charset
		{
			// The check applies because Position is a byte offset in the current charset, so
			// switching charsets mid-stream would misalign it.
			set
			{
				if (this.Position != 0)
					throw new System.InvalidOperationException("Can not change charset if position is not at the beginning of the stream.");
				charset = value;
			}
			get{return charset;}
		}
		
		/// <summary>
		/// Returns the mode in which this stream is opened.
		/// </summary>
		public ConnectModeEnum Mode
		{
			set{mode = value;}
			get{return mode;}
		}
		
		/// <summary>
		/// Always return open.
		/// </summary>
		public ObjectStateEnum State{get{return ObjectStateEnum.adStateOpen;}}
		
		/// <summary>
		/// If the position is at the beginning of the stream LineSeparator proeprty sets the LineSeparatore for this stream.
		/// </summary>
		public LineSeparatorEnum LineSeparator
		{
			set
			{
				if (this.Position != 0)
					throw new System.InvalidOperationException("Can not change line separator if position is not at the beginning of the stream.");
				lineSeparator = value;
			}
			get{return lineSeparator;}
		}

		/// <summary>
		/// Type can only be changed while the position is at the beginning of the stream.
		/// </summary>
		public StreamTypeEnum Type
		{
			// Setting the same type is always allowed; changing it after Position has moved
			// throws.
			set{if (value != type && this.Position > 0)throw new System.Exception("Invalid operation");type = value;}
			get{return type;}
		}
		/// <summary>
		/// Position is cast to int, so offsets are treated as 32-bit.
		/// </summary>
		public int Position
		{
			get{return (int)stream.Position;}
			set{stream.Position = value;}
		}

		/// <summary>
		/// EOS is true at the end of the buffer, and also when it is empty.
		/// </summary>
		public bool EOS{get{return stream.Position == stream.Length;}}
		public long Size{get{return stream.Length;}}
	}
}
