/*
 * Models one Internet mail message as the root BodyPart of a MIME tree and converts between raw
 * message text and typed properties. The Data setter splits off the header block, fills the
 * sender, recipient, date, subject and identifier fields, and then hands the whole text to the
 * inherited parser. The Data getter writes those headers back and appends the inherited body
 * serialization. Body, attachment and related-resource edits all follow one pattern: getall
 * flattens the current tree into three list fields, the caller edits those lists, and ConstructOn
 * rebuilds a nested multipart tree from them. Static helpers handle encoded-word headers, charset
 * meta tags in HTML, and finding email addresses or dates in header text.
 */
namespace CDO
{
	using System;
	using System.Text;
	using System.Collections;
	using System.IO;
	using System.Net;
	using Microsoft.Win32;
	using System.Text.RegularExpressions;
	using System.Globalization;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	/// <summary>
	///Message
	///By setting properties and calling methods on this object, you can create and send Internet messages.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), Serializable]
	public class Message : BodyPart, IMessage
	{
		[System.Runtime.InteropServices.DllImport("urlmon.dll",CharSet=CharSet.Auto)]
		public static extern IntPtr URLDownloadToFile(
			IntPtr pCaller,
			String szURL,
			String szFileName,
			int dwReserved,
			IntPtr lpfnCB);

		/// <summary>
		/// Backing value for Subject; while it stays null the Data getter writes no Subject header
		/// at all.
		/// </summary>
		protected string subject;

		/// <summary>
		/// Time taken from the first Received header that contains a date. DateTime.MinValue means
		/// not yet set, and only while it holds that value are further Received headers examined,
		/// so the topmost dated one wins.
		/// </summary>
		internal DateTime received ;

		/// <summary>
		/// Sent time parsed from the Date header. The Data getter writes it, with tZoneSent, as the
		/// Date header, or the current time while it is DateTime.MinValue.
		/// </summary>
		internal DateTime date ;

		/// <summary>
		/// A fresh GUID per instance gives every message its own boundary token.
		/// </summary>
		protected string boundary = "boundary "+Guid.NewGuid().ToString();

		/// <summary>
		/// Local host name, used after the @ in every content ID that GetContentID produces.
		/// </summary>
		public string Domain  = Dns.GetHostName();

		/// <summary>
		/// Identifier parsed from the Message-ID header with its angle brackets stripped; the Data
		/// getter writes a newly generated ID instead of this one.
		/// </summary>
		internal string messageId = "";
 
		protected cdoPriorityValues priority = cdoPriorityValues.cdoPriorityNormal ;

		/// <summary>
		/// Holds the entire Disposition-Notification-To header line, header name included, exactly
		/// as the Data setter found it.
		/// </summary>
		protected string notification = "" ;

		private string from = "";

		/// <summary>
		/// Parsed form of From, rebuilt by the From setter through BuildOn so that it always
		/// matches the raw string.
		/// </summary>
		public Addresses addrFrom = new Addresses();


		private string to  = "";
		
		public Addresses addrTo = new Addresses();

		private string cc = "";

		/// <summary>
		/// Zone text that followed the date in the first dated Received header, cut off at the next
		/// space or semicolon.
		/// </summary>
		internal string tZoneReceived ;

		/// <summary>
		/// Zone text that followed the date in the Date header, extracted the same way as
		/// tZoneReceived; setting Date clears it, as the zone no longer belongs to it.
		/// </summary>
		internal string tZoneSent ;

		internal Addresses addrCc = new Addresses();

		private string prBcc = "";
		
		internal Addresses addrBcc = new Addresses();

		private string replyTo = "";

		internal Addresses addrReply = new Addresses();

		private string sender = "";

		/// <summary>
		/// Flat lists that getall fills with text parts, attachments and related resources. getall
		/// only appends, so every caller first replaces these lists with new ones; ConstructOn
		/// turns the edited lists back into the tree.
		/// </summary>
		internal ArrayList TTextHTMLBodies=new ArrayList();

		internal ArrayList TAttachments = new ArrayList();

		internal ArrayList TRelatedobj = new ArrayList();

		public string XMailer="Email Sender 2.0";
		
		/// <summary>
		/// Value of the X-Loop header after parsing; it stays empty until such a header is read.
		/// </summary>
		public string XLoop = string.Empty;

		public string FEAXLoop = string.Empty;
    
		/// <summary>
		/// Last text produced by the Data getter; SizeKb reuses it so the message does not have to
		/// be serialized again.
		/// </summary>
		public string data=string.Empty;

		/// <summary>
		/// Compiled once per instance from RegExprForDateTime with case ignored, and used only by
		/// FindDateTimes.
		/// </summary>
		private Regex RegexForDateTime =new Regex(RegExprForDateTime, RegexOptions.Compiled|RegexOptions.IgnoreCase);

		/// <summary>
		/// True selects quoted-printable and false selects base64 for both body parts in
		/// SetContentAndCharsetForMHTMLBody.
		/// </summary>
		public bool EncBodyInQuotPrin=true;
		/// <summary>
		/// Passed to InitializeFor so that each Addresses collection knows which header slot of
		/// this message it represents.
		/// </summary>
		public enum Addresses_Property
		{
			to = 0,
			from = 1,
			replyto = 2,
			cc = 3,
			bcc = 4
		}

		/// <summary>
		/// The base receives null because the message is the root part with no parent. Message=this
		/// points the inherited owner link at itself, and each address collection is then bound to
		/// its own header.
		/// </summary>
		public Message():base(null)
		{
			Message=this;
			addrBcc.InitializeFor(this, Addresses_Property.bcc);
			addrFrom.InitializeFor(this, Addresses_Property.from);
			addrTo.InitializeFor(this, Addresses_Property.to);
			addrCc.InitializeFor(this, Addresses_Property.cc);
			addrReply.InitializeFor(this, Addresses_Property.replyto);
		}
		#region Mail properties

		/// <summary>
		/// Each address setter stores the raw header string and re-parses it into the matching
		/// Addresses collection, so both views agree after every assignment.
		/// </summary>
		public string From
		{
			get { return from; }
			set 
			{ 
				from = value; 
				addrFrom.BuildOn(value);
			}
		}

		public string To
		{
			get 
			{ 
				return to; 
			}
			set 
			{ 
				to = value; 
				addrTo.BuildOn(value);
			}
		}

		public string ReplyTo
		{
			get { return replyTo; }
			set 
			{ 
				replyTo = value; 
				addrReply.BuildOn(value);
			}
		}

		public string CC
		{
			get { return cc; }
			set 
			{ 
				cc = value; 
				addrCc.BuildOn(value);
			}
		}

		public string BCC 
		{
			get { return prBcc; }
			set 
			{ 
				prBcc = value; 
				addrBcc.BuildOn(value);
			}
		}

		#endregion

		/// <summary>
		/// Walks the part tree depth-first and sorts each part into one list. Disposition
		/// "attachment" is tested first, then a non-empty content location marks a related
		/// resource, then a missing content type or any type containing "text" marks a body.
		/// Children are always visited, so the leaves of a multipart container are collected even
		/// when the container itself matches nothing. When the message is a single text part, it
		/// adds itself to the body list.
		/// </summary>
		private void getall(BodyPart bp)
		{
			if( bp.content_disposition != null && bp.content_disposition == "attachment" )
			{
				this.TAttachments.Add(bp);
			}
			else if( bp.content_location != null && bp.content_location != null && bp.content_location.Length>0 )
			{
				this.TRelatedobj.Add(bp);
			}
			else if( bp.content_type == null || bp.content_type.IndexOf("text")!=-1 )
			{
				this.TTextHTMLBodies.Add(bp);
			}
			foreach(BodyPart b in bp.BodyParts)
			{ getall(b); }
		}

		public string MessageId
		{
			get { return messageId; }
		}

		#region Gets a new content ID

		/// <returns>Returns a string representing the content ID. </returns>
		public string GetContentID()
		{
			// Each random byte becomes two lowercase hex digits and the host name follows an @;
			// bytes 0x0A and 0xFF on host pc1 give 0aff@pc1.
			byte[] block = CreateRandomBlock();
			StringBuilder hex=new StringBuilder(block.Length*2);
			for(int i=0;i<block.Length;++i) 
			{ hex.AppendFormat(CultureInfo.InvariantCulture, "{0:x2}", block[i]); }
			hex.Append("@"+Domain);
			return hex.ToString();
		}
		#endregion

	
		#region Gets an RFC date from a DateTime
		/// <returns>Returns an RFC date from a DateTime. </returns>
		public static string GetRFCDate()
		{
			// Uses the current local time with en-US names. "zz" writes the signed two-digit hour
			// offset and "00" is literal text, so an offset of three hours gives +0300 and the
			// minutes of the offset are always written as 00.
			return DateTime.Now.ToString("ddd, dd MMM yyyy HH:mm:ss zz00", new CultureInfo("en-US"));
		}
		#endregion

