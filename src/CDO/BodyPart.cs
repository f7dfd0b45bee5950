/*
 * Models a tree of MIME parts in which each BodyPart keeps its header values in public fields, its
 * body text in content, and its children in a CBodyParts list that shares the same Message and
 * links back to the owner through parent. Reading Data walks the tree through BuildMimeBody,
 * passing a nesting level that feeds boundary names and decides where the Message-wide X headers
 * go. Assigning Data runs the reverse path: the part is cleared, its headers are scanned, and each
 * boundary-delimited segment is fed recursively into the Data setter of a freshly appended child.
 * The encoding switches convert between raw bytes and the text form kept in content, returning
 * null rather than throwing on an unknown name or bad input.
 */
using System;

namespace CDO
{
	[Serializable]
	public class BodyPart: IBodyPart
	{
		/// <summary>
		/// Uppercase hex digits indexed by a nibble value; EncodeInQuotedPrintable uses it to build
		/// =XX escapes.
		/// </summary>
		private static char[] base16={'0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F'};

		public string filename;
		/// <summary>
		/// Any non-empty value makes BuildMimeBody write this leaf as an attachment with name and
		/// filename parameters.
		/// </summary>
		public string content_disposition;
		public string content_location;
		public string content_type;
		/// <summary>
		/// Body text kept exactly as it appears in the MIME source, still in its transfer encoding;
		/// BuildMimeBody writes it out unchanged and the Data setter stores the text after the
		/// header block here.
		/// </summary>
		public string content;
		/// <summary>
		/// Children of this part; a non-empty list makes BuildMimeBody emit this part as multipart
		/// with a generated boundary.
		/// </summary>
		protected BodyPart.CBodyParts bodyParts;
		/// <summary>
		/// Owning part; set by CBodyParts.Add and AddExistingBody, cleared by ClearFields, and
		/// preserved across a Data assignment.
		/// </summary>
		protected IBodyPart parent;
		public IBodyPart Parent{get {return parent;}}

		/// <summary>
		/// Message whose Notification, Priority, XLoop and FEAXLoop values InsertXFields writes; it
		/// is passed on to every child created through the collection.
		/// </summary>
		public Message Message;

		public BodyPart(Message Message)
		{
			this.Message = Message;
			// Children created through this list get the same Message and this part as their
			// parent.
			bodyParts = new CBodyParts(this.Message,this);

		}

		public IBodyPart AddBodyPart(int Index)
		{
			// Index -1 appends; any other value is a one-based position, so 1 inserts at the
			// front.
			return bodyParts.Add(Index);
		}

		public void SaveToFile(string FileName)
		{

		}

		public object GetEncodedContentStream()
		{
			Stream Output = new Stream();
			// A null type, or one without the substring "text" anywhere in it, takes the second
			// branch, which passes an extra true flag.
			if(content_type!=null && content_type.IndexOf("text")!=-1) 
			{
				Output.InitializeWithRef(this,StreamFor.content_encoded );
			}
			else 
			{
				Output.InitializeWithRef(this,StreamFor.content_encoded,true);
			}
			return Output;
		}

		public object GetDecodedContentStream()
		{
			Stream Output = new Stream();
			if(content_type!=null && content_type.IndexOf("text")!=-1) 
			{
				Output.InitializeWithRef(this,StreamFor.content_decoded );
			}
			else
			{

				Output.InitializeWithRef(this,StreamFor.content_decoded,true);
			}
			return Output;

		}

		public object GetStream()
		{
			Stream Output = new Stream();
			Output.InitializeWithRef(this,StreamFor.all);
			return Output;
		}


		public string GetFieldParameter(string FieldName, string Parameter)
		{
		   throw new NotImplementedException("Not implemented");
		}

		public object GetInterface(string Interface)
		{
			Type t = Type.GetType(Interface);
			// IMessage is returned only when this instance actually is a Message; any name other
			// than the two handled ones raises ArgumentException.
			if(this is Message && Interface.Equals("IMessage"))
			{
				return this;
			}
			else if(Interface.Equals("IBodyPart"))
			{
				return this;
			}
			else
				throw new ArgumentException();

		}

		public string ContentClassName
		{
			get
			{
				throw new NotImplementedException("Deprecated (not used).");
			}
			set
			{
				throw new NotImplementedException("Deprecated (not used).");
			}
		}

		public string ContentClass
		{
			get 
			{
				return "";
			}
			set
			{
			}
		}

		public string FileName
		{
			get
			{
				return filename;
			}
		}

		public void SetfilenameHeaderFromContentlocationHeader()
		{
			// Keeps what follows the last '/', then the last '\', then the last ':', so
			// "mid:part/img.gif" gives "img.gif" and "C:\dir\a.txt" gives "a.txt";
			// content_location must be set before the call.
			string valuee="";
			string[] splitt = content_location.Split("/".ToCharArray());
			valuee = splitt[splitt.Length-1];
			splitt = valuee.Split("\\".ToCharArray());
			valuee = splitt[splitt.Length-1];
			splitt = valuee.Split(":".ToCharArray());
			valuee = splitt[splitt.Length-1];
			filename = valuee;
		}

