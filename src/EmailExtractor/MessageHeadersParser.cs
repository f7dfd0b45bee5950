/*
 * The header block of a MIME message (up to the first empty line) as name/value pairs, with
 * folded header lines joined.
 */
using System.Collections.Specialized;
using System.IO;

namespace EmailExtractor
{
    public class MessageHeadersParser
    {
        public static NameValueCollection ExtractHeaders(string mime)
        {
            NameValueCollection headers = new NameValueCollection();
            string name = null;
            using (StringReader reader = new StringReader(mime))
            {
                string line;
                while ((line = reader.ReadLine()) != null && line.Length > 0)
                {
                    if ((line[0] == ' ' || line[0] == '\t') && name != null)
                    {
                        // folded line: continues the last header
                        string[] values = headers.GetValues(name);
                        values[values.Length - 1] += " " + line.Trim();
                        headers.Remove(name);
                        foreach (string value in values)
                            headers.Add(name, value);
                        continue;
                    }
                    int colon = line.IndexOf(':');
                    if (colon <= 0)
                        continue;
                    name = line.Substring(0, colon).Trim();
                    headers.Add(name, line.Substring(colon + 1).Trim());
                }
            }
            return headers;
        }
    }
}