		#region Data

		/// <summary>
		/// Reading this property serializes the whole message, and assigning to it parses a
		/// complete raw message; both catch every exception and report it instead of throwing.
		/// </summary>
		public string Data
		{
			get 
			{  
				try
				{
					StringBuilder buf=new StringBuilder();
					// Header words are encoded with the charset of the HTML part, else the
					// plain-text part, else the EncodingName of the ASCII encoding. Both part
					// lookups rescan the tree.
					string strCharset=null;
					if(HTMLBodyPart!=null)
					{strCharset=HTMLBodyPart.Charset;}
					else if(TextBodyPart!=null)
					{strCharset=TextBodyPart.Charset;}
					else
					{strCharset=Encoding.ASCII.EncodingName;}
					// A part that names no charset is taken as utf-8, as HTMLBody and TextBody do.
					if(strCharset==null || strCharset.Trim().Length==0)
					{strCharset="utf-8";}

					string theName=string.Empty;
					string theEmail=string.Empty;
					if(from!=null)
					{
						// Only a quoted display name is encoded. For a value of the form "Team"
						// <mailbox>, i is 0 and i2 is 5, so theName is Team and theEmail is
						// everything after the closing quote, angle brackets included. Without two
						// quotes the value is written unchanged.
						int i=from.IndexOf("\"");
						int i2=from.IndexOf("\"",i+1);
						if(i<0 || i2<0)
						{
							buf.Append("From: "+from+"\r\n");
						}
						else
						{
							theName=from.Substring(i+1,i2-i-1);
							theEmail=from.Substring(i2+1);
							buf.Append("From: \""+EncodeMailHeader(theName,strCharset)+"\""+theEmail+"\r\n");
						}
					}
					// To, Cc and Reply-To are written exactly as stored, with no encoded-word
					// handling; an empty Cc or Reply-To is left out.
					if(to!=null)
					{
						buf.Append("To: "+to+"\r\n");
					}
					if(cc!=null && cc.Length>0)
					{
						buf.Append("Cc: "+cc+"\r\n");
					}
					if(replyTo!=null && replyTo.Length>0)
					{
						buf.Append("Reply-To: "+replyTo+"\r\n");
					}
					if(subject!=null)
					{
						buf.Append("Subject: "+EncodeMailHeader(Subject,strCharset)+"\r\n");
					}
					// A new content ID is generated on every read, so two reads of Data never
					// produce the same Message-ID.
					buf.Append(string.Format("Message-ID: <{0}>\r\n", GetContentID()));
					// A set Date is written with the zone parsed along with it, else the local
					// offset; an unset Date gets the current time from GetRFCDate.
					if(Date>DateTime.MinValue)
					{
						buf.AppendFormat("Date: {0} {1}\r\n", Date.ToString("ddd, dd MMM yyyy HH:mm:ss", new CultureInfo("en-US")),
							(tZoneSent!=null && tZoneSent.Length>0) ? tZoneSent : Date.ToString("zz00", new CultureInfo("en-US")));
					}
					else
					{
						buf.AppendFormat("Date: {0}\r\n", GetRFCDate());
					}
					buf.Append("MIME-Version: 1.0\r\n");				
					// base.Data supplies the root part's content headers and body, so the message
					// headers have to be appended before it.
					buf.Append(base.Data);
					buf.Append("\r\n");
					// Cached for SizeKb.
					data=buf.ToString();
					return data;
				}
				catch(Exception ex)
				{
					// On any failure the error is handed to EmailExtractor.ExMgr.Alert and an
					// empty string is returned instead of partial text.
					EmailExtractor.ExMgr.Alert(ex);
					return string.Empty;
				}
			}
			set 
			{ 
				try
				{
					// The first blank line ends the header block. Without one, no header is parsed
					// and the text only reaches base.Data.
					int i= value.IndexOf("\r\n\r\n");
					
					if(i!=-1)
					{					
						mimeBody=value;
						string mHeaders=value.Substring(0,i);
						// Unfolds continuation lines: a CRLF followed by a space or a tab is
						// joined into the previous header, so each header then fits on one line.
						mHeaders=mHeaders.Replace("\r\n ", " ");
						mHeaders=mHeaders.Replace("\r\n\t", " ");
						int ix=0;
						int j=-1;
						do
						{
							string mHeader="";
							// Splits the unfolded block at CRLF. The final header has no
							// terminator, and j being -1 both captures it and ends the loop.
							j=mHeaders.IndexOf("\r\n", ix);
							if(j!=-1)
							{
								mHeader=mHeaders.Substring(ix, j-ix);
								ix=j+2;
							}
							else
							{
								mHeader=mHeaders.Substring(ix);
							}
					    
							// The header name is the trimmed, lower-cased text before the first
							// colon; lines without a colon are skipped.
							int iix=mHeader.IndexOf(':');
							if(iix!=-1)
							{
								string headerName=mHeader.Substring(0, iix);
								headerName=headerName.Trim();
								headerName=headerName.ToLower();

								if(headerName=="bcc")
								{
									BCC=mHeader.Substring(mHeader.IndexOf(':')+1).Trim();
								}
								else if(headerName=="cc")
								{
									CC=mHeader.Substring(mHeader.IndexOf(':')+1).Trim();
								}
								else if(headerName=="from")
								{
									From=CDO.Message.DecodeMailHeader(mHeader.Substring(mHeader.IndexOf(':')+1).Trim());
								}
								else if(headerName=="x-priority")
								{
									// The whole line, header name included, is searched for the
									// digits 1, 3 and 5 in that order, and the last one found
									// wins. For a header with value 1 the result is Urgent.
									if(mHeader.IndexOf("1")!=-1)
									{Priority=cdoPriorityValues.cdoPriorityUrgent;}
									if(mHeader.IndexOf("3")!=-1)
									{Priority=cdoPriorityValues.cdoPriorityNormal;}
									if(mHeader.IndexOf("5")!=-1)
									{Priority=cdoPriorityValues.cdoPriorityNonUrgent;}
								}
								else if(headerName=="subject")
								{
									// Takes the trimmed text after the colon, which may be empty,
									// then decodes any base64 encoded word.
									Subject=CDO.Message.DecodeMailHeader(mHeader.Substring(mHeader.IndexOf(':')+1).Trim());
								}
								else if(headerName=="disposition-notification-to")
								{
									Notification=mHeader;
								}
								else if(headerName=="to")
								{
									To=mHeader.Substring(mHeader.IndexOf(':')+1).Trim();
								}
								else if(headerName=="date")
								{
									// The first date-like substring is parsed; if DateTime.Parse
									// fails, the current time is used so the message still gets a
									// date.
									ArrayList dts=FindDateTimes(mHeader);
									if(dts.Count>0)
									{
										try
										{date=System.DateTime.Parse((string)dts[0]);}
										catch
										{
											date=System.DateTime.Now;
										}
										int j2=mHeader.IndexOf((string)dts[0]);
										// Starts from the last character of the matched date and
										// finds the space after it. The rest is trimmed and cut at
										// the next space, or at a semicolon if there is no space:
										// a match followed by " +0300 (UTC)" leaves +0300.
										j2=mHeader.IndexOf(" ", j2+((string)(dts[0])).Length-1);
										if(j2!=-1)
										{
											tZoneSent=mHeader.Substring(j2);
											tZoneSent=tZoneSent.Trim();
											j2=tZoneSent.IndexOf(" ");
											if(j2==-1)
											{j2=tZoneSent.IndexOf(";");}
											if(j2!=-1)
											{
												tZoneSent=tZoneSent.Substring(0,j2);
											}
										}
									}
								}
								else if(headerName=="received")
								{
									// Only the first Received header that holds a date is used;
									// once received is set, later ones are ignored. A date that
									// cannot be parsed leaves it unset for the next header.
									if(received==DateTime.MinValue)
									{
										ArrayList dts=FindDateTimes(mHeader);
										if(dts.Count>0)
										{
											System.DateTime.TryParse((string)dts[0], out received);
											int j2=mHeader.IndexOf((string)dts[0]);
											j2=mHeader.IndexOf(" ", j2+((string)(dts[0])).Length-1);
											if(j2!=-1)
											{
												tZoneReceived=mHeader.Substring(j2);
												tZoneReceived=tZoneReceived.Trim();
												j2=tZoneReceived.IndexOf(" ");
												if(j2==-1)
												{j2=tZoneReceived.IndexOf(";");}
												if(j2!=-1)
												{
													tZoneReceived=tZoneReceived.Substring(0,j2);
												}
											}
										}
									}
								}
								else if(headerName=="message-id")
								{
									// Surrounding angle brackets are removed, so the stored ID
									// matches the bare form that the Data getter writes inside
									// brackets.
									messageId=mHeader.Substring(mHeader.IndexOf(':')+1).Trim();
									messageId=messageId.Trim(">".ToCharArray());
									messageId=messageId.Trim("<".ToCharArray());
								}
								else if(headerName=="return-path")
								{
									// The first address-shaped substring of Return-Path becomes
									// Sender; a header with no such address leaves Sender
									// unchanged.
									ArrayList al=CDO.Message.FindEmails(mHeader);
									if(al.Count>0)
									{
										Sender=(string)al[0];
									}
								}
								else if(headerName=="reply-to")
								{
									ReplyTo=mHeader.Substring(mHeader.IndexOf(':')+1).Trim();
								}
								else if(headerName=="x-loop")
								{
									XLoop=mHeader.Substring(mHeader.IndexOf(':')+1).Trim();
								}
								else if(headerName == "fea-x-loop")
								{
									FEAXLoop=mHeader.Substring(mHeader.IndexOf(':') + 1).Trim();
								}
							}
						}
						while(j!=-1);
					}
					// The full text, headers included, always goes to the inherited parser after
					// the typed fields are filled, and this also happens when no blank line was
					// found.
					base.Data=value;
				}
				catch(Exception ex)
				{
					EmailExtractor.ExMgr.Alert(ex);
				}
			}
		}

