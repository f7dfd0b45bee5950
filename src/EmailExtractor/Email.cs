/*
 * Wraps one mail message for field lookup, template filling and serialization. Parse stores the
 * raw MIME text and builds a CDO.Message from it. The indexer, the convenience properties and
 * FillFieldsIn all read that Message, so Parse must run before any field is read. Plain
 * bookkeeping fields (Account, SMTP results, counters) sit beside the message. The two static
 * helpers copy instance fields to and from a SerializationInfo by reflection.
 */
using System;
using System.Text;
using System.Reflection;
using System.Runtime.Serialization;

namespace EmailExtractor
{
    [Serializable]
    public class Email
    {
        public int ID;
        /// <summary>
        /// SUID, Mime, Message and Date are marked NonSerialized, so both the runtime formatter and
        /// the reflection helpers below leave them out.
        /// </summary>
        [NonSerialized]
        public string SUID;
        public int Processed;
        public string Account;
        [NonSerialized]
        public string Mime;
        public int MessageID;
        [NonSerialized]
        public CDO.Message Message;
        public int SMTPCode;
        public string SMTPMessage;
        public string SMTPLog;
        public DateTime LastAttempt;
        [NonSerialized]
        public DateTime Date;

        /// <summary>
        /// Maps a template field name to text, ignoring case. Every failure ends as "?": an unknown
        /// name, a null value, a null field name (ToLower throws) or a Message not yet parsed (the
        /// exception goes to ExMgr.Alert first).
        /// </summary>
        public string this[string field]
        {
            get
            {
                string result = null;

                try
                {
                    field = field.ToLower();

                    if (field == "received")
                        result = Convert.ToString(Message.Received);

                    if (field == "sent")
                        result = Convert.ToString(Message.Date);

                    if (field == "from")
                    {
                        string[] arr = Message.From.Split(new char[] {'<', '>'});
                        if (arr.Length == 1)
                            result = arr[0];
                        else
                            result = arr[1];
                    }
                    if (field == "to")
                    {
                        string[] arr = Message.To.Split(new char[] { '<', '>' });
                        if (arr.Length == 1)
                            result = arr[0];
                        else
                            result = arr[1];
                    }
                    if (field == "subject")
                        result = Message.Subject;
                    if (field == "cc")
                        result = Message.CC;
                    if (field == "bcc")
                        result = Message.BCC;
                    if (field == "textbody")
                        result = Message.TextBody;
                    // "body" and "htmlbody" both give the HTML part; the plain text needs
                    // "textbody".
                    if (field == "body" || field == "htmlbody")
                        result = Message.HTMLBody;
                    if (field == "account")
                        result = Account;
                    if (field == "smtpcode")
                        result = SMTPCode.ToString();
                    if (field == "smtpmessage")
                        result = SMTPMessage;
                    if (field == "smtplog")
                        result = SMTPLog;
                }
                catch (Exception err)
                {
                    ExMgr.Alert(err);
                }

                if (result == null)
                    result = "?";

                return result;
            }
        }
        /// <summary>
        /// Unlike the indexer, these properties read Message directly with no catch, so they throw
        /// if Parse has not run.
        /// </summary>
        public string From
        {
            get { return Message.From; }
        }
        public string To
        {
            get { return Message.To; }
        }
        public string Subject
        {
            get { return Message.Subject; }
        }
        public string Body
        {
            get
            {
                // Turns a missing text part into an empty string so callers never receive null
                // here.
                if (Message.TextBody == null)
                    return string.Empty;

                return Message.TextBody;
            }
        }
        public DateTime Received
        {
            get
            {
                return Message.Received;
            }
        }
        public Email()
        {
            Account = "";
        }
        public Email(string mime)
            : this()
        {
            Parse(mime);
        }
        /// <summary>
        /// Keeps the raw text in Mime and always builds a fresh Message, replacing any earlier one.
        /// </summary>
        public void Parse(string Data)
        {
            Mime = Data;
            Message = new CDO.Message();
            Message.Data = Data;
        }
        /// <summary>
        /// Rebuilds Message from whatever Mime currently holds.
        /// </summary>
        public void Parse()
        {
            Message = new CDO.Message();
            Message.Data = Mime;
        }
        /// <summary>
        /// Replaces each [name] with this[name] and copies the text between tags unchanged. For
        /// "Dear [to]!": i=5, j=8, fieldname "to", "Dear " plus the address is appended, start=9.
        /// The next search finds no "[", and "!" is appended. "[]" and unknown names become "?".
        /// </summary>
        public string FillFieldsIn(string text)
        {
            StringBuilder result = new StringBuilder();
            int start = 0;
            int i = 0;
            int j = 0;
            int len = 0;

            while (start < text.Length)
            {
                i = text.IndexOf("[", start);

                if (i < 0)
                    break;

                j = text.IndexOf("]", i);
                // An opening bracket without a closing one stops the scan, so everything from
                // start on is copied verbatim.
                if (j < 0)
                    break;

                len = j - i - 1;
                string fieldname = text.Substring(i + 1, len);
                string fieldvalue = this[fieldname];
                
                result.Append(text.Substring(start, i - start));
                result.Append(fieldvalue);

                start = j + 1;
            }

            result.Append(text.Substring(start, text.Length - start));

            return result.ToString();
        }

        /// <summary>
        /// Writes every reflected instance field of obj under its field name, except NonSerialized
        /// and delegate-typed fields. Any exception is reported through ExMgr.Alert, and the
        /// entries added before it stay in serializationInfo.
        /// </summary>
        public static void GetObjectData(object obj, SerializationInfo serializationInfo, StreamingContext context)
        {
            try
            {
                FieldInfo[] fields = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

                foreach (FieldInfo fi in fields)
                {
                    FieldAttributes attrib = fi.Attributes;

                    bool bAdd = true;

                    if ((attrib & FieldAttributes.NotSerialized) != 0)
                        bAdd = false;

                    if (fi.FieldType.IsSubclassOf(typeof(Delegate)) || fi.FieldType.IsSubclassOf(typeof(MulticastDelegate)))
                        bAdd = false;

                    if (bAdd)
                        serializationInfo.AddValue(fi.Name, fi.GetValue(obj));
                }
            }
            catch (Exception err)
            {
                ExMgr.Alert(err);
            }
        }

        /// <summary>
        /// Reads the same fields back by name. The filter matches GetObjectData, so both sides
        /// agree on which fields take part.
        /// </summary>
        public static void SetObjectData(object obj, SerializationInfo serializationInfo, StreamingContext context)
        {
            try
            {
                FieldInfo[] fields = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                             
                foreach (FieldInfo fi in fields)
                {
                    FieldAttributes attrib = fi.Attributes;

                    bool bDeserialize = true;

                    if ((attrib & FieldAttributes.NotSerialized) != 0)
                        bDeserialize = false;

                    if (fi.FieldType.IsSubclassOf(typeof(Delegate)) || fi.FieldType.IsSubclassOf(typeof(MulticastDelegate)))
                        bDeserialize = false;

                    if (bDeserialize)
                    {
                        // A missing entry or a type mismatch throws here and is swallowed, so that
                        // field keeps its current value and the remaining fields still load.
                        try
                        {
                            object val = serializationInfo.GetValue(fi.Name, fi.FieldType);
                            fi.SetValue(obj, val);
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception err)
            {
                ExMgr.Alert(err);
            }
        }
    }
}
