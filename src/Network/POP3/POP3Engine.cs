/*
 * Talks to a POP3 mail server over a plain socket or a TLS stream: it connects, logs in, lists
 * message IDs, fetches whole messages or headers only, deletes messages and quits. Signin must run
 * first, because it opens the connection that SendCommand and ReceiveReply use and fills the
 * Messages queue from the UIDL listing. Each command goes out as ASCII; ReceiveReply then reads
 * until a line end or the multi-line terminator, keeps the raw text in rcvMsg and hands it to
 * Pop3Reply. Callers check Pop3Reply.IsOk before reading rcvMsg, and POP3Reply sets that status
 * from the +OK or -ERR prefix of the reply.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using EmailExtractor;
using System.Threading;

namespace Network.POP3
{

    [Serializable]
    public class POP3Engine
    {
        private string login = string.Empty;
        private string password = string.Empty;
        private string host = string.Empty;
        public int sizeEml = 0;
        private string Socks5_login = string.Empty;
        private string Socks5_password = string.Empty;
        private string Socks5_host = string.Empty;
        /// <summary>
        /// Signin clears this queue and then fills it with one MessageInfo per UIDL line.
        /// </summary>
        public Queue Messages = new Queue();
        public EmailsID EmailsID = new EmailsID();
        private int port = 0;
        private bool useSSL = false;
        private string curMessageID;
        private Socket s;
        private Encoding ASCII = Encoding.ASCII;
        public POP3Reply Pop3Reply = new POP3Reply();
        /// <summary>
        /// RetrieveMessage returns Error, Ok or End; DeleteMessage returns Error or Ok.
        /// </summary>
        public enum RetrieveMessageStatus { Error, Ok, End, Interupted }
        public StringBuilder Log = new StringBuilder();

        private bool TSL;
        private SslStream sslStream;

        /// <summary>
        /// Ends a single-line reply and every command sent.
        /// </summary>
        const string EOF = "\r\n";
        /// <summary>
        /// Ends a multi-line reply: a line holding only a period.
        /// </summary>
        const string EOM = "\r\n.\r\n";

        /// <summary>
        /// A receive buffer of 65536 bytes that every read reuses; rcvBytesCount says how many of
        /// those bytes the last read filled.
        /// </summary>
        private byte[] rcvBytes = new byte[65536];
        private int rcvBytesCount = 0;
        /// <summary>
        /// Text of the latest reply. Signin, RetrieveMessage and GetEmailSize read this shared
        /// state right after calling ReceiveReply.
        /// </summary>
        private string rcvMsg = null;
        private StringBuilder rcvSB = new StringBuilder(65536);

        public POP3Engine(string login, string password, string host, int port, bool useSSL)
        {
            this.login = login;
            this.password = password;
            this.host = host;
            this.port = port;
            this.useSSL = useSSL;
        }

        public void SetSocks5(string login, string password, string host)
        {
            Socks5_login = login;
            Socks5_password = password;
            Socks5_host = host;                
        }

        // The following method is invoked by the RemoteCertificateValidationDelegate.
        private static bool OnCertificateValidation(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Only error-free certificates are accepted, so AuthenticateAsClient throws on a bad
            // certificate and Connect turns that into false.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        private static System.Security.Cryptography.X509Certificates.X509Certificate OnLocalCertificateSelection(object sender, string targetHost, System.Security.Cryptography.X509Certificates.X509CertificateCollection localCertificates, System.Security.Cryptography.X509Certificates.X509Certificate remoteCertificate, string[] acceptableIssuers)
        {
            return null;
        }
        
        public bool Connect(string target, int targetPort, bool ssl)
        {
            
            if (ssl)
            {
                TcpClient c;
                try
                {
                    // The TLS path connects to the host and port fields, while the plain path uses
                    // target and targetPort; Signin passes the same values either way.
                    c = new TcpClient(host, port);
                    Thread.Sleep(300);

                    SslStream ss;
                    RemoteCertificateValidationCallback certCallback = new RemoteCertificateValidationCallback(OnCertificateValidation);
                    ss = new SslStream(c.GetStream(), false, certCallback);
                    // A read that waits longer than 60000 ms throws, and ReceiveReply reports that
                    // as a 600 reply.
                    ss.ReadTimeout = 60000;
                    sslStream = ss;
                    ss.AuthenticateAsClient(host);
                }
                catch (Exception e)
                {
                    ExMgr.Alert(e);
                    return false;
                }
            }
            else
            {
                IPAddress remoteIPAddress;
                IPEndPoint remoteEP;
                try
                {
                    // Takes the first resolved address and opens an IPv4 TCP socket; its 60000 ms
                    // receive timeout matches the TLS read timeout.
                    remoteIPAddress = Dns.Resolve(target).AddressList[0];
                    remoteEP = new IPEndPoint(remoteIPAddress, targetPort);
                    s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 60000);
                    s.Connect(remoteEP);
                }
                catch (Exception e)
                {
                    ExMgr.Alert(e);
                    return false;
                }                
            }
            
            return true;
        }

        public bool Signin()
        {
            rcvMsg = string.Empty;

            // A 555 code is neither +OK nor -ERR, so Pop3Reply marks it Unknown and IsOk is false.
            string error_conn = string.Format("555 Cant conect to host '{0}'.", host);
            
            // open the network connection
            try
            {
                if (!Connect(host, port, useSSL))
                {
                    Pop3Reply.ParseReply(error_conn);
                    return false;
                }
            }
            catch
            {
                Pop3Reply.ParseReply(error_conn);
                return false;
            }

            // receive the server response
            ReceiveReply();
            // Each step needs +OK from the one before: greeting, USER, PASS, STAT, UIDL. The first
            // failure returns false with Pop3Reply holding that reply.
            if (!Pop3Reply.IsOk) return false;

   

            // send the Login to the server, and examine the result
            SendCommand("USER " + login + EOF);
            ReceiveReply();
            if (!Pop3Reply.IsOk) return false;



            // send the password, and examine the result
            SendCommand("PASS " + password + EOF);
            ReceiveReply();
            if (!Pop3Reply.IsOk) return false;

            


            // view the total number of messages in the inbox
            SendCommand("STAT\r\n");
            ReceiveReply();
            if (!Pop3Reply.IsOk) return false;
            // STAT answers "+OK count octets", so for "+OK 2 320" the second token gives 2.
            int messages_count = int.Parse(rcvMsg.Split(' ')[1]);
            if (messages_count <= 0)
            {
                // Sets an Unknown status with this text as Message, so callers can see why Signin
                // failed.
                Pop3Reply.ParseReply("Empty Mailbox");
                return false;
            }

            // clear the queue of all pending messages
            Messages.Clear();

            // view all the unique email account identifiers and build a queue of them
            SendCommand("UIDL\r\n");
            // UIDL answers with several lines, so reading stops only at the EOM terminator.
            ReceiveReply(EOM);
            if (!Pop3Reply.IsOk) return false;



                int count = 0;
                int length = 0;
                string prev = "";
                // Each line holding a space, as in "1 uid", is queued as a MessageInfo. The "+OK"
                // status line, empty pieces and the lone "." terminator have no space and are
                // passed over while prev is empty.
                foreach (string id in Regex.Split(rcvMsg, POP3Engine.EOF))
                {
                    if (id.Length > 0 && id[0] != '+')
                    {
                        if (id.Split(' ').Length > 1 || prev != "")
                        {



                            if (id.Split(' ').Length > 1)
                            {
                                Messages.Enqueue(new MessageInfo(id));                                
                                prev = "";
                            }
                            else
                                if (id.Length < length)
                                {
                                    prev += id;

                                    if (prev.Length >= length)
                                    {
                                        Messages.Enqueue(new MessageInfo(prev));
                                        prev = "";
                                    }
                                }

                            // length keeps the character count of the first queued line; prev
                            // gathers pieces until they reach that length.
                            if (count == 0)
                            {
                                count++;
                                length = id.Length;
                            }
                        }
                    }
                }


            return true;
        }

        private void ReceiveReply()
        {
            // A single-line reply ends at CRLF.
            ReceiveReply(POP3Engine.EOF);
        }

        // receive a response
        private void ReceiveReply(string StopSymbol)
        {
            // Reads repeatedly because a reply can arrive in several chunks. The loop stops when
            // the text gathered so far ends with StopSymbol or a read returns 0 bytes.
            StringBuilder sb = new StringBuilder();
            try
            {
                // gather the reply
                do
                {
                    if (useSSL)
                        rcvBytesCount = sslStream.Read(rcvBytes, 0, rcvBytes.Length);
                    else
                        rcvBytesCount = s.Receive(rcvBytes, rcvBytes.Length, SocketFlags.None);

                    sb.Append(ASCII.GetString(rcvBytes, 0, rcvBytesCount));
                    rcvMsg = sb.ToString();
                    // a -ERR reply is a single line, even to a multi-line command
                    if (rcvMsg.StartsWith("-ERR"))
                        StopSymbol = EOF;
                }
                while (rcvMsg.Substring(rcvMsg.Length - StopSymbol.Length, StopSymbol.Length) != StopSymbol && rcvBytesCount > 0);
                
            }
            catch (Exception e)
            {
                // A read timeout, a closed stream, or a reply shorter than StopSymbol (which makes
                // Substring throw) all end up here as a "600 ..." reply, and IsOk is false.
                ParseReply("600 "+e.Message+EOF);
                return;
            }
            
            
            rcvMsg = sb.ToString();
            this.WriteRcvLog(rcvMsg);

            // parse the reply from the server
            Pop3Reply.ParseReply(rcvMsg);
        }

        // parse a response string
        public void ParseReply(string rcvMsg)
        {            
            // Callers can feed in their own reply text, which sets Pop3Reply exactly as a server
            // reply would.
            this.WriteRcvLog(rcvMsg);

            // parse the reply from the server
            Pop3Reply.ParseReply(rcvMsg);
        }


        public RetrieveMessageStatus RetrieveMessage(string ID, out string message, bool scanTotal)
        {
            rcvMsg = string.Empty;
            message = string.Empty;
            // RETR fetches the whole message; TOP with 0 body lines fetches only the headers.
            // SendCommandHeaders adds the CRLF itself.
            if(scanTotal)
                SendCommand("RETR " + ID + POP3Engine.EOF);
            else
            SendCommandHeaders("TOP " + ID + " 0"); 

            ReceiveReply(EOM);
            if (!Pop3Reply.IsOk)            
                return POP3Engine.RetrieveMessageStatus.Error;            

            // endOfInfo marks the end of the +OK status line.
            int endOfInfo = rcvMsg.IndexOf(POP3Engine.EOF);
            int endOfMessage = rcvMsg.IndexOf(POP3Engine.EOM);
            // The body starts two characters after the status line, and the length drops the
            // 5-character terminator. For "+OK\r\nabc\r\n.\r\n" (13 characters, endOfInfo 3) the
            // substring starts at 5 with length 13-3-7 = 3, giving "abc".
            try
            {
                // undo the dot-stuffing: the server doubles a period that starts a line
                message = Regex.Replace(rcvMsg.Substring(endOfInfo + 2, rcvMsg.Length - endOfInfo - 7), @"^\.", "", RegexOptions.Multiline);
            }
            catch (Exception e)
            {                
                // On failure message stays empty and the reply becomes a non-OK 600.
                ParseReply("600 "+e.Message+EOF);
            }
            if (!scanTotal)
            {
                // Headers from TOP get a closing CRLF; that makes message non-empty, so End can
                // only come from RETR.
                message = message.Insert(message.Length, POP3Engine.EOF);
            }

            if (message.Length > 0)
                return POP3Engine.RetrieveMessageStatus.Ok;
            else
                return POP3Engine.RetrieveMessageStatus.End;
        }

        public RetrieveMessageStatus DeleteMessage(string ID)
        {
            // A null ID sends nothing and returns Error.
            if (ID != null)
            {
                rcvMsg = string.Empty;
                SendCommand("DELE " + ID + POP3Engine.EOF);
                ReceiveReply();
                if (!Pop3Reply.IsOk) return POP3Engine.RetrieveMessageStatus.Error;
                else
                    return POP3Engine.RetrieveMessageStatus.Ok;
            }
            return POP3Engine.RetrieveMessageStatus.Error;
        }
        public void Quit()
        {
            try
            {
                // The finally block closes the TLS stream and the socket even if sending QUIT
                // throws; no reply to QUIT is read.
                SendCommand("QUIT\r\n");
            }
            finally
            {
                if (sslStream != null) sslStream.Close();
                if (s != null) s.Close();
            }
        }

        /// <summary>
        /// Callers must include the CRLF. The text is logged, then sent as ASCII over the TLS
        /// stream or the raw socket, depending on useSSL.
        /// </summary>
        private void SendCommand(string msg)
        {
            WriteSendLog(msg);           

            Byte[] bytes = this.ASCII.GetBytes(msg);
            if (useSSL)
                sslStream.Write(bytes, 0, bytes.Length);
            else
                s.Send(bytes, bytes.Length, SocketFlags.None);
        }

        /// <summary>
        /// Appends the CRLF itself and skips the send log.
        /// </summary>
        private void SendCommandHeaders(string command)
        {
            Byte[] bytes = this.ASCII.GetBytes(command + POP3Engine.EOF);
            if (useSSL)
                sslStream.Write(bytes, 0, bytes.Length);
            else
                s.Send(bytes, bytes.Length, SocketFlags.None);
        }

        private void WriteSendLog(string msg)
        {

        }
        public void WriteRcvLog(string msg)
        {

        }

        public int GetEmailSize(string msg_number)
        {
            int size = 0;

            // LIST n answers "+OK n size". For "+OK 3 1200\r\n" the third token parses to 1200,
            // because int.TryParse accepts trailing CR/LF as whitespace. A -ERR reply whose third
            // word is not a number leaves size at 0.
            SendCommandHeaders("LIST " + msg_number);
            ReceiveReply();
            string[] parts = rcvMsg.Split(' ');

            if (parts.Length > 2)
            {
                int.TryParse(parts[2], out size);
            }

            return size;
        }
    }

    public class POP3Reply
    {
        private POP3Status Status;
        public string Message = "";

        /// <summary>
        /// Status depends only on a prefix at index 0, so codes such as 555 or 600 count as
        /// Unknown; Message keeps the whole string.
        /// </summary>
        public void ParseReply(string StatusString)
        {
            if (StatusString.IndexOf("+OK") == 0)
                Status = POP3Status.Ok;
            else if (StatusString.IndexOf("-ERR") == 0)
                Status = POP3Status.Error;
            else
                Status = POP3Status.Unknown;

            this.Message = StatusString;
        }

        public bool IsOk
        {
            get
            {
                return Status == POP3Status.Ok;
            }
        }
    }
}