		#endregion

		/// <summary>
		/// Matches a value that follows background, src or href in any letter case, then an equals
		/// sign and an optional quote, and that ends in .css, .jpg or .jpeg, .png, .gif or .swf. A
		/// space, &gt;, quote or apostrophe must follow the value.
		/// </summary>
		public const string RegularExpressionForImgInHTML= @"(?<=(((b|B)(a|A)(c|C)(k|K)(g|G)(r|R)(o|O)(u|U)(n|N)(d|D))|((s|S)(r|R)(c|C))|((h|H)(r|R)(e|E)(f|F)))[ ]*=[ ]*[""|']?)[\w.%:\\/ !$@#-/,_~]+(\.((c|C)(s|S)(s|S))|\.(j|J)(p|P)(e|E)*(g|G)|\.(p|P)(n|N)(g|G)|\.(g|G)(i|I)(f|F)|\.(s|S)(w|W)(f|F))(?=[ |>|""|'])";

		#region Find eMails

		/// <summary>
		/// Case-insensitive address shape: a local part, an @, a domain, and a final label of two
		/// to four letters.
		/// </summary>
		public static Regex regexFindEmail = new Regex(@"[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,4}",
			RegexOptions.Compiled|RegexOptions.IgnoreCase);

		public static bool AddSrcFromServers = false;
		
		/// <summary>
		/// Returns every address-shaped substring in the order it appears, duplicates included, and
		/// an empty list when there is none.
		/// </summary>
		public static ArrayList FindEmails(string source)
		{
			ArrayList al=new ArrayList();
			Match m;
			for (m = regexFindEmail.Match(source); m.Success; m=m.NextMatch())
			{
				al.Add(m.Groups[0].Captures[0].Value);
			}
			return al;
		}
		#endregion
		#region Find Datetimes

		/// <summary>
		/// Matches a day of one or two digits, a three-letter month name or a numeric month, a two-
		/// or four-digit year, and then hour, minute and second. Spaces or dots separate the date
		/// fields, and spaces or colons separate the time fields.
		/// </summary>
		public const string RegExprForDateTime=@"(([0-9][0-9])|[0-9])([ ]|[.])(([a-zA-Z][a-zA-Z][a-zA-Z])|(([0-9][0-9])|[0-9]))([ ]|[.])(([0-9][0-9][0-9][0-9])|([0-9][0-9]))[ ]([0-9]|([0-9][0-9]))([ ]|[:])([0-9]|([0-9][0-9]))([ ]|[:])(([0-9][0-9])|[0-9])";

	
		private enum Months
		{
			Jan=1,
			Feb,
			Mar,
			Apr,
			May,
			Jun,
			Jul,
			Aug,
			Sep,
			Oct,
			Nov,
			Dec
		}

		/// <summary>
		/// Returns every date-like substring in order; the header parser only uses the first.
		/// </summary>
		protected ArrayList FindDateTimes(string source)
		{
			ArrayList al=new ArrayList();
			Match m;
			//For datetime format is like: 25 Jul 2005 09:14:30
			for (m = RegexForDateTime.Match(source); m.Success; m=m.NextMatch())
			{
				al.Add(m.Groups[0].Captures[0].Value);
			}
			return al;
		}
		#endregion

		#region Exteact Name and Email
		/// <summary>
		/// Splits a display-form address into name and mailbox. It does nothing for null or empty
		/// input, and the caller's variables keep their values in every branch that does not assign
		/// them.
		/// </summary>
		public static void ExtractName_and_Email(string source,ref string name, ref  string email)
		{
			if(source!=null && source.Length>0)
			{
				int i=0;
				// Separators are tried from most to least specific, and the first one present sets
				// the split index i.
				if((i=source.IndexOf("\" <"))==-1)
				{
					if((i=source.IndexOf(" <"))==-1)
					{
						if((i=source.IndexOf("<"))==-1)
						{
							if((i=source.IndexOf("\" "))==-1)
							{
								if((i=source.IndexOf("\"",1))==-1)
								{
									if((i=source.IndexOf("\"<"))==-1)
									{
										// No separator found: the whole source becomes the name,
										// and also the email when it contains an address,
										// otherwise email keeps the caller's value.
										name=source;
										ArrayList al=CDO.Message.FindEmails(source);
										if(al.Count>0)
										{
											email=source;
										}
										return;
									}
								}
							}
						}
					}
				}
				// For the input "A B" <box>, i is 4, the name "A B with its quote becomes A B, and
				// the email part, with its quote, space and angle brackets trimmed, becomes box.
				name=source.Substring(0,i);
				email=source.Substring(i);
				name=name.Trim("\"".ToCharArray());
				email=email.Trim("\"".ToCharArray());
				email=email.Trim();
				email=email.Trim("<".ToCharArray());
				email=email.Trim(">".ToCharArray());
			}
		}
		#endregion
		#region Size

		/// <summary>
		/// Serializes the whole message twice per call through Data and returns half its character
		/// count; 3000 characters give 1500.
		/// </summary>
		public int Size
		{
			get 
			{
				int i=0;
				if(Data!=null && Data.Length>0)
				{ i=Data.Length / 2;}
				return i;
			}
		}

		/// <summary>
		/// Reuses the cached serialization when there is one, and divides its character count by
		/// 2048 with a minimum of 1: 4096 characters give 2, and 100 characters give 1.
		/// </summary>
		public int SizeKb
		{
			get 
			{
				int i=0;
				if(data.Length==0)
				{
					i=this.Data.Length/2048;}
				else
				{i=this.data.Length / 2048;}
				if(i==0)
				{i=1;}
				return i;
			}
		}

		#endregion
		public cdoPriorityValues Priority
		{
			get 
			{ return priority; }
			set 
			{ priority = value; } 
		}

		public string Notification 
		{
			get 
			{ return notification; }
			set 
			{ notification = value; }
		}

		#region Deletes all related body parts

		/// <summary>
		///Deletes all items in the related bodies collection. 
		/// </summary>
		public void DeleteAllRelatedBodyParts()
		{
			// Rescans the tree into fresh lists, drops every related resource and rebuilds the
			// tree from the text bodies and attachments that remain.
			TTextHTMLBodies = new ArrayList();
			TAttachments = new ArrayList();
			TRelatedobj = new ArrayList();
			getall(this);
			
			TRelatedobj.Clear();

			ConstructOn(TTextHTMLBodies, TAttachments, TRelatedobj);
		}

		#endregion
		#region Deletes all attachments

		/// <summary>
		///Deletes all items in the attachments collection. 
		/// </summary>
		public void DeleteAllAttachments()
		{
			// Same rescan-edit-rebuild sequence as DeleteAllRelatedBodyParts, but this one clears
			// the attachments.
			TTextHTMLBodies = new ArrayList();
			TAttachments = new ArrayList();
			TRelatedobj = new ArrayList();
			getall(this);
			
			TAttachments.Clear();

			ConstructOn(TTextHTMLBodies, TAttachments, TRelatedobj);

		}
		#endregion

		#region Adds a Related with this Message

