/*
 * Stores mail accounts, each with incoming POP3 settings, outgoing SMTP settings and scan options,
 * and keeps them in a binary file in the application's startup folder. Accounts is a list that
 * rewrites the whole file after each add, removal or replacement by index. Deserialize loads it
 * back, falling back to an empty list. Each Account writes and reads its own fields through
 * SerialHelper rather than through default field serialization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Net.Mail;

namespace EmailExtractor.Network
{
    [Serializable]
    public class Account : ISerializable
    {
        // POP3
        public int ID;
        public string AccountName;
        public bool Ok;
        
        public string Host;
        public string User;
        public string Password;
        public bool UseSSL;
        public string SecureConnection;
        
        // SMTP
        public string SMTPDisplayName;
        public string SMTPEmailAddress;
        public string SMTPServer;
        public string SMTPPort;
        public string SMTPUserName;
        public string SMTPPassword;
        public string SMTPSecureConnection;
        
        public bool LeaveMessagesOnServer;
        public bool ScanTotal;
        
        public bool Checked = true;
        /// <summary>
        /// New accounts default to checked and port 110; the six-argument constructor sets both
        /// from its arguments.
        /// </summary>
        public int Port = 110;


        /// <summary>
        /// The initializer runs in every constructor, including the private one used during
        /// deserialization, so the list is created for loaded accounts as well.
        /// </summary>
        [NonSerialized]
        public List<MailAddress> EmailsList = new List<MailAddress>();

        public Account()
        {
            Host = "";
            User = "";
            Password = "";
        }

        public Account(bool Checked, string Host, string User, string Password, int Port, bool UseSSL)
        {
            this.Checked = Checked;
            this.User = User;
            this.Password = Password;
            this.Host = Host;
            this.Port = Port;
            this.UseSSL = UseSSL;
        }
        #region Properties
        /// <summary>
        /// Name: user@host
        /// </summary>
        public string Name
        {
            get { return User + "@" + Host; }
        }
        #endregion Properties

        #region ISerializable Members
        /// <summary>
        /// Initialization when deserialize
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        private Account(SerializationInfo info, StreamingContext context)
        {
            SerialHelper.SetObjectData(this, info, context);
        }

        /// <summary>
        /// Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            SerialHelper.GetObjectData(this, info, context);
        }

        #endregion
    }

    [Serializable]
    public class Accounts : ArrayList
    {
        private static string fileName = Application.StartupPath + @"\Accounts.bin";

        public new Account this[int idx]
        {
            get { return (Account)base[idx]; }
            // Replacing an entry saves the file, but changing fields of an Account obtained
            // through the getter does not, so Serialize has to be called afterwards.
            set { base[idx] = value; Serialize(); }
        }

        /// <summary>
        /// Matches on Host alone, using an ordinal, case-sensitive comparison, so two accounts for
        /// different users on the same host count as a match.
        /// </summary>
        public bool Exist(string host)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Host == host)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only Add, RemoveAt and the indexer setter save; other inherited ArrayList members change
        /// the list without writing the file.
        /// </summary>
        public new void Add(Account item)
        {
            base.Add(item);
            Serialize();
        }

        public new void RemoveAt(int idx)
        {
            base.RemoveAt(idx);
            Serialize();
        }

        public void Serialize()
        {
            if (fileName == null) return;

            BinarySerializer.Serialize(fileName, this);
        }

        /// <summary>
        /// Any exception thrown while loading is shown through ExMgr.Alert. That case, like a null
        /// result, yields an empty list, so callers always receive a usable object.
        /// </summary>
        public static Accounts Deserialize()
        {
            Accounts result = null;
            try
            {
                result = (Accounts)BinarySerializer.Deserialize(fileName);
            }
            catch (Exception ex)
            {
                ExMgr.Alert(ex);
            }
            if (result == null)
                result = new Accounts();
            return result;
        }
    }
}
