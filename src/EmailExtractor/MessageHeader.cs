/*
 * Walks a header collection, visiting every value of every key, including repeated keys.
 */
using System;
using System.Collections.Specialized;

namespace EmailExtractor 
{
    public class MessageHeader
    {
        public void ParseHeaders(NameValueCollection headers)
        {
            // A null collection throws ArgumentNullException. Keys whose GetValues is null are
            // skipped.
            if (headers == null)
                throw new ArgumentNullException("headers");
            foreach (String headerName in headers.Keys)
            {
                String[] values = headers.GetValues(headerName);
                if (values != null)
                {
                    foreach (String value in values)
                        ParseHeader(headerName, value);
                }
            }
        }
                
        string ParseHeader(String headerName, String headerValue)
        {
            if (headerName == null)
                throw new ArgumentNullException("headerName");
            if (headerValue == null)
                throw new ArgumentNullException("headerValue");
            // The match ignores case, so "from" and "From" both return the value. Any other header
            // gives an empty string.
            switch (headerName.ToUpperInvariant())
            {
                case "FROM":
                    return headerValue;
                default:
                    return "";
            }
        }
    } // MessageHeader
}