		/// <summary>
		///Adds a BodyPart object to the RelatedBodyParts collection.
		///If you provide a URL to a server-based resource and a value for Reference, the BodyPart object will link to the resource, instead of embedding the complete resource in the message text.
		/// </summary>
		/// <param name="URL">URL of the resource to add. This can be either a Web-based (http) URL or a local (file) URL file:///... This parameter is optional.</param>
		///<param name="Reference">String reference by which you intend to refer to the related resource from within the body and other related body parts. This parameter is optional.</param>
		///<param name="ReferenceType">Reference type that will be used to resolve the Reference parameter. Typically, cdoRelatedContent is used. This parameter is optional. (Default = cdoRelatedContent)</param>
		///<param name="UserName">Specifies the user name that the Internet Message subsystem should use if basic authentication is required to retrieve URL. This parameter is optional.</param>
		///<param name=" Password">Specifies the password that the Internet Message subsystem should use if basic authentication is required to retrieve URL. This parameter is optional.</param>
		/// <returns>The added (related) BodyPart object </returns>
		/// 
		public IBodyPart AddRelatedBodyPart(string URL, string Reference, CdoReferenceType ReferenceType, string UserName, string Password)
		{
			// If a related part with a content location equal to Reference already exists, that
			// part is returned and nothing is fetched, so adding the same reference twice yields
			// one part.
			TTextHTMLBodies = new ArrayList();
			TAttachments = new ArrayList();
			TRelatedobj = new ArrayList();
			getall(this);

			for(int i=0;i<TRelatedobj.Count;i++)
			{
				if(((BodyPart)TRelatedobj[i]).content_location==Reference)
				{return (IBodyPart)(TRelatedobj[i]);}
			}
           
			UriBuilder uriBuilder=null;
			try
			{
				// The user name and password are attached to the URI so that the web request can
				// supply them. A URL that UriBuilder rejects returns null.
				uriBuilder=new UriBuilder(URL);
				uriBuilder.UserName=UserName;
				uriBuilder.Password=Password;
			}
			catch(Exception){return null;}
           
			WebRequest req=WebRequest.Create(uriBuilder.Uri);

			FileWebResponse fres=null;
			HttpWebResponse hres=null;
			try
			{
				// URLs containing "http:" or "https:" are fetched over HTTP; anything else is
				// rewritten to the file scheme and read through a file request.
				if(URL.IndexOf("http:")!=-1 || URL.IndexOf("https:")!=-1)
				{
					req=WebRequest.Create(uriBuilder.Uri);
					hres=(HttpWebResponse)req.GetResponse();
				}
				else
				{
					uriBuilder.Scheme="file";
					req=WebRequest.Create(uriBuilder.Uri);
					fres=(FileWebResponse)(req.GetResponse());
				}
			}
			catch(Exception)
			{
				// Any failure to create or answer the request returns null, and the tree is left
				// as it was.
				return null;
			}
			byte[] data=null;
			System.IO.Stream stream=null;
			if(fres!=null)
			{stream=fres.GetResponseStream();}
			else if(hres!=null)
			{stream=hres.GetResponseStream();}
            
			// Reads the response in chunks of up to 1,000,000 bytes and appends only the bytes
			// actually read, until Read returns 0, then flattens them into one byte array.
			data=new byte[1000000];

			int br=-1;
			ArrayList lodat=new ArrayList();
			do
			{
				br=stream.Read(data, 0, data.Length);
				ArrayList alt=new ArrayList((ICollection)data);
				lodat.AddRange(alt.GetRange(0, br));
			}
			while(br>0);
			// Closing the stream releases the connection or the file.
			stream.Close();

			data=(byte[])lodat.ToArray(typeof(byte));

			BodyPart relatedPart=new BodyPart(this);
			relatedPart.content= CDO.BodyPart.EncodeInContentTransferEncoding(data, "base64");
			// The MIME type comes from the registry entry for the extension of the last '/'
			// segment of Reference, and Reference also becomes the content location that HTML can
			// refer to.
			string[] names=Reference.Split("/".ToCharArray());
			relatedPart.content_type=GetTypeFor(names[names.Length-1]);
			relatedPart.content_transfer_encoding="base64";
			relatedPart.content_location=Reference;
			relatedPart.SetfilenameHeaderFromContentlocationHeader();

			TRelatedobj.Add(relatedPart);

			ConstructOn(TTextHTMLBodies, TAttachments, TRelatedobj);

			return relatedPart;
		}
		#endregion

		#region Reads disk file
		/// <summary>
		/// Reads the whole file into a new array and returns null on any error, such as a missing
		/// file.
		/// </summary>
		internal byte[] ReadData(string fileName)
		{
			try
			{
				byte[] data=null;
				System.IO.FileStream fs = System.IO.File.OpenRead(fileName);
				long k=fs.Length;
				data =new byte[k];
				fs.Read(data,0,(int)k);
				fs.Close();
				return data;
			}
			catch(Exception)
			{return null;}
		}
		#endregion


		#region Gets the Content-Type associated with a file.

		/// <param name="filename">File name you want to get the content of. BodyPart uses this to determine the correct MIME type for the Content-Type property. </param>
		/// <returns>Returns the Content-Type header's value.</returns>
		internal static string GetTypeFor(string fileName)
		{
			// Looks up the extension key, such as .png, under HKEY_CLASSES_ROOT of the local
			// machine. It returns the "Content Type" value, or else the key's default value, and
			// null when the key is missing or the lookup throws.
			string s = null;
			try
			{
				Microsoft.Win32.RegistryKey registry =
					Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(Microsoft.Win32.RegistryHive.ClassesRoot, string.Empty);
				Microsoft.Win32.RegistryKey subkey = registry.OpenSubKey(Path.GetExtension(fileName));
				registry.Close();
				if (subkey == null)
				{ return null; }
				s = (string)subkey.GetValue("Content Type");
				if (s == null)
					s = (string)subkey.GetValue("");
				subkey.Close();
			}
			catch (Exception)
			{ s = null; }
			return s;
		}

		#endregion


		#region Adds an attachment

		/// <summary>
		///Adds a attachment to an HTML message to the Attachments collection. You can use either a local file path, or a server-based URL to specify an attachment.
		/// </summary>
		/// <param name="URL">Resource to add to this message.</param>
		///<param name="UserName">Specifies the user name that the Internet Message subsystem should use if basic authentication is required to retrieve URL. This parameter is optional.</param>
		///<param name="Password">Specifies the password that the Internet Message subsystem should use if basic authentication is required to retrieve URL. This parameter is optional.</param>
		/// <returns>Added attachment.</returns>
		/// 
		public IBodyPart AddAttachment(string URL, string UserName , string Password)
		{
			// Rescans the tree, appends the new part to the attachment list and rebuilds the tree.
			// The part is always added and returned, even when the file cannot be read; it then
			// has no content, file name or content type.
			TTextHTMLBodies = new ArrayList();
			TAttachments = new ArrayList();
			TRelatedobj = new ArrayList();
			getall(this);
			BodyPart mBodyPart = new BodyPart(this);
			try
			{
				byte[] FileInByteFormat=ReadData(URL);
				if(FileInByteFormat!=null)
				{
					string file=Path.GetFileName(URL);
					mBodyPart.content=CDO.BodyPart.EncodeInContentTransferEncoding(FileInByteFormat, "base64");
					mBodyPart.content_type= GetTypeFor(file);
					mBodyPart.filename=file;
				}
			}
			catch(Exception e)
			{string message=e.Message;}
			mBodyPart.content_disposition = "attachment";
			mBodyPart.content_transfer_encoding="base64";

			TAttachments.Add(mBodyPart);
			ConstructOn(TTextHTMLBodies, TAttachments, TRelatedobj);
			return mBodyPart;
		}
		#endregion