		public string Content_Location
		{
			get
			{
				return content_location;
			}
		}

		/// <summary>
		/// Angle brackets are stripped when parsed and added back when written; a non-empty value
		/// on a leaf without a disposition makes BuildMimeBody emit a Content-ID header.
		/// </summary>
		public string content_id="";
		public string Content_Id
		{
			get
			{
				return content_id;
			}
		}

		/// <summary>
		/// Written as the charset parameter only for leaves that have neither a disposition nor a
		/// content id.
		/// </summary>
		public string charset = "utf-8";
		public string Charset
		{
			get
			{
				return charset;
			}
			set
			{
				charset = value;
			}
		}

		/// <summary>
		/// Emitted verbatim in the Content-Transfer-Encoding header; the name is not checked
		/// against the encoders below.
		/// </summary>
		public string content_transfer_encoding = "base64";
		public string ContentMediaType
		{
			get
			{
				return content_type;
			}
			set
			{
				content_type = value;
			}
		}
		
		public string ContentTransferEncoding
		{
			get
			{
				return content_transfer_encoding;
			}
			set
			{
				content_transfer_encoding = value;
			}
		}

		public IBodyParts BodyParts
		{
			get 
			{
				return bodyParts;
			}
		}

		/// <summary>
		/// Ordered child list of one BodyPart; it creates children with the owner's Message and
		/// parent link, and is enumerated by BuildMimeBody and ClearAllHierarchy.
		/// </summary>
		[Serializable]
		public class CBodyParts: IBodyParts, System.Collections.IEnumerable
		{
			/// <summary>
			/// Owner of the list; becomes the parent of every part created by Add.
			/// </summary>
			private IBodyPart parent;

			public Message Message;
			public CBodyParts(Message Message,BodyPart parentt)
			{
				this.Message = Message;
				this.parent = parentt;
			}

			private System.Collections.ArrayList bodyparts = new System.Collections.ArrayList();

			public System.Collections.IEnumerator GetEnumerator()
			{
				return bodyparts.GetEnumerator();
			}
			

			public void Delete(object varBP)
			{
				// Removes the first entry equal to varBP; a value not in the list is ignored.
				bodyparts.Remove(varBP);
			}


			public void DeleteAll()
			{
				bodyparts.Clear();
			}

			public IBodyPart Add(int Index)
			{
				BodyPart bPart = new BodyPart(this.Message);
				// The new part points at the owner of this collection, not at the collection
				// itself.
				bPart.parent = parent;
				// A Message owner with an empty or blank media type and no disposition becomes
				// multipart/mixed, so adding any child turns a plain message into a container.
				if(parent is Message)
				{
					if(parent.ContentMediaType==null || parent.ContentMediaType.Trim()!=null && parent.ContentMediaType.Trim().Length==0 )
					{
						if(((BodyPart)parent).content_disposition==null || ((BodyPart)parent).content_disposition.Trim()!=null && ((BodyPart)parent).content_disposition.Trim().Length==0)
						{
							parent.ContentMediaType = "multipart/mixed";
						}
					}
				}


				if(Index==-1)
				{
					bodyparts.Insert(bodyparts.Count,bPart);
					
				}
				else
				{
					// Positions are one-based: Index 1 inserts at 0. An Index of 0, or one beyond
					// Count+1, makes ArrayList.Insert throw ArgumentOutOfRangeException.
					bodyparts.Insert(Index-1,bPart);
				}
				return bPart;
			}



			public IBodyPart this[int index]
			{
				get
				{
					// Any lookup failure, such as an index out of range, yields null instead of an
					// exception.
					try
					{
						return (IBodyPart)bodyparts[index];

					}
					catch(Exception)
					{
						return null;
					}
				}

			}

			public int Count
			{
				get
				{
					return this.bodyparts.Count;
				}
			}

			public void AddExistingBody(BodyPart bp,bool RefreshParent)
			{
				// Without RefreshParent the part keeps its old parent link; duplicates are not
				// checked.
				if(RefreshParent)
					bp.parent = this.parent;
				this.bodyparts.Add(bp);
			}
		}

		public void ClearFields()
		{
			// Resets to the same defaults the field initializers give and drops the parent link;
			// bodyParts and Message are left untouched.
			this.charset = "utf-8";
			this.content = null;
			this.content_disposition = null;
			this.content_transfer_encoding = "base64";
			this.content_type = null;
			this.filename = null;
			this.content_location = null;
			this.content_id = "";
			this.parent = null;
		}

		public void ClearAllHierarchy()
		{
			// Children are cleared during enumeration and DeleteAll runs only afterwards, since
			// changing an ArrayList while enumerating it throws InvalidOperationException.
			foreach(BodyPart bp in BodyParts)
			{
				bp.ClearAllHierarchy();
			}
			BodyParts.DeleteAll();
			ClearFields();
		}

		public BodyPart CopyContent(BodyPart sr)
		{
			// Copies header fields, content and parent but not content_id or child parts; returns
			// this so the call can be chained.
			this.charset = sr.charset;
			this.content = sr.content;
			this.content_disposition = sr.content_disposition;
			this.content_transfer_encoding = sr.content_transfer_encoding;
			this.content_type = sr.content_type;
			this.filename = sr.filename;
			this.content_location = sr.content_location;
			this.parent = sr.parent;
			return this;
		}

