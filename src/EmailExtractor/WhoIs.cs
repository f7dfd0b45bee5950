/*
 * Queries a WHOIS server over TCP port 43 and pulls e-mails and phones out of the reply text.
 * Lookup cleans the domain and uses the given server, or derives one from the top-level domain
 * with getWhoisServer. It sends the name, reads the reply into a fixed buffer, stores it in result
 * and raises LookupComplete. After an exception it raises the event as well, with the exception
 * message as result. The static helpers operate on reply text alone and share no state with
 * lookups.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EmailExtractor
{
    class WhoIs
    {
        private string domain = String.Empty;
        private string whoisServer = String.Empty;
        public string result = String.Empty;
        public static ArrayList whoisServers;

        public string WhoisServer
        {
            get { return whoisServer; }
            set { whoisServer = value; }
        }

        public string Domain
        {
            get { return domain; }
        }

        public delegate void WhoisEventHandler(
            object sender,
            WhoisEventArgs e);

        public class WhoisEventArgs : EventArgs
        {
            private string whoisInfo;
            private string whoisServer;
            private string domain;

            public string WhoisInfo
            {
                get { return whoisInfo; }
            }

            public string WhoisServer
            {
                get { return whoisServer; }
            }

            public string Domain
            {
                get { return domain; }
            }

            public WhoisEventArgs(string Info, string Server, string Domain)
            {
                whoisInfo = Info;
                whoisServer = Server;
                domain = Domain;
            }
        }

        private WhoisEventHandler lookupComplete;
        /// <summary>
        /// Add and remove use a compare-exchange loop: a new combination is built from the value
        /// read and stored only if the field still holds that value, retrying otherwise, so
        /// concurrent subscriptions are not lost.
        /// </summary>
        public event WhoisEventHandler LookupComplete
        {
            add
            {
                WhoisEventHandler _o;
                WhoisEventHandler _n;
                do
                {
                    _o = lookupComplete;
                    _n = (WhoisEventHandler)Delegate.Combine(_o, value);
                } while (System.Threading.Interlocked.CompareExchange<WhoisEventHandler>(ref lookupComplete, _n, _o) != _o);
            }
            remove
            {
                WhoisEventHandler _o;
                WhoisEventHandler _n;
                do
                {
                    _o = lookupComplete;
                    _n = (WhoisEventHandler)Delegate.Remove(_o, value);
                } while (System.Threading.Interlocked.CompareExchange<WhoisEventHandler>(ref lookupComplete, _n, _o) != _o);
            }
        }

        public void Lookup(string domainName, string server)
        {
            // Set before the try so the exception path still reports the domain.
            domain = domainName;
            try
            {
                result = "";
                whoisServer = "";
                if (domain.StartsWith("http://"))
                {
                    domain = domain.Replace("http://", "");
                }
                if (domain.StartsWith("www."))
                {
                    domain = domain.Substring(4, domain.Length - 4);
                }
                int trim = domain.IndexOf("/");
                if (trim != -1)
                {
                    domain = domain.Substring(0, trim);
                }
                // These endings return a message without any network access.
                if (domain.EndsWith(".tv") || domain.EndsWith(".pro") || domain.EndsWith(".name"))
                {
                    result = "'.pro','.name', and '.tv' domains require an account for a whois";
                }
                else
                {
                    if (domain.IndexOf(".") != -1)
                    {
                        if (server == "")
                        {
                            whoisServer = getWhoisServer(domain);
                        }
                        else
                        {
                            whoisServer = server;
                        }
                        using (TcpClient tcpc = new TcpClient())
                        {
                            tcpc.Connect(whoisServer, 43);
                            NetworkStream ns = tcpc.GetStream();
                            ns.ReadTimeout = 30000;
                            // Replies are capped at 32000 bytes: each read asks for at most 8192
                            // bytes, and once the buffer is full a zero-length read returns 0 and
                            // ends the loop.
                            Byte[] buffer = new Byte[32000];
                            Byte[] bytes = Encoding.ASCII.GetBytes(domain + "\r\n");
                            ns.Write(bytes, 0, bytes.Length);
                            int count = 0, i = 0;
                            do
                            {
                                count = ns.Read(buffer, i, Math.Min(8192, buffer.Length - i));
                                i = i + count;
                                Thread.Sleep(100);
                            }
                            while (count > 0);
                            ns.Close();
                            tcpc.Close();
                            // ASCII decoding turns any byte above 127 into '?'.
                            result = Encoding.ASCII.GetString(buffer, 0, i);
                        }
                    }
                    else
                    {
                        result = "Please enter a valid domain name.";
                    }
                }
                // Cuts at the first NUL; a NUL at index 0 is left in place, since the test is
                // greater than 0.
                if (result != null && result.Length > 0 && result.IndexOf("\0") > 0)
                {
                    result = result.Substring(0, result.IndexOf("\0"));
                }

                if (lookupComplete != null)
                {
                    lookupComplete(this, new WhoisEventArgs(result, whoisServer, domain));
                }
            }
            catch (Exception e)
            {
                result = e.Message;
                if (lookupComplete != null)
                {
                    lookupComplete(this, new WhoisEventArgs(result, whoisServer, domain));
                }
            }
        }

        private string getWhoisServer(string domainName)
        {
            string[] segments = domainName.Split('.');
            string tld = segments[segments.Length - 1];
            string ret;

            // Access the ".whois-servers.net" domain.  Sometimes we'll get the whois server here.
            string strWhois = tld + ".whois-servers.net";
            // These two top-level domains are answered without a DNS query.
            if (tld == "tk")
            {
                return "whois.dot.tk";
            }
            if (tld == "org")
            {
                return "whois.pir.org";
            }
            try
            {
                System.Net.IPHostEntry ipHost = System.Net.Dns.GetHostByName(strWhois);
                // If the alias resolves to itself rather than to another canonical name, or DNS
                // fails, the fixed fallback server is used; otherwise the canonical name becomes
                // the server.
                if (ipHost.HostName == strWhois)
                {
                    strWhois = "whois.internic.net";
                }
                else
                {
                    strWhois = ipHost.HostName;
                }
                ret = strWhois;
            }
            catch
            {
                strWhois = "whois.internic.net";
                ret = strWhois;
            }
            return ret;
        }

        /// <summary>
        /// Case-insensitive cut from first_word up to, but not including, sec_word, which is
        /// searched from the same start. Returns "" when first_word is absent and runs to the end
        /// when sec_word is absent. E.g. "Admin:\r\nA B\r\n\r\nTech" with "admin" and a blank line
        /// yields "Admin:\r\nA B".
        /// </summary>
        public static String GetSection(String source, String first_word, String sec_word)
        {
            int first1 = source.ToLower().IndexOf(first_word.ToLower());

            if (first1 < 0)
                return "";

            int last = -1;




            last = source.ToLower().IndexOf(sec_word.ToLower(), first1);


            if (last < 0)
            {
                last = source.Length;
            }


            return source.Substring(first1, last - first1);
        }

        public static string LookupExactEmails(string source, string first_word)
        {
            // The section ends at the first blank line, so only e-mails in that block are
            // returned.
            return WhoIs.LookupEmails(WhoIs.GetSection(source, first_word, "\r\n\r\n"));
        }

        public static String LookupEmails(string source)
        {
            return ConvertToString(EmailTools.FindEmails(source));
        }

        public static string LookupPhones(string source)
        {
            return ConvertToString(EmailTools.FindPhones(source));
        }

        public static string ConvertToString(ArrayList arr)
        {
            // Line breaks are removed and tabs become spaces in the joined text.
            return StringTools.RemoveDuplicates(arr).Replace("\r", "").Replace("\n", "").Replace("\t", " ").Trim();
        }

    }
}
