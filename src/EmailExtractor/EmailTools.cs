/*
 * Addresses and phones in texts and mail headers, found with the patterns of the settings.
 */
using System;
using System.Collections;
using System.Net.Mail;
using System.Text.RegularExpressions;

namespace EmailExtractor
{
    public class EmailTools
    {
        /// <summary>
        /// The address and display name of a From (or To) header such as "Ann Lee &lt;ann@example.com&gt;",
        /// or null when the header holds no address.
        /// </summary>
        public static MailAddress GetEmailAndNameFromHeader(string header)
        {
            if (header == null)
                return null;
            Match match = m.Settings.regexEmail.Match(header);
            if (!match.Success)
                return null;
            string name = header.Substring(0, match.Index).Trim().TrimEnd('<').Trim().Trim('"');
            try
            {
                // an encoded name (=?utf-8?B?...?=) is decoded as CDO decodes the From of a whole message
                return new MailAddress(match.Value, CDO.Message.DecodeMailHeader(name));
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public static ArrayList FindEmails(string text)
        {
            return FindAll(m.Settings.regexEmail, text);
        }

        public static ArrayList FindPhones(string text)
        {
            return FindAll(m.Settings.regexPhone, text);
        }

        /// <summary> Each match once, in order </summary>
        private static ArrayList FindAll(Regex regex, string text)
        {
            ArrayList items = new ArrayList();
            foreach (Match match in regex.Matches(text))
                if (!items.Contains(match.Value.Trim()))
                    items.Add(match.Value.Trim());
            return items;
        }
    }
}