		public void SetParent(BodyPart pr)
		{
			this.parent = pr;
		}


		

		protected byte FromHexacharToByte(char Hx)
		{
			// '0'-'9' map to 0-9 and any other char is treated as an uppercase letter, so 'C' (67)
			// gives 67-65+10 = 12.
			if(Hx >= '0' && Hx <= '9')
				return (byte)( ((byte)Hx) - 48);
			else
				return (byte)((byte)Hx - 65 + 10);
		}

		protected string FromByteToHexachar(byte b)
		{
			byte a,b1;
			string s="";
			// Splits into high and low nibbles: 200 gives a=12 and b1=8, producing "C8".
			a= (byte)(b/16);
			b1= (byte)(b-(a*16));
			if(a>=0 && a<=9)
				s = s + a.ToString();
			else
				s= s+ (Convert.ToChar(a-10+65)).ToString();


			if(b1>=0 && b1<=9)
				s= s+ (b1).ToString();
			else
				s= s+ (Convert.ToChar(b1-10+65)).ToString();

			return s;
		}

		private static string EncodeInQuotedPrintable(byte[] arrb)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			byte b=0;
			byte bb=0;
			// line counts characters on the current output line; bb holds the last emitted
			// character and is set to 10 after each soft break so the whitespace test below cannot
			// fire at a line start.
			int line=0;

			for(int i1=0;i1<arrb.Length;i1++)
			{
				b = arrb[i1];
				// Printable ASCII except '=' (61), plus tab, passes through literally; every other
				// byte, including CR and LF, becomes an =XX escape, so the output carries only
				// soft line breaks. Byte 200 becomes "=C8".
				if( (b>31 && b<61) || (b>61 && b<127) || b==9)
				{
					// Past 60 characters, a soft break is placed where a run of spaces or tabs
					// gives way to a non-blank character, so lines tend to wrap after a word
					// rather than inside it.
					if(line>(70-10))
						if((bb == ' ') || (bb=='\t') )
							if((b != ' ')  && (b != '\t'))
							{
								sb.Append('=');
								sb.Append('\r');
								sb.Append('\n');
								line =0;
								bb=10;
							}

					// A '.' at the start of a line is escaped instead of written literally, so no
					// encoded line begins with a bare period.
					if(line==0 && b=='.')
					{
						sb.Append('=');
						int hexpart= (b >>4)&0xF;
						sb.Append(base16[hexpart]);
						hexpart = (b & 0xF);
						sb.Append(base16[(b&0xF)]);
						line +=3;
						bb = (byte)base16[b % 16];
					}
					else
					{
						sb.Append((char)b);
						line++;
						bb=b;
					}
				}
				
				else
				{
					sb.Append('=');
					int hexpart = (b >>4)&0xF;
					sb.Append(base16[hexpart]);
					hexpart = (b & 0xF);
					sb.Append(base16[(b&0xF)]);
					line += 3;
					bb = (byte)(base16[b % 16]);
				}
				
				// Once a line reaches 70 characters a soft break is forced, even mid-word; an
				// escape is never split because the check runs after a whole =XX is appended.
				if(line>=70)
				{
					sb.Append('=');
					sb.Append('\r');
					sb.Append('\n');
					line =0;
					bb = 10;
				}
			}
			return sb.ToString();

		}

		private byte[] DecodeQuotedPrintable(string encPrintable)
		{
			int ArraySize = 100;
			byte [] outbyte = new byte[ArraySize];
			int i=0;
			int j =0;

			// Soft line breaks carry no data and are removed before decoding.
			encPrintable = encPrintable.Replace("="+'\r'+'\n',"");
				
			// Stops two characters short so encPrintable[j+2] always exists; the remaining tail is
			// copied byte for byte by the loop below. For "A=C8B" this loop yields 65 and 200 and
			// ends with j=4, then the second loop adds 66.
			for( j=0;j<encPrintable.Length-2;j++)
			{
				// The buffer grows by 100 bytes whenever it is full and is trimmed to the used
				// length i at the end.
				if(i==outbyte.Length)
				{
					byte [] tmpbyte = new Byte[outbyte.Length+ArraySize];
					outbyte.CopyTo(tmpbyte,0);
					outbyte = tmpbyte;
				}
				if(encPrintable[j]=='=')
				{
					// Two hex digits combine as high*16+low, so "=C8" gives 12*16+8 = 200; j then
					// skips past both digits.
					outbyte[i] = (byte)(FromHexacharToByte(encPrintable[j+1])*16 + FromHexacharToByte(encPrintable[j+2]));
					j = j+2;
					i++;
				}
				else
				{
					outbyte[i] = (byte)encPrintable[j];
					i++;
				}
							
			}
			for(int k=j;k<encPrintable.Length;k++)
			{
				if(i==outbyte.Length)
				{
					byte [] tmpbyte = new Byte[outbyte.Length+ArraySize];
					outbyte.CopyTo(tmpbyte,0);
					outbyte = tmpbyte;
				}
				outbyte[i] = (byte)encPrintable[k];
				i++;
			}
			byte [] outbyte2 = new byte[i];
			for(int b1=0;b1<outbyte2.Length;b1++)
			{
				outbyte2.SetValue(outbyte.GetValue(b1),b1);
			}
			outbyte= outbyte2;
			
			return outbyte;
		}

