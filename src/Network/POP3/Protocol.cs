/*
 * Holds the POP3 UIDL listing. Each MessageInfo splits a "number uid" line into the server's
 * message index and its unique ID, and EmailsID is an ArrayList with typed indexers, including
 * lookup by unique ID.
 */
using System;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace Network.POP3
{
	/// <summary>
	/// class to hold the ID returned by the uidl command
	/// need this as we get back the unique ID and the message 
	/// index on the server, this class allows us to store both
	/// </summary>
	public class MessageInfo
	{
		public string ID;
		public string SUID;

		public MessageInfo()
		{
			ID = string.Empty;
			SUID = string.Empty;
		}

		/// <summary>
		/// The text must contain a space, or the [1] index throws. For example, "3 abc" gives ID
		/// "3" and SUID "abc".
		/// </summary>
		public MessageInfo (string uidlLine)
		{
			ID = uidlLine.Split(' ')[0];
			SUID = uidlLine.Split(' ')[1];
		}
	}


	/// <summary>
	/// EmailsID inherits an ArrayList and lets us work on our custom type (MessageInfo)
	/// used to store our list of emails on the server
	/// </summary>
	public class EmailsID : System.Collections.ArrayList
	{ 
		public EmailsID () { }

		new public MessageInfo this[int idx]
		{ 
		    get { return (MessageInfo)base[idx]; } 
		    set { base[idx] = value; } 
		}

        public MessageInfo this[string key]
        {
            get
            {
                // Linear search by SUID that returns the first match, or null when none matches.
                for (int ii = 0; ii < this.Count; ii++) { if (this[ii].SUID == key) return this[ii]; } return null;
            }
            set
            {
                // Replaces every entry whose SUID matches. When nothing matches, nothing is added.
                for (int ii = 0; ii < this.Count; ii++) { if (this[ii].SUID == key) this[ii] = value; }
            }
        }

        public void Add(string uidlLine) { }

        public override void RemoveAt(int idx) 
        { 
            base.RemoveAt (idx);
        }
	}

}
