/*
 * Keeps an ordered list of recipients, each a display name and a mailbox, for one address field of
 * a Message. Text is parsed into the list by SplitNamesAndEmails, reached from the string
 * constructor or BuildOn. Insert, Add, RemoveAll and RemoveAt then rewrite the linked Message
 * field as one comma-joined string. The link exists only after InitializeFor supplies the Message
 * and the field it feeds; until then, edits stay local to the list.
 */
using System;
using System.Collections;

namespace CDO 
{
	/// <summary>
	/// Address: container for the display name and Email address of a recipient
	/// </summary>
	[Serializable]	
	public	class	Address
	{
		public string Name = "";
		public string EmailBox = "";
		
		public Address (string name, string emailbox)
		{
			Name = name;
			EmailBox = emailbox;
		}
	}

	/// <summary>
	/// Addresses: container for recipient (names and email addresses)
	/// </summary>
	[Serializable]	
	public	class	Addresses
	{
		#region private fields
		/// <summary>
		/// Which Message field this list feeds; set, together with mess, only by InitializeFor.
		/// </summary>
		Message.Addresses_Property addrpr;
		Message mess;
		AddressCollection addrcoll;
		#endregion 

		#region contructors
		public Addresses(string straddr)
		{
			addrcoll = new AddressCollection(this);
			this.SplitNamesAndEmails(straddr);
		}
		public Addresses()
		{
			addrcoll = new AddressCollection(this);
		}

		#endregion

		#region internal methods
		internal void InitializeFor(Message messt, Message.Addresses_Property addrprt)
		{
			mess=messt;
			addrpr = addrprt;
		}
        /// <summary>
        /// Appends parsed recipients to whatever the list already holds rather than replacing it;
        /// only null input empties the list. It does not update the linked Message, so BuildOn
        /// leaves that field unchanged.
        /// </summary>
        protected void SplitNamesAndEmails(string straddr)
        {
            if (straddr == null)
            {
                addrarr.Clear();
                return;
            }
            string dname = "";
            string demaddr = "";
            straddr = straddr.Trim();
            // Text before the first colon is treated as one leading recipient. It is kept, and
            // only the text after the colon is split further, when a non-blank mailbox comes out
            // of it.
            int sep = straddr.IndexOf(":");
            if (sep != -1)
            {
                Message.ExtractName_and_Email(straddr.Substring(0, sep), ref dname, ref demaddr);
                if ((demaddr != null) && (demaddr.Trim() != null))
                    if (demaddr.Trim().Length != 0)
                    {
                        addrarr.Add(new Address(dname, demaddr));
                        sep++;
                        if ((straddr.Length - sep) >= 0)
                        {
                            straddr = straddr.Substring(sep, straddr.Length - sep);
                        }
                    }
            }
            string[] mailparts = null;
            // Separators are tried in this order and the first that yields more than one part
            // wins, so mixed input splits on one kind only: "a; b, c" splits on the comma into "a;
            // b" and " c". If none splits, the single part is the whole string.
            string[] separators = { ",", ":", ";" };
            foreach (string curr in separators)
            {
                // The part limit equals the string length, so an empty string yields no parts and
                // nothing is added.
                mailparts = straddr.Split(curr.ToCharArray(), straddr.Length);
                if (mailparts.Length > 1)
                    break;
            }

            for (int i = 0; i < mailparts.Length; i++)
            {
                // Every part is added, even one from which no mailbox was extracted.
                Message.ExtractName_and_Email(mailparts[i].Trim(), ref dname, ref demaddr);
                addrarr.Add(new Address(dname, demaddr));
            }
        }
		public void BuildOn(string straddr)
		{
			addrarr.Clear();
			this.SplitNamesAndEmails(straddr);
		}
		#endregion

		#region private method
		/// <summary>
		/// Runs after each list edit; it does nothing before InitializeFor.
		/// </summary>
		private void SynchronizeWithMessage()		// in case of connection with Message object
		{
			if (mess != null)
			switch(addrpr)
					{		
					case Message.Addresses_Property.bcc:
						mess.BCC = this.GetAllAddressesTogether();
						break;
					case Message.Addresses_Property.cc:
						mess.CC = this.GetAllAddressesTogether();
						break;
					case Message.Addresses_Property.from:
						mess.From = this.GetAllAddressesTogether();
						break;
					case Message.Addresses_Property.replyto:
						mess.ReplyTo = this.GetAllAddressesTogether();
						break;
					case Message.Addresses_Property.to:
						mess.To = this.GetAllAddressesTogether();
						break;
					default:
						break;
					}// endswitch
		}

		private string GetAllAddressesTogether()
		{
			string strall = "";
			// build the string with all display name and email addresses
			for(int i=0; i < Count; i++)
			{
				if (((Item[i].EmailBox != null) && (Item[i].EmailBox.Trim() != null) && (Item[i].EmailBox.Trim().Length != 0))
				   || ((Item[i].Name != null) && (Item[i].Name.Trim() != null) && (Item[i].Name.Trim().Length != 0)))
						{
							if ((strall != null) && (strall.Length != 0))
								strall = strall + ", ";
							if (((Item[i].EmailBox != null) && (Item[i].EmailBox.Trim() != null) && (Item[i].EmailBox.Trim().Length != 0))
							   && ((Item[i].Name != null) && (Item[i].Name.Trim() != null) && (Item[i].Name.Trim().Length != 0)))
								strall = strall + "\"" + Item[i].Name + "\"" + " <" + Item[i].EmailBox + ">";
							else
								if ((Item[i].EmailBox != null) && (Item[i].EmailBox.Trim() != null) && (Item[i].EmailBox.Trim().Length != 0))
								strall = strall + Item[i].EmailBox;
							else
								strall = strall + Item[i].Name;
						}
			}
			

			return strall;
		}
		#endregion

		#region public methods
		public AddressCollection Item
		{
			get{return this.addrcoll;}
		}
		public void Insert(int index, Address addr)
		{
			this.addrarr.Insert(index, addr);
			this.SynchronizeWithMessage();			// in case of connection with Message object
		}
		public void Add(Address addr)
		{
			this.addrarr.Add(addr);
			this.SynchronizeWithMessage();			// in case of connection with Message object
		}
		public void RemoveAll()
		{
			this.addrarr.Clear();
			this.SynchronizeWithMessage();			// in case of connection with Message object
		}
		public void RemoveAt(int index)
		{
			this.addrarr.RemoveAt(index);
			this.SynchronizeWithMessage();			// in case of connection with Message object
		}
		public int Count
		{
			get
			{return this.addrarr.Count;}
		}
		#endregion

		#region private fields
		private ArrayList addrarr = new ArrayList();
		#endregion // private fields

		#region public class
		[Serializable]	
		public class AddressCollection
		{
			private Addresses addresses;
			/// <summary>
			/// Read-only view that indexes straight into the owner's list, so it always shows the
			/// current contents.
			/// </summary>
			public AddressCollection(Addresses addressest)
			{
				addresses = addressest;
			}
			public Address this[int index]
			{
				get
				{  return (Address)addresses.addrarr[index];	}
			}
		}
		#endregion // public class

	}
}