		private static string EncodeInQuotedPrintable2(byte[] bytes)
		{
			// Works on text rather than bytes: the input is first read as ASCII, and each
			// character that needs escaping is re-encoded through ISO-8859-1 to get its byte
			// values.
			string InData = System.Text.Encoding.ASCII.GetString(bytes);
			string Encoding= "ISO-8859-1";
			char[] NewLine= Environment.NewLine.ToCharArray();
			char[]Data=InData.ToCharArray();
			char c;
			System.Text.StringBuilder retValue= new System.Text.StringBuilder();
			System.Text.StringBuilder sbLine= new System.Text.StringBuilder();
			bool bNewLine= false;
			System.Text.Encoding encEncoding= System.Text.Encoding.GetEncoding(Encoding);

			for (int i= 0; i < InData.Length; i++)
			{
				c= Data[i];
				// A sequence matching Environment.NewLine becomes a hard CRLF line end; a first
				// newline character not followed by the rest of the sequence is escaped instead.
				if ((c == NewLine[0]) && (i <= (InData.Length - NewLine.Length)))
				{
					if (InData.Substring(i, NewLine.Length) == Environment.NewLine)
					{
						if (sbLine.Length > 0)
						{
							// A space or tab right before a line end is rewritten as =20 or =09 so
							// it is not lost as trailing whitespace.
							if (Data[i - 1] == ' ')
							{
								sbLine.Remove((sbLine.Length - 1), 1);
								sbLine.Append("=20");
							}
							else if (Data[i - 1] == '\t')
							{
								sbLine.Remove((sbLine.Length - 1), 1);
								sbLine.Append("=09");
							}
						}
						bNewLine= true;
						// Skips the rest of the newline sequence; the loop's own increment moves
						// past its last character.
						i+= (NewLine.Length - 1);
					}
					else
					{
						sbLine.Append("=0" + System.Convert.ToString((byte) c, 16).ToUpper());
					}
				}
				else if (((c > 126) || ((c < 32) && (c != 9))) || (c == '='))
				{
					byte[] bc= new byte[10];
					int iCount= encEncoding.GetBytes(c.ToString(), 0, 1, bc, 0);
					for (int j= 0; j < iCount; j++)
					{
						if (bc[j] < 16)
						{
							sbLine.Append("=0" + System.Convert.ToString(bc[j], 16).ToUpper());
						}
						else
						{
							sbLine.Append("=" + System.Convert.ToString(bc[j], 16).ToUpper());
						}
					}
				}
				else
				{
					sbLine.Append(c);
				}
				// At 76 characters the line is cut at its last '=' if that lies at position 70 or
				// later, so an escape stays whole; otherwise it is cut at 74. The cut gets a soft
				// break and the remainder starts the next line.
				if (sbLine.Length >= 76)
				{
					//ADD LINE
					string curr= sbLine.ToString();
					int iPos= curr.LastIndexOf("=");
					if (iPos < 70)
					{
						iPos= 74;
					}
					retValue.Append(curr.Substring(0, iPos) + "=" + '\r' + '\n');
					sbLine= new System.Text.StringBuilder(curr.Substring(iPos));
				}
				// Hard line ends are flushed after the length check so the last piece of a long
				// line is written before its CRLF.
				if (bNewLine)
				{
					//END LINE
					retValue.Append(sbLine.ToString() + '\r' + '\n');
					sbLine= new System.Text.StringBuilder();
					bNewLine= false;
				}
			}
			retValue.Append(sbLine.ToString());
			return retValue.ToString();
		}
		
		public static byte[] ToHex(byte byteValue)
		{
			// Wraps the single byte so both overloads share one conversion.
			byte [] data = new byte[1];
			data[0] = byteValue;
			return ToHex(data);
		}


		public static byte[] ToHex(byte[] data)

		{
			char[] hexCharArray = new char[] {'0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F'};

			// Each byte yields two ASCII hex-digit bytes, high nibble first: 60 becomes the bytes
			// for "3C".
			System.IO.MemoryStream memstream = new System.IO.MemoryStream(data.Length*2);

			foreach(byte val in data)
			{

				byte [] tmp=null;

				tmp = new byte[2];

				tmp[0] = (byte)hexCharArray[(val & 0xF0) >> 4];

				tmp[1] = (byte)hexCharArray[val & 0x0F];

				memstream.Write(tmp,0,2);



			}

			return memstream.ToArray();
		}

		
		private byte[] DecodeBase64(string encbase64)
		{
			// Line breaks inserted by EncodeInBase64 are stripped; malformed input makes
			// FromBase64String throw FormatException, which DecodeFromContentTransferEncoding turns
			// into null.
			return System.Convert.FromBase64String(encbase64.Replace("\r\n",""));
		}