		/// <summary>
		/// Finds the charset declared in the HTML before the body tag and reports it along with
		/// where its value starts and ends.
		/// </summary>
		public static void GetCharsetFromHTMLContent(string htmlBody, out string Charsett, out int Startt, out int Endt)
		{
			string strCharset="";

			int indexOfCharset=-1;
			int iend=-1;



			int bodyIndex=htmlBody.IndexOf("<body");
			if(bodyIndex==-1)
			{bodyIndex=htmlBody.IndexOf("<BODY");}
			if(bodyIndex!=-1)
			{
				string toFind=htmlBody.Substring(0,bodyIndex);
				if( ((indexOfCharset=toFind.IndexOf("charset"))!=-1) || 
					((indexOfCharset=toFind.IndexOf("CHARSET"))!=-1)
					)
				{  
					// For a meta tag holding content="text/html; charset=utf-8">, the value starts
					// after the = that follows charset and ends at the closing quote before >,
					// giving utf-8.
					indexOfCharset=toFind.IndexOf("=",indexOfCharset);
					if(indexOfCharset!=-1)
					{ 
						indexOfCharset=indexOfCharset+1;
						// A value quoted right after the =, as in charset="utf-8", starts after
						// its opening quote.
						if(indexOfCharset<toFind.Length && toFind[indexOfCharset]=='"')
						{indexOfCharset++;}
						int tagEnd=toFind.IndexOf(">",indexOfCharset);
						iend=tagEnd;
						if(tagEnd!=-1)
						{ 
							int w=toFind.IndexOf("\"",indexOfCharset,iend-indexOfCharset);
							if(w!=-1)
							{
								iend=w;
							}
							strCharset=toFind.Substring(indexOfCharset, iend-indexOfCharset).Trim();
						}
					}
				}
			}
			else
			{
				// Without a body tag, the charset value is still extracted from anywhere in the
				// text, but Startt and Endt stay -1, so callers cannot replace it in place.
				int tx=-1;
				if((tx=htmlBody.IndexOf("charset"))!=-1)
				{
					strCharset=htmlBody.Substring(tx);
					tx=strCharset.IndexOf("=");
					strCharset=strCharset.Substring(tx+1).TrimStart("\"".ToCharArray());
					if((tx=strCharset.IndexOf(">"))!=-1)
					{  strCharset=strCharset.Substring(0,tx);}
					if((tx=strCharset.IndexOf("\""))!=-1)
					{strCharset=strCharset.Substring(0, tx);}

					strCharset=strCharset.Trim();
				}
			}
			// Startt and Endt index into htmlBody itself because toFind is a prefix of it; -1
			// means no usable position was found.
			Charsett=strCharset;
			Startt=indexOfCharset;
			Endt=iend;
		}

