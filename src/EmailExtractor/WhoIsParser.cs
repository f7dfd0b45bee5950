/*
 * Runs a WHOIS lookup twice and returns the second reply; the second lookup goes to the server
 * named on a "Whois Server:" line of the first reply.
 */
using System;
using System.Windows.Forms;

namespace EmailExtractor
{
    class WhoIsParser
    {

        // Скан домена
        public static string ScanDomain(string domain, WhoIs wi)
        {
            string result = string.Empty;

            try
            {
                wi.Lookup(domain, "");
                result = wi.result;
                string whoisServer = "";
                int _begin = result.IndexOf("Whois Server:");
                if (_begin >= 0)
                {
                    int _end = result.IndexOf("\n", _begin);
                    // 13 is the length of "Whois Server:"; if no newline follows, Substring throws
                    // and the first reply is returned.
                    whoisServer = result.Substring(_begin + 13, _end - _begin - 13).Trim();
                }
                wi.Lookup(domain, whoisServer);
                result = wi.result;

            }
            catch { }

            return result;
        }
    }
}