		private static string EncodeInBase64(byte[] arrb)
		{
			// Output is cut into 76-character lines each ending in CRLF, with a shorter remainder
			// left unterminated: 100 characters give a 76-character line, CRLF, then 24
			// characters, while exactly 152 give two terminated lines.
			string b64codeND= System.Convert.ToBase64String(arrb);
			int len= b64codeND.Length;
			System.Text.StringBuilder retValue= new System.Text.StringBuilder();
			int i1= 0;
			len++;
			for (; (i1 + 76) <= len; i1+= 76)
			{
				retValue.Append(b64codeND.Substring(i1, 76) + '\r' + '\n');
			}
			if (i1 < len)
			{
				retValue.Append(b64codeND.Substring(i1));
			}
			
			return retValue.ToString();
		}

		
		private byte[] Decode7bit(string enc7bit)
		{
			// ASCII encoding replaces characters above 127 with '?', so only 7-bit text
			// round-trips.
			return System.Text.Encoding.ASCII.GetBytes(enc7bit);
		}

		private static string EncodeIn7bit(byte[] arrb)
		{
			return System.Text.Encoding.ASCII.GetString(arrb);
		}

		private byte[] Decode8bit(string enc8bit)
		{
			// 8bit is handled as UTF-8 in both directions; the charset field is not consulted.
			return System.Text.Encoding.UTF8.GetBytes(enc8bit);
		}

		private static string EncodeIn8bit(byte[] arrb)
		{
			return System.Text.Encoding.UTF8.GetString(arrb);
		}

