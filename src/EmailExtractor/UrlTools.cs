/*
 * Parts of a url: its domain ("http://host"), its folder and the parent of a folder, all without a
 * trailing slash, and the last url in a text.
 */
using System.Text.RegularExpressions;

namespace EmailExtractor
{
    public class UrlTools
    {
        static Regex regexHttpUrl = new Regex(@"https?://[^\s""'<>]+", RegexOptions.IgnoreCase);

        /// <summary> "http://host/a/b.html" gives "http://host" </summary>
        public static string GetDomain(string url)
        {
            int start = url.IndexOf("://");
            start = (start < 0) ? 0 : start + 3;
            int end = url.IndexOfAny(new char[] { '/', '?', '#' }, start);
            return (end < 0) ? url : url.Substring(0, end);
        }

        /// <summary> "http://host/a/b.html" gives "http://host/a" </summary>
        public static string GetFolder(string url)
        {
            string domain = GetDomain(url);
            string path = url.Substring(domain.Length);
            int query = path.IndexOfAny(new char[] { '?', '#' });
            if (query >= 0)
                path = path.Substring(0, query);
            int slash = path.LastIndexOf('/');
            return (slash < 0) ? domain : domain + path.Substring(0, slash);
        }

        /// <summary> "http://host/a/b" gives "http://host/a"; a domain stays as it is </summary>
        public static string GetSubFolder(string folder)
        {
            string domain = GetDomain(folder);
            int slash = folder.LastIndexOf('/');
            return (slash < domain.Length) ? domain : folder.Substring(0, slash);
        }

        /// <summary> The last url in the text, or "" when there is none </summary>
        public static string FindLastUrl(string text)
        {
            MatchCollection matches = regexHttpUrl.Matches(text);
            return (matches.Count == 0) ? "" : matches[matches.Count - 1].Value;
        }
    }
}