		/// <summary>
		/// Removes the first &lt;base ...&gt; tag found in the text before the body tag. It returns
		/// true only when a tag was removed; in every other case the caller's string is left
		/// unchanged.
		/// </summary>
		public static bool DeleteBaseUrlFromHTMLContent(ref string HtmlBodyt)
		{
			if(HtmlBodyt==null || (HtmlBodyt!=null && HtmlBodyt.Length==0))
			{return false;}
			string htmlBody=HtmlBodyt;
			int bodyIndex=htmlBody.IndexOf("<body");
			if(bodyIndex==-1)
			{bodyIndex=htmlBody.IndexOf("<BODY");}
			if(bodyIndex!=-1)
			{
				string toFind=htmlBody.Substring(0,bodyIndex);
				int indexOfBase=toFind.IndexOf("<BASE ");
				if(indexOfBase==-1)
				{indexOfBase=toFind.IndexOf("<base ");}
				if(indexOfBase!=-1)
				{
					// The cut runs from the tag's opening < through the first > after it.
					int baseTagEnd=toFind.IndexOf(">",indexOfBase+"<base".Length);
					if(baseTagEnd!=-1)
					{
						StringBuilder buf=new StringBuilder();
						buf.Append(htmlBody.Substring(0,indexOfBase));
						buf.Append(htmlBody.Substring(baseTagEnd+">".Length));
						htmlBody=buf.ToString();
					}
					else
					{return false;}
				}
				else
				{return false;}
				HtmlBodyt=htmlBody;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Writes charsett into the HTML as a meta charset. It throws on an empty charset or an
		/// empty body, and Encoding.GetEncoding rejects an unknown charset name before the body is
		/// checked.
		/// </summary>
		public static bool SetCharsetForHTMLContent(ref string HtmlBodyt, string charsett)
		{
			if(charsett==null || (charsett!=null && charsett.Length==0))
			{throw new Exception("charset is not valid");}
			Encoding mEncoding=Encoding.GetEncoding(charsett);
			if(HtmlBodyt==null || (HtmlBodyt!=null && HtmlBodyt.Length==0))
			{throw new Exception("body is empty");}
			int indexOfCharset=-1;
			int iend=-1;
            
			string strCharset="";

			GetCharsetFromHTMLContent(HtmlBodyt, out strCharset, out indexOfCharset, out iend);

			// An existing declaration with a known position is replaced in place by splicing the
			// new name between Startt and Endt.
			if(indexOfCharset!=-1)
			{
				StringBuilder buf=new StringBuilder();
				buf.Append(HtmlBodyt.Substring(0,indexOfCharset));
				buf.Append(charsett);
				buf.Append(HtmlBodyt.Substring(iend));
				HtmlBodyt=buf.ToString();
				return true;
			}
			string htmlBody=HtmlBodyt;
			int bodyIndex=htmlBody.IndexOf("<body");
			if(bodyIndex==-1)
			{bodyIndex=htmlBody.IndexOf("<BODY");}
			if(bodyIndex!=-1)
			{
				string toFind=htmlBody.Substring(0,bodyIndex);
				// With no charset text in the head, a META Content-Type tag is inserted before
				// </head>. If there is no head end tag, a new head holding the META tag is placed
				// just before the body tag.
				if(((toFind.IndexOf("charset")==-1)) && ((toFind.IndexOf("CHARSET")==-1)))
				{
					int tokenIndex=toFind.IndexOf("</HEAD>");
					if(tokenIndex==-1)
					{tokenIndex=toFind.IndexOf("</head>");}
					if(tokenIndex!=-1)
					{
						toFind=htmlBody.Substring(0, tokenIndex);
						htmlBody=toFind+"\r\n"+"<META http-equiv=Content-Type content=\"text/html; charset="+charsett+"\">"+"\r\n"+htmlBody.Substring(tokenIndex);
					}
					else
					{
						htmlBody=toFind+"\r\n"+"<head>"+"\r\n"+"<META http-equiv=Content-Type content=\"text/html; charset="+charsett+"\">"+"\r\n"+"</head>"+"\r\n"+htmlBody.Substring(bodyIndex);
					}
					HtmlBodyt=htmlBody;
					return true;
				}
			}
			else
			{
				// Without a body tag, the META tag is prepended only when the text does not
				// mention a charset anywhere.
				if(htmlBody.IndexOf("charset")==-1 && htmlBody.IndexOf("CHARSET")==-1)
				{
					htmlBody="\r\n"+
						"<META http-equiv=Content-Type content=\"text/html; charset="+charsett+"\">"+"\r\n"+htmlBody;
					HtmlBodyt=htmlBody;
					return true;
				}
			}
			// False means a charset was mentioned but could not be located for replacement, so
			// nothing was changed.
			return false;
		}

		/// <summary>
		/// Makes the message HTML, applies one charset to both the HTML and the text part, chooses
		/// their transfer encoding, and stores contentt as the HTML body. It does nothing for empty
		/// content.
		/// </summary>
		public bool SetContentAndCharsetForMHTMLBody(string contentt, string charsett )
		{
			string charset="";
			int indexs=-1;
			if(contentt!=null && contentt!=null && contentt.Length>0)
			{
				string content=contentt;
				// The charset is taken from the content's own charset= text, up to the first > or
				// quote.
				if((indexs=content.IndexOf("charset"))!=-1)
				{
					charset=content.Substring(content.IndexOf("charset"));
					indexs=charset.IndexOf("=");
					charset=charset.Substring(indexs+1).TrimStart("\"".ToCharArray());
					if((indexs=charset.IndexOf(">"))!=-1)
					{  charset=charset.Substring(0,indexs);}
					if((indexs=charset.IndexOf("\""))!=-1)
					{charset=charset.Substring(0, indexs);}

					charset=charset.Trim();
				}
				// When the content declares no charset, the argument is used, or utf-8 if that is
				// also empty.
				if(charset!=null && charset.Length==0)
				{
					if(charsett==null || (charsett!=null && charsett.Length==0))
					{charset="utf-8";}
					else
					{charset=charsett;}
				}
				try
				{
					// This must run before HTMLBody is assigned, because the HTMLBody setter does
					// nothing while no HTML part exists; setting MimeFormatted adds that part if
					// it is missing.
					if(MimeFormatted==false)
					{MimeFormatted=true;}
					BodyPart b=(BodyPart)HTMLBodyPart;
					b=(BodyPart)HTMLBodyPart;
					b.Charset=charset;
					((BodyPart)TextBodyPart).Charset=charset;
					if(this.EncBodyInQuotPrin==true)
					{
						((BodyPart)TextBodyPart).ContentTransferEncoding="quoted-printable";
						b.ContentTransferEncoding="quoted-printable";
					}
					else
					{
						((BodyPart)TextBodyPart).ContentTransferEncoding="base64";
						b.ContentTransferEncoding="base64";
					}
					// Assigning last makes the setter encode the text with the charset and
					// transfer encoding chosen above.
					HTMLBody=contentt;
				}
				catch(Exception ex)
				{
					EmailExtractor.ExMgr.Error(ex);
				}
			}

			// False is returned on every path, whether the body was stored or not.
			return false;
		}

		public void CreateMHTMLBody(string URL,CdoMHTMLFlags Flags, string UserName, string Password)
		{
		}

		/// <summary>
		/// Removes attachments first, then related parts, whose filename is in the list, and
		/// rebuilds the tree. Each matched name is taken out of the caller's list, so one listed
		/// name removes at most one part, and an attachment match takes precedence over a related
		/// one.
		/// </summary>
		public void RemoveFromAttachmentsOrRelatedBodies(ArrayList NameOfBodies)
		{
			TTextHTMLBodies = new ArrayList();
			TAttachments = new ArrayList();
			TRelatedobj = new ArrayList();
			getall(this);
			BodyPart b=null;
			for(int i=0;i<this.TAttachments.Count;i++)
			{
				b=(BodyPart)TAttachments[i];
				if(NameOfBodies.IndexOf(b.filename)!=-1)
				{
					TAttachments.RemoveAt(i);
					NameOfBodies.Remove(b.filename);
					// Steps back so that the element shifted into slot i is checked too.
					i--;
				}
			}
			for(int i=0;i<this.TRelatedobj.Count;i++)
			{
				b=(BodyPart)TRelatedobj[i];
				if(NameOfBodies.IndexOf(b.filename)!=-1)
				{
					TRelatedobj.RemoveAt(i);
					NameOfBodies.Remove(b.filename);
					i--;
				}
			}
			ConstructOn(TTextHTMLBodies, TAttachments, TRelatedobj);
		}

		/// <summary>
		/// Returns the header unchanged when it survives a round trip through ASCII. Otherwise the
		/// whole header becomes one encoded word, =?charset?B?base64?=, whose payload is the
		/// header's bytes in the target charset.
		/// </summary>
		public static string EncodeMailHeader(string header, string charset)
		{
			if(charset==null || (charset!=null && charset.Length==0))
			{ throw new	ArgumentOutOfRangeException("Charset is not valid");}
			if(header==null || (header!=null && header.Length==0))
			{new ArgumentOutOfRangeException("Header is empty");}
			string output;
			Encoding unicode = Encoding.Unicode;
			Encoding ascii = Encoding.ASCII;
			Encoding targetEncoding = Encoding.GetEncoding(charset);

			byte[] uni = Encoding.Unicode.GetBytes(header);
			// Converting to ASCII turns any non-ASCII character into '?', so the round-trip
			// comparison fails exactly when the header needs encoding.
			byte[]uniToASCII=Encoding.Convert(Encoding.Unicode, Encoding.ASCII, uni);

			if(Encoding.Unicode.GetString(Encoding.Convert(Encoding.ASCII,Encoding.Unicode ,uniToASCII))==header)
			{
				output=header;

			}
			else
			{
				output="=?"+charset+"?B?"+Convert.ToBase64String(Encoding.Convert(Encoding.Unicode, targetEncoding, Encoding.Unicode.GetBytes(header)))+"?=";
			}
			return output;
		}
		/// <summary>
		/// Decodes only the first base64 encoded word and keeps the text before and after it.
		/// Headers without =?, ?B? and ?= are returned as they are, and null or empty input gives
		/// an empty string.
		/// </summary>
		public static string DecodeMailHeader(string header) 
		{
			if(header==null || (header!=null && header.Length==0))
			{
				return string.Empty;
			}
			int index1=header.IndexOf("=?");
			int index2=header.IndexOf("?B?");
			int index3=header.IndexOf("?=");
			if(index1<0 || index2<0 || index3<0)
			{return header;}
			
			// For Re: =?utf-8?B?XXXX?= tail, before is "Re: ", charsetName is the charset utf-8,
			// payload is the base64 payload XXXX and after is " tail".
			string before=header.Substring(0,index1);
			string charsetName=header.Substring(index1+2, index2-index1-2);
			string payload=header.Substring(index2+3, index3-index2-3);
			string after=header.Substring(index3+2);

			string result=before;
			result+=Encoding.Unicode.GetString(Encoding.Convert(Encoding.GetEncoding(charsetName), Encoding.Unicode, Convert.FromBase64String(payload)));
			result+=after;
			return result;
		}
		/// <summary>
		/// Returns true when the text converted into the charset and back is unchanged, that is,
		/// when the charset can represent every character. It throws on an empty charset or empty
		/// text.
		/// </summary>
		public static bool CharsetIsValid(string charset, string text)
		{
			if(charset==null || (charset!=null && charset.Length==0))
			{throw new Exception("charset is not valid");}
			if(text==null || (text!=null && text.Length==0))
			{throw new Exception("text is empty");}
			Encoding mEncoding=Encoding.GetEncoding(charset);
			byte[] tmp=Encoding.Convert(Encoding.Unicode, mEncoding, Encoding.Unicode.GetBytes(text));
			string sourceAgain=Encoding.Unicode.GetString(Encoding.Convert(mEncoding, Encoding.Unicode, tmp));
			return sourceAgain==text;
		}

		/// <summary>
		/// Reads the whole file; any error is reported through EmailExtractor.ExMgr.Alert and null
		/// is returned.
		/// </summary>
		private byte[] ReadFile(string path)
		{
			byte[] content=null;
			try
			{
				FileStream f= new FileStream(path, FileMode.Open);
				if(f!=null)
				{
					content= new byte[f.Length];
					f.Read(content, 0, content.Length);
				}
				f.Close();
			}
			catch(Exception ex)
			{EmailExtractor.ExMgr.Alert(ex);}
			return content;
		}
		/// <summary>
		/// Replaces each occurrence of name with cid:cid, but only where the character before it is
		/// a space, quote, apostrophe, = or (, so that a.gif inside src="a.gif" is replaced but the
		/// same text inside xa.gif is not. The loop needs a preceding character, so a match at
		/// index 0 ends the search.
		/// </summary>
		private string FindAndReplace(string name, string cid, string where)
		{
			for(int i=where.IndexOf(name); i > 0; i=where.IndexOf(name, i+name.Length)) 
			{
				char s=where[i-1];
				if(" \"'=(".IndexOf(s) >= 0) 
				{ where = where.Substring(0, i) + "cid:" + cid + where.Substring(i+name.Length);}
			}
			return where;
		}

		/// <summary>
		/// Compares content locations against the related list from the most recent rescan; the
		/// list is not refreshed here.
		/// </summary>
		public bool ExistBodyPart(BodyPart bodyPart)
		{
			for(int i=0; i<TRelatedobj.Count; i++) 
			{
				if(((BodyPart)TRelatedobj[i]).Content_Location == bodyPart.Content_Location) 
				{ return true; }
			}
			return false;
		}

		/// <summary>
		/// Prepends prefix to relative image, background and stylesheet references in the HTML body
		/// and writes the result back through HTMLBody. It does nothing when there is no HTML part.
		/// </summary>
		public void AddPrefixForRelativeSourcesInHTML(string prefix)
		{
			if(this.HTMLBody!=null)
			{
				// One trailing slash or backslash is removed so that joining the prefix with a
				// value that starts with / yields a single separator.
				if(prefix[prefix.Length-1]=='\\' || prefix[prefix.Length-1]=='/')
				{prefix=prefix.Substring(0, prefix.Length-1);}
				int iStart=-1;
				string mmHTMLBody=this.HTMLBody;
				string urlpath="";
				string basePrefix=prefix;
				string extr="";
				int i=-1;
				iStart=0;
				int t=-1;
				string[] hrefs = new string[]
					{
						"background", "BACKGROUND",
						"src", "SRC",
						"href", "HREF"
					};
				for(int j=0; j < hrefs.Length; j++)
				{
					// Starting at minus the name length makes the first increment search from
					// index 0; after each hit the search resumes just past that name.
					iStart = -hrefs[j].Length;
					do
					{
						iStart+=hrefs[j].Length;
						i=mmHTMLBody.IndexOf(hrefs[j], iStart);
						iStart=i;
						// Matches inside longer words, for example the src in a longer attribute
						// name, are skipped unless a space, newline or tab comes before them. Here
						// continue jumps to the loop test, and the search then moves past that
						// match.
						if(iStart>0 &&
							( mmHTMLBody[iStart-1]!=' '  &&
							mmHTMLBody[iStart-1]!='\n' &&
							mmHTMLBody[iStart-1]!='\t'
							)
							)
						{continue;}
						if(iStart==-1)
						{break;}
						try
						{
							t=iStart+hrefs[j].Length;
							if((i=mmHTMLBody.IndexOf(">",t))==-1) 
							{break;}
							// The value is what follows the attribute name up to the next >,
							// without the = and spaces; a quoted value ends at its closing quote
							// and an unquoted one at the first space.
							extr=mmHTMLBody.Substring(t, i-t);

							extr=extr.TrimStart();
							if(extr[0]=='=')
							{
								extr=extr.Substring(1);
								extr=extr.TrimStart();
							}
							if(extr[0]=='\"')
							{
								extr=extr.Substring(1, extr.IndexOf("\"",1)-1);
							}
							else if((i=extr.IndexOf(" "))!=-1)
							{
								extr=extr.Substring(0,i);
							}
							// An href is only handled when it points at a .css file, and values
							// containing .htm are never touched, so links between pages stay as
							// they are.
							bool skip=(hrefs[j]=="href" || hrefs[j]=="HREF") &&
								extr.IndexOf(".css")==-1;
							if(!skip && extr!=null && extr.Length>0 && extr.IndexOf(".htm")==-1)
							{
								// Absolute values, meaning http, drive or scheme paths and UNC
								// paths, only set urlpath; only the relative branch below writes
								// into the body.
								if(extr.IndexOf("http:")!=-1)
								{
									if(AddSrcFromServers==true)
									{
										urlpath=extr;
									}
								}
								else if(extr.IndexOf(":")!=-1)
								{
									if(extr.IndexOf("file:")!=-1)
									{urlpath=extr;}
									else
									{urlpath="file:///"+extr;}
								}
								else if(extr.IndexOf(@"\\")!=-1)
								{
									urlpath="file:///"+extr;}
								else
								{
									// A leading dot is dropped and a slash is ensured. With prefix
									// C:\site and value img/a.gif or ./img/a.gif the result is
									// C:\site/img/a.gif, and every occurrence of the value in the
									// body is replaced.
									string value=extr;
									if(extr[0]=='.')
									{extr=extr.Substring(1);}
									if(extr[0]!='/' && extr[0]!='\\')
									{ urlpath="/"+extr;}
									else 
									{urlpath=extr;}
									urlpath=basePrefix+urlpath;
									mmHTMLBody=mmHTMLBody.Replace(value, urlpath);
								}
							}
						}
						catch(Exception ex)
						{string message=ex.Message;}
					}
					while(iStart>=0);
				}
			
				// Writing back through the setter re-encodes the body with the HTML part's charset
				// and transfer encoding.
				this.HTMLBody=mmHTMLBody;
			}
		}

		public IMessage Forward()
		{
			return null;
		}

		public void Post()
		{
		}

		public IMessage PostReply()
		{
			return null;
		}

		public IMessage Reply()
		{
			return null;
		}

		public IMessage ReplyAll()
		{
			return null;
		}

		public void SaveToObject(object Source, string InterfaceName)
		{
			
		}

		public void OpenObject(object Source, string InterfaceName)
		{
		}

		/// <summary>
		/// Overwrites the file, using the encoding named by Charset. The HTML body is written when
		/// there is one; otherwise the plain text is wrapped in a minimal HTML page with CRLF
		/// turned into &lt;br&gt;. When neither exists, the file is left empty.
		/// </summary>
		public void SaveBody(string fileName)
		{
			System.IO.StreamWriter sr=new System.IO.StreamWriter(fileName, false, Encoding.GetEncoding(Charset));
			if(HTMLBody!=null)
			{
				sr.Write(HTMLBody);
			} 
			else if(TextBody!=null)
			{
				sr.Write("<html><head></head><body>"+TextBody.Replace("\r\n","<br>")+"</body></html>");
			}
			sr.Close();
		}

		#region IMessage Members

		public string SourceURL
		{
			get {return null;}

		}

		public bool IsDirty
		{
			get {return true;}
			set {}
		}

		public object Source
		{
			get {return null;}
		}

		public string SourceClass
		{
			get {return null;}
		}

		public bool MDNRequested
		{
			get {return true;}
			set {}
		}

		public IBodyPart BodyPart
		{
			get {return this;}
		}

		/// <summary>
		/// Resets the body, attachment and related lists and rescans the tree on every read, then
		/// returns the first collected part whose content type contains text/html, or null.
		/// </summary>
		public IBodyPart HTMLBodyPart
		{
			get
			{
				TTextHTMLBodies = new ArrayList();
				TAttachments = new ArrayList();
				TRelatedobj = new ArrayList();
				getall(this);
				foreach(BodyPart b in TTextHTMLBodies)
				{
					if(b.content_type != null &&
						b.content_type.IndexOf("text/html")!=-1)
					{return b;}
				}
				return null;
			}
		}

		/// <summary>
		/// Same rescan as HTMLBodyPart, but returns the first part whose content type contains
		/// text/plain.
		/// </summary>
		public IBodyPart TextBodyPart
		{
			get
			{
				TTextHTMLBodies = new ArrayList();
				TAttachments = new ArrayList();
				TRelatedobj = new ArrayList();
				getall(this);
				foreach(BodyPart b in TTextHTMLBodies)
				{
					if(b.content_type != null &&
						b.content_type.IndexOf("text/plain")!=-1)
					{return b;}
				}
				return null;
			}
		}

		public bool AutoGenerateTextBody
		{
			get {return true;}
			set {}
		}


		public string Sender
		{
			get {return this.sender;}
			set {this.sender=value;}
		}

		/// <summary>
		/// Builds a new collection on every read from the freshly collected attachment parts.
		/// </summary>
		public IBodyParts Attachments
		{
			get
			{
				TTextHTMLBodies = new ArrayList();
				TAttachments = new ArrayList();
				TRelatedobj = new ArrayList();
				getall(this);
				BodyPart.CBodyParts mmAttachments=new BodyPart.CBodyParts(this, this);
				foreach(BodyPart b in TAttachments)
				{
					mmAttachments.AddExistingBody(b, false);
				}
				return mmAttachments;
			}
		}


		/// <summary>
		/// Decodes the HTML part's transfer encoding into bytes and converts them from the part's
		/// charset into a string. A blank charset is replaced by utf-8 and saved on the part. The
		/// result is null when there is no part or content, and empty when decoding yields nothing.
		/// </summary>
		public string HTMLBody
		{
			get
			{
				BodyPart mBP=(BodyPart)HTMLBodyPart;
				if(mBP!=null && mBP.content!=null)
				{
					string s=mBP.content;
					if(mBP.charset==null || (mBP.charset!=null && mBP.charset.Trim().Length==0))
					{
						mBP.charset="utf-8";
					}
					Encoding encoding = Encoding.GetEncoding(mBP.charset);
					byte[] fr;

					fr = mBP.DecodeFromContentTransferEncoding(s, mBP.content_transfer_encoding);
					if(fr==null)
					{
						return "";
					}

					byte[] converted = Encoding.Convert(encoding, Encoding.Unicode, fr);
					return Encoding.Unicode.GetString(converted);
				}
				return null; 
			}
			// Converts the string into the part's charset, defaulting it to utf-8, and re-applies
			// the part's transfer encoding. The assignment is dropped when there is no HTML part,
			// so MimeFormatted must be set to true first.
			set
			{
				if(value!=null && HTMLBodyPart!=null)
				{
					BodyPart bp=(BodyPart)HTMLBodyPart;
					if(bp.charset==null || (bp.charset!=null && bp.charset.Trim().Length==0))
					{
						bp.charset="utf-8";
					}
					Encoding encoding = Encoding.GetEncoding(bp.charset);
					byte[] conv=Encoding.Unicode.GetBytes(value);
					byte[] converted = Encoding.Convert(Encoding.Unicode, encoding, conv);
					((BodyPart)HTMLBodyPart).content = CDO.BodyPart.EncodeInContentTransferEncoding(converted, bp.content_transfer_encoding);
				}
			}
		}

		public string TextBody
		{
			// Decoded the same way as HTMLBody, but any failure while decoding or converting
			// returns null instead of throwing.
			get
			{
				BodyPart mBP=(BodyPart)TextBodyPart;
				if(mBP!=null && mBP.content!=null)
				{
					string s="";
					try
					{
						string ss=mBP.content;

						if(mBP.charset==null || (mBP.charset!=null && mBP.charset.Trim().Length==0))
						{
							mBP.charset="utf-8";
						}
						Encoding encoding = Encoding.GetEncoding(mBP.charset);
						byte[] fr;
						fr = mBP.DecodeFromContentTransferEncoding(ss, mBP.content_transfer_encoding);
						if(fr==null)
						{
							return null;
						}
						byte[] converted = Encoding.Convert(encoding, Encoding.Unicode, fr);
						s=Encoding.Unicode.GetString(converted);
					}
					catch
					{
						return null;
					}
					return s;
				}
				return null; 
			}
			set
			{
				if(value!=null && TextBodyPart!=null)
				{
					BodyPart mbp=(BodyPart)TextBodyPart;
					if(mbp.charset==null || (mbp.charset!=null && mbp.charset.Trim().Length==0))
					{
						mbp.charset="utf-8";
					}
					Encoding encoding = Encoding.GetEncoding(mbp.charset);
					byte[] conv=Encoding.Unicode.GetBytes(value);
					byte[] converted = Encoding.Convert(Encoding.Unicode, encoding, conv);
					// An empty transfer encoding becomes quoted-printable, and when encoding with
					// the existing one throws, the part is switched to quoted-printable and
					// encoded again.
					if(mbp.content_transfer_encoding==null
						|| ( mbp.content_transfer_encoding!=null && mbp.content_transfer_encoding.Length==0))
					{
						mbp.content_transfer_encoding="quoted-printable";
						mbp.content = CDO.BodyPart.EncodeInContentTransferEncoding(converted, mbp.content_transfer_encoding);
					}
					else
					{
						try
						{
							mbp.content = CDO.BodyPart.EncodeInContentTransferEncoding(converted, mbp.content_transfer_encoding);
						}
						catch(Exception)
						{
							mbp.content_transfer_encoding="quoted-printable";
							mbp.content = CDO.BodyPart.EncodeInContentTransferEncoding(converted, mbp.content_transfer_encoding);
						}
					}
				}
			}
		}

		public string Subject
		{
			get {return subject;}
			set{subject=value;}
		}

		public DateTime Date
		{
			get {return date;}
			set{date=value; tZoneSent=null;}
		}

		public CdoDSNOptions DSNOptions
		{
			get 
			{
				return CdoDSNOptions.cdoDSNDefault;
			}
			set {}
		}

		public DateTime Received
		{
			get {return received;}
			set{received=value;}
		}

		public string Organization
		{
			get {return null;}
			set { }
		}

		public string Newsgroups
		{
			get {return null;}
			set { }
		}
		#endregion

		/// <summary>
		/// A Message is copied into a new BodyPart so that it is never nested as its own child; any
		/// other part is reused as it is.
		/// </summary>
		internal BodyPart GiveMeNeeded(object bodypart)
		{
			if(bodypart is Message)
			{
				BodyPart newpart=new BodyPart(this);
				newpart.CopyContent((BodyPart)bodypart);
				return newpart;
			}
			else
			{
				return (BodyPart)bodypart;
			}
		}

		/// <summary>
		/// Rebuilds this message's tree from the flat lists, wrapping from the inside out. For
		/// text, HTML, one image and one attachment the result is mixed[related[alternative[text,
		/// HTML], image], attachment]. Only the first plain-text part and the first HTML part are
		/// used.
		/// </summary>
		internal void ConstructOn(ArrayList TTextHTMLBodies, ArrayList TAttachments, ArrayList TRelatedobj)
		{ 

			BodyParts.DeleteAll();
			ArrayList texths=new ArrayList();
			ArrayList texts=new ArrayList();
			BodyPart tmpbodypart=null;
			BodyPart tmpmessagewithparts=null;
			foreach(BodyPart b in TTextHTMLBodies)
			{
				//Если письмо, содержащее вложенные письма.
				tmpbodypart =b;
				// When the message itself was collected as a body, its content is copied into a
				// new part before it is placed in the tree.
				if(tmpbodypart is Message)
				{
					tmpmessagewithparts=new BodyPart(this);
					tmpmessagewithparts.CopyContent(tmpbodypart);
					tmpbodypart=tmpmessagewithparts;
				}
				if(tmpbodypart.content_type != null &&
					tmpbodypart.content_type.IndexOf("text/html")!=-1)
				{
					texths.Add(tmpbodypart);
				}
				else if(tmpbodypart.content_type != null &&
					tmpbodypart.content_type.IndexOf("text/plain")!=-1)
				{
					texts.Add(tmpbodypart);
				}
			}
			// A plain-text part always exists, so an empty text/plain part is created when there
			// is none and becomes the innermost node.
			if(texts.Count==0)
			{
				BodyPart tmps=new BodyPart(this);
				tmps.content_type="text/plain";
				texts.Add(tmps);
			}
			BodyParts.DeleteAll();
			BodyPart Previous=(BodyPart)texts[0];
			{
				// HTML pairs the text part and the first HTML part in multipart/alternative.
				if(texths.Count>0)
				{
					BodyPart malt=new BodyPart(this);
					malt.content_type="multipart/alternative";
					
					((BodyPart.CBodyParts)(malt.BodyParts)).AddExistingBody(Previous, true);
					((BodyPart.CBodyParts)(malt.BodyParts)).AddExistingBody(GiveMeNeeded(texths[0]), true);
					Previous=malt;
				}
				BodyPart mrelat=null;
				// Related resources wrap what has been built so far in multipart/related, followed
				// by each resource.
				if(TRelatedobj.Count>0)
				{
					mrelat=new BodyPart(this);
					mrelat.content_type="multipart/related";
					((BodyPart.CBodyParts)(mrelat.BodyParts)).AddExistingBody(Previous, true);
					for(int i=0;i<TRelatedobj.Count;i++)
					{
						((BodyPart.CBodyParts)(mrelat.BodyParts)).AddExistingBody(GiveMeNeeded(TRelatedobj[i]), true);
					}
					Previous=mrelat;
				}

				BodyPart mmix=null;
				// Attachments form the outermost multipart/mixed layer, so they always sit at the
				// top of the tree.
				if(TAttachments.Count>0)
				{
					mmix=new BodyPart(this);
					mmix.content_type="multipart/mixed";
					((BodyPart.CBodyParts)(mmix.BodyParts)).AddExistingBody(Previous, true);
					for(int i=0;i<TAttachments.Count;i++)
					{
						((BodyPart.CBodyParts)(mmix.BodyParts)).AddExistingBody(GiveMeNeeded(TAttachments[i]), true);
					}
					Previous=mmix;
				}


				// The top node's content is copied onto this message. parent is then cleared, and
				// the top node's children are re-attached to the part that CopyContent returns.
				BodyPart forbodyparts=this.CopyContent(Previous);

				
				parent=null;
				for(int k=0;k<Previous.BodyParts.Count;k++)
				{
					((BodyPart.CBodyParts)(forbodyparts.BodyParts)).AddExistingBody((BodyPart)(((BodyPart.CBodyParts)(Previous.BodyParts))[k]), true);
				}
			}
		}

 
		/// <summary>
		/// Reads true exactly when an HTML part exists. Writing rescans the tree, adjusts the body
		/// list and rebuilds the tree.
		/// </summary>
		public bool MimeFormatted
		{
			get 
			{
				return HTMLBodyPart!=null;
			}
			set
			{
				bool hasHtml=false;
				bool hasPlainText=false;
				TTextHTMLBodies = new ArrayList();
				TAttachments = new ArrayList();
				TRelatedobj = new ArrayList();
				getall(this);
				for(int i=0;i<TTextHTMLBodies.Count;i++)
				{
					// These tests compare the whole content type string, so a value that carries
					// parameters after the type counts as neither HTML nor plain text here.
					if(((BodyPart)TTextHTMLBodies[i]).content_type=="text/html")
					{ hasHtml=true; }
					else if(((BodyPart)TTextHTMLBodies[i]).content_type=="text/plain")
					{hasPlainText=true;}
				}
				// True adds an empty text/html part only if none exists, which leaves any existing
				// HTML untouched.
				if(value==true)
				{
					//если mime
					if(hasHtml==false)
					{
						BodyPart g=new BodyPart(this);
						g.content_type="text/html";
						TTextHTMLBodies.Add(g);
					}
				}

				else
				{
					//если немайм
					for(int i=0;i<TTextHTMLBodies.Count;i++)
					{
						if(((BodyPart)TTextHTMLBodies[i]).content_type=="text/html")
						{ TTextHTMLBodies.RemoveAt(i);break; }
					}
					// Switching to plain text removes the first HTML part and all related
					// resources, and adds an empty text/plain part if there is none.
					TRelatedobj.Clear();
					if(hasPlainText==false)
					{
						BodyPart g=new BodyPart(this);
						g.content_type="text/plain";
						TTextHTMLBodies.Add(g);
					}
				}
				ConstructOn(TTextHTMLBodies, TAttachments, TRelatedobj);
			}
		}


		#region Unused Properties
		public string Keywords
		{
			get {return null;}
			set { }
		}

		public string FollowUpTo
		{
			get {return null;}
			set { }
		}
		#endregion
		#region Unused Methods

		public void Send()
		{
			return;
		}
		#endregion
	}
}