		public byte[] DecodeFromContentTransferEncoding(string encodingstring, string encoder)
		{
			try
			{
				// Names are matched case-insensitively after trimming, so " Base64 " selects
				// base64; an unknown name returns null and so does any exception, including one
				// from a null encoder.
				switch(encoder.ToLower().Trim())
				{
					case ("quoted-printable"):
						return DecodeQuotedPrintable(encodingstring);
					case ("base64"):
						return DecodeBase64(encodingstring);
					case ("7bit"):
						return Decode7bit(encodingstring);
					case ("8bit"):
						return Decode8bit(encodingstring);
					default:
						return null;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static string EncodeInContentTransferEncoding(byte[] array, string encoder)
		{
			try
			{				
				// Same matching as the decoder; a null result means either an unknown name or a
				// failure inside the encoder.
				switch(encoder.ToLower().Trim())
				{
					case ("quoted-printable"):
						return EncodeInQuotedPrintable(array);
					case ("base64"):
						return EncodeInBase64(array);
					case ("7bit"):
						return EncodeIn7bit(array);
					case ("8bit"):
						return EncodeIn8bit(array);
					default:
						return null;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}


		// Build a new boundary delimiter for a multipart MIME message. Knowing at
		// what level the MIME part header is at, ensures a locally unique magic
		// string. 	
		private static string GenerateBoundary(int level)
		{
			// Only the first eight of the sixteen GUID bytes are used. For level 0 the result
			// reads "----=_NextPart_000_0001_" followed by eight hex digits, a '.', and eight
			// more.
			byte[] rb = CreateRandomBlock();

			System.Text.StringBuilder result= new System.Text.StringBuilder(70);
			result.Append("----=_NextPart_");
			// level and level+1 are zero-padded to three and four digits; the random tail is what
			// keeps sibling boundaries at the same level apart.
			result.Append((System.Convert.ToString(level)).PadLeft(3, '0'));
			result.Append('_');
			result.Append((System.Convert.ToString(level+1)).PadLeft(4, '0'));
			result.Append('_');
			for (int i= 0; i < 4; i++)
				result.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:X2}", new object[]{rb[i]});
			result.Append('.');
			for (int i= 4; i < 8; i++)
				result.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:X2}", new object[]{rb[i]});
			return result.ToString();

		}

		// Create a random byte array for use in boundary delimiters.
		public static byte[] CreateRandomBlock() 
		{
			// A fresh GUID provides the random bytes; ToByteArray always returns 16.
			return System.Guid.NewGuid().ToByteArray();
		}

		/// <summary>
		/// Writes the Message-wide header lines into the outermost header block, then a blank line
		/// and the preamble text that precedes the first boundary.
		/// </summary>
		public void InsertXFields(System.Text.StringBuilder mimeB,BodyPart bp, int level)
		{
			// insert notification header
			if(Message.Notification.Length!=0)
			{
				// Notification is written verbatim as one header line followed by CRLF.
				mimeB.Append(Message.Notification+ '\r' +'\n');
			}

			// insert importance header
			if(Message.Priority == cdoPriorityValues.cdoPriorityNonUrgent)
			{
				mimeB.Append("X-Priority: 5"+ '\r'+'\n');
			}
			else if(Message.Priority == cdoPriorityValues.cdoPriorityNormal)
			{
				mimeB.Append("X-Priority: 3"+ '\r'+'\n');
			}
			else if(Message.Priority == cdoPriorityValues.cdoPriorityUrgent)
			{
				mimeB.Append("X-Priority: 1"+ '\r'+'\n');
			}
			// insert x-mailer header
			mimeB.Append("X-Mailer: \r\n");

			//Insert X-Loop header
			 
			if(Message.XLoop.Length>0)
			{
				mimeB.AppendFormat("X-Loop: {0}\r\n",Message.XLoop);
			}
 
			//Insert Responder-X-Loop header			
			if(Message.FEAXLoop.Length>0)
			{
				mimeB.AppendFormat("Responder-X-Loop: {0}\r\n",Message.FEAXLoop);
			}




			// add "this is a multipart message in MIME format"
			mimeB.Append("\r\nThis is a multi-part message in MIME format.\r\n");

		}

		/// <summary>
		/// Renders bp and, recursively, its children at level+1. The Content-Type line always ends
		/// in ';' because a tab-folded parameter line (boundary, charset or name) always follows
		/// it.
		/// </summary>
		public string BuildMimeBody(BodyPart bp, int level)
		{
			string boundary="";
			System.Text.StringBuilder mimeB= new System.Text.StringBuilder();

			// content type
			mimeB.Append("Content-Type: " +bp.content_type+";\r\n");
			
			// multipart message with boundary set to the value above
			if(bp.BodyParts.Count>0)
			{
				// Only a part with children gets a boundary; the level makes nested boundaries
				// differ from their parent's.
				boundary = GenerateBoundary(level);
				
				mimeB.Append("\tboundary=\"" + boundary+"\"\r\n");
				
				// insert message notification, importance, and other special X-header lines if at text part level 
				if(level == 0)
					InsertXFields(mimeB,bp,level);
				mimeB.Append("\r\n");
				
				// for each subordinate body part, append a boundary, build that body part then 
				// append to mime body
				foreach(BodyPart subbp in bp.BodyParts)
				{
					// Each child is preceded by "--boundary" and followed by CRLF, and the closing
					// "--boundary--" ends the list; this is the layout the Data setter splits on.
					mimeB.Append("--"+boundary+"\r\n");
					mimeB.Append(BuildMimeBody(subbp,level+1)+"\r\n");
				}
				// append ending boundary
				mimeB.Append("--"+boundary+"--\r\n");
			}
			else
			{
				//charset is applicapble only for main body
				if(((bp.content_disposition==null) || 
					((bp.content_disposition!=null) && (bp.content_disposition.Length==0))) && ((bp.content_id==null) || bp.content_id.Length==0))
				{
					mimeB.Append("\tcharset=\""+bp.charset+"\"\r\n");
					mimeB.Append("Content-Transfer-Encoding: "+bp.content_transfer_encoding+"\r\n\r\n");
				}
				else
				{
					// filename in case body is a prt or an attachment
					if((bp.content_disposition != null) && (bp.content_disposition!=null) && (bp.content_disposition.Length>0))
					{
						mimeB.Append("\tname=\""+bp.filename+"\"\r\n");
						mimeB.Append("Content-Transfer-Encoding: "+bp.content_transfer_encoding+"\r\n");
						// Any non-empty disposition is written as attachment, whatever its stored
						// value, with filename repeating the name parameter.
						mimeB.Append("Content-Disposition: attachment;\r\n\tfilename=\""+bp.filename+"\"\r\n\r\n");
					}
					else if((bp.content_id!=null) && bp.content_id.Length>0)
					{
						mimeB.Append("\tname=\""+bp.filename+"\"\r\n");
						mimeB.Append("Content-Transfer-Encoding: "+bp.content_transfer_encoding+"\r\n");
						if((bp.content_id!=null) && bp.content_id.Length>0)
						{
							mimeB.Append("Content-ID: <"+bp.content_id+">\r\n\r\n");
						}
					}
				}
				// text part or body part
				mimeB.Append(bp.content+"\r\n");
			}
			return mimeB.ToString();
		}
		
		public string mimeBody="";
		public string Data
		{
			get
			{
				// Every read rebuilds the whole tree from level 0, generating new random
				// boundaries each time, and caches the result in mimeBody.
				mimeBody = BuildMimeBody(this,0);
				return mimeBody;
			}
			set
			{
				// Input without a blank line separating headers from body is ignored entirely,
				// leaving the part unchanged.
				int splitPos = value.IndexOf("\r\n\r\n");

				if(splitPos !=-1)
				{
					// ClearFields nulls parent, so it is saved and restored around the reset; this
					// keeps a child linked to its owner while the parse recurses.
					IBodyPart oldParent = this.parent;
					this.ClearAllHierarchy();
					this.parent = oldParent; 

					mimeBody = value;
					string headersPart = value.Substring(0,splitPos);
					string contentPart = value.Substring(splitPos+4);
					// Leading and trailing CR and LF characters are trimmed from the body; folded
					// header lines are then joined with a space so each header sits on one line.
					contentPart = contentPart.Trim("\r\n".ToCharArray());
					headersPart = headersPart.Replace("\r\n"+" ",	      " ");
					headersPart = headersPart.Replace("\r\n"+"\t",      " ");

					int headerPos=0;
					int newHeaderPos=-1;
					// Walks the header block one CRLF-terminated line at a time; the last line is
					// taken when no CRLF remains, which also ends the loop.
					do
					{
						string header ="";
						newHeaderPos = headersPart.IndexOf("\r\n",headerPos);
						if(newHeaderPos!=-1 && newHeaderPos-headerPos>=0)
						{
							header = headersPart.Substring(headerPos,newHeaderPos-headerPos);
							headerPos = newHeaderPos+2;
						}
						else
						{
							header = headersPart.Substring(headerPos);
						}

						int pos = header.IndexOf(':');
						if(pos!=-1)
						{
							string NameHeader = header.Substring(0,pos);
							NameHeader = NameHeader.Trim();
							NameHeader = NameHeader.ToLower();
							string TransferEncoding="7bit";
							// Lines without ':' and header names not handled below are skipped.
							// Content-ID loses its angle brackets, so "<img1>" is stored as img1.
							if(NameHeader.Equals("content-id") )
							{
								string value1=header.Trim();
								if(pos>=-1) 
								{
									value1 = header.Substring(pos+1).Trim();
									this.content_id = value1.Trim().Trim("<>".ToCharArray());
								}

							}
							else if(NameHeader.Equals("content-type") || NameHeader.Equals("content-disposition"))
							{
								// The transfer encoding is looked up in the whole header block
								// rather than this line, so it applies whatever the header order;
								// without such a header it stays 7bit, the MIME default.
								int transferPos = headersPart.ToLower().IndexOf("content-transfer-encoding");
								if(transferPos!=-1)
								{
									transferPos +="content-transfer-encoding".Length;
									int transferPosE = headersPart.IndexOf("\r\n",transferPos);
									if( transferPos!=-1 && transferPosE-transferPos>=0)
									{
										TransferEncoding = headersPart.Substring(transferPos,transferPosE-transferPos);
									}
									else
									{
										TransferEncoding = headersPart.Substring(transferPos);
									}
									if(TransferEncoding.IndexOf(":")!=-1) TransferEncoding = TransferEncoding.Substring(TransferEncoding.IndexOf(":")+1);
									TransferEncoding = TransferEncoding.Trim();
								}

								if(NameHeader.Equals("content-type"))
								{
									string value1=header.Trim();
									if(pos>=-1)
									{
										value1 = header.Substring(pos+1).Trim();
									}
									// Text is recognised unless the block holds an attachment
									// disposition, leaving text attachments to the disposition
									// branch. Subtypes other than plain and html are kept as
									// text/plain, with their own transfer encoding and charset.
									if(value1.StartsWith("text/") && headersPart.ToLower().IndexOf("attachment")==-1)
									{
										if(value1.StartsWith("text/plain")) this.content_type = "text/plain";
										else if(value1.StartsWith("text/html")) this.content_type = "text/html";
										else this.content_type = "text/plain";
										string charset="";
										int pos1 = -1;
										// For text/plain; charset="utf-8" the value after '=' up
										// to the next ';' or the end gives "utf-8" once one quote
										// is stripped from each end.
										if((pos1=value1.IndexOf("charset")) !=-1)
										{
											pos1 = value1.IndexOf('=',pos1);
											pos1++;
											if(value1.IndexOf(';',pos1)==-1)
											{
												charset = value1.Substring(pos1).Trim();
											}
											else
											{
												charset = value1.Substring(pos1,value1.IndexOf(';',pos1) -pos1).Trim();
											}
									
										}
										if(charset != null  && charset.Length != 0)
										{
											if(charset[0] == '"') charset = charset.Substring(1,charset.Length-1);
											if(charset[charset.Length-1] == '"') charset = charset.Substring(0,charset.Length-1);
										}
										this.content_transfer_encoding = TransferEncoding;
										this.charset = charset;
										this.content = contentPart;
									}
									// For multipart the media type ends at the first ';' or,
									// failing that, the first space; the boundary parameter is
									// read like charset and prefixed with "--" to match the
									// delimiter lines.
									if(value1.ToLower().StartsWith("multipart"))
									{
										int posContTypeEnd=-1;
										if((posContTypeEnd = value1.IndexOf(";")) ==-1)
										{
											if((posContTypeEnd = value1.IndexOf(" ")) ==-1)
											{
												posContTypeEnd = value1.IndexOf("\r\n");
											}
										}
										if(posContTypeEnd!=-1)
										{
											content_type = value1.Substring(0,posContTypeEnd);
										}
										else
										{
											content_type = value1.Substring(0);
										}
										posContTypeEnd=-1;
										if((posContTypeEnd = value1.IndexOf("boundary")) !=-1)
										{
											posContTypeEnd = value1.IndexOf('=',posContTypeEnd);
											posContTypeEnd++;
											string boundary="";
											if(value1.IndexOf(';',posContTypeEnd)==-1)
											{
												boundary = value1.Substring(posContTypeEnd).Trim();
											}
											else
											{
												boundary = value1.Substring(posContTypeEnd,value1.IndexOf(';',posContTypeEnd) -posContTypeEnd).Trim();
											}
											if(boundary.Length>=2)
											{
												if(boundary[0] == '"') boundary = boundary.Substring(1);
												if(boundary[boundary.Length-1] == '"') boundary = boundary.Substring(0,boundary.Length-1);
											}
											boundary = "--"+boundary;
											// Segments run between successive delimiters, so the
											// preamble and the trailing "--" of the closing
											// delimiter are dropped: with boundary B,
											// "pre\r\n--B\r\nA\r\n--B\r\nC\r\n--B--" yields
											// children A and C.
											int indexOfStart = contentPart.IndexOf(boundary)+boundary.Length;
											int indexOfEnd = contentPart.IndexOf(boundary,indexOfStart);
											while(indexOfEnd>0)
											{
												string subPart = contentPart.Substring(indexOfStart,indexOfEnd-indexOfStart);
												subPart = subPart.Trim("\r\n".ToCharArray());
												// The child's Data setter ignores text without a
												// header/body blank line, so one is appended when
												// missing.
												if(subPart.IndexOf("\r\n\r\n")==-1)
												{
													subPart+="\r\n\r\n";
												}
												((BodyPart)this.BodyParts.Add(-1)).Data = subPart;

												indexOfStart = indexOfEnd + boundary.Length;
												indexOfEnd = contentPart.IndexOf(boundary,indexOfStart);
											}
										}
									}
									else if(value1.StartsWith("image/") || value1.StartsWith("application/"))
									{
										// Image and application parts keep their media type up to
										// the first ';' and store the body as given; a filename
										// comes only from a Content-Disposition header.
										int posContTypeEnd=-1;
										if((posContTypeEnd = value1.IndexOf(";")) ==-1)
										{
											posContTypeEnd = value1.IndexOf("\r\n");
										}
										if(posContTypeEnd!=-1)
										{
											content_type = value1.Substring(0,posContTypeEnd);
										}
										else
										{
											content_type = value1.Substring(0);
										}
										posContTypeEnd=-1;
									
										this.content_transfer_encoding = TransferEncoding;
										this.content = contentPart;
									}
								}
								else if(NameHeader.Equals("content-disposition"))
								{
									// Only an attachment disposition with a filename parameter is
									// used; other dispositions leave the fields as they are.
									string value1=header.Substring(header.IndexOf(':')+1).Trim();
									if(value1.StartsWith("attachment"))
									{
										int posFileName=-1;
										if((posFileName = value1.IndexOf("filename")) !=-1)
										{
											posFileName = value1.IndexOf('=',posFileName);
											posFileName++;
											string fileName="";
											if(value1.IndexOf(';',posFileName)==-1)
											{
												fileName = value1.Substring(posFileName).Trim();
											}
											else
											{
												fileName = value1.Substring(posFileName,value1.IndexOf(';',posFileName) -posFileName).Trim();
											}
											if(fileName.Length>=2)
											{
												if(fileName[0] == '"') fileName = fileName.Substring(1);
												if(fileName[fileName.Length-1] == '"') fileName = fileName.Substring(0,fileName.Length-1);
											}
											string contentType="";
											// Content-Type and Content-Disposition are re-read
											// from the whole block and cut at their first ';', so
											// this branch sets the bare media type and disposition
											// whichever header came first.
											transferPos = headersPart.ToLower().IndexOf("content-type");
											if(transferPos != -1)
											{
												transferPos += "content-type".Length;
												if(headersPart.IndexOf("\r\n",transferPos)==-1)
												{
													contentType = headersPart.Substring(transferPos);
												}
												else
												{
													contentType = headersPart.Substring(transferPos,headersPart.IndexOf("\r\n",transferPos) - transferPos);
												}
												if(contentType.IndexOf(":")!=-1) contentType = contentType.Substring(contentType.IndexOf(":")+1);
												if(contentType.IndexOf(";")!=-1) contentType = contentType.Substring(0,contentType.IndexOf(";"));
												contentType = contentType.Trim();
											}
											string contentDisposition="";
											transferPos = headersPart.ToLower().IndexOf("content-disposition");
											if(transferPos != -1)
											{
												transferPos += "content-disposition".Length;
												if(headersPart.IndexOf("\r\n",transferPos)!=-1)
												{
													contentDisposition = headersPart.Substring(transferPos,headersPart.IndexOf("\r\n",transferPos) - transferPos);
												}
												else
												{
													contentDisposition = headersPart.Substring(transferPos);
												}
												if(contentDisposition.IndexOf(":")!=-1) contentDisposition = contentDisposition.Substring(contentDisposition.IndexOf(":")+1);
												if(contentDisposition.IndexOf(";")!=-1) contentDisposition = contentDisposition.Substring(0,contentDisposition.IndexOf(";"));
												contentDisposition = contentDisposition.Trim();
											}

											this.content_transfer_encoding = TransferEncoding;
											this.filename = fileName;
											this.content_type = contentType;
											this.content_disposition = contentDisposition;
											this.content = contentPart;
										}
									}

								}
							}
						}
					}while(newHeaderPos!=-1);
					
					// Parts whose headers set no recognised type, including child segments that
					// arrived without a header block, end up as quoted-printable text/plain with
					// an ASCII charset.
					if(content_type == null) //if there are no headers specified, consider it an text part
					{
						content_transfer_encoding = "quoted-printable";
						charset = "ASCII";
						content_type= "text/plain";
						content = contentPart;
					}
				}
			}
		}
	}
}
