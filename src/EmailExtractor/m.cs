/*
 * The program's one store of shared state: the settings, the registration, the accounts and search
 * engines loaded at start, the two website parsers (websites tool and search-engine tool), the
 * per-tool result lists, the search button captions, the export captions and the patterns that
 * every parser uses. Also the few actions that several tools share (settings dialog, registration,
 * WHOIS save, result-page links).
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using EmailExtractor.Properties;

namespace EmailExtractor
{
    internal class m
    {
        public static Settings Settings = new Settings();
        public static Registration Registration = new Registration();
        public static Network.Accounts Accounts = new Network.Accounts();
        public static SearchEngines SearchEngines = new SearchEngines();

        /// <summary> Parser of the websites tool </summary>
        public static WebSiteParser WebSiteParser = new WebSiteParser();
        /// <summary> Parser of the search-engine tool </summary>
        public static WebSiteParser WebSiteParserSE = new WebSiteParser();
        /// <summary> Items and urls found by the search-engine tool </summary>
        public static ScanResults SEResults = new ScanResults();

        public static ArrayList EmailsPC = new ArrayList();
        public static ArrayList EmailsUrlList = new ArrayList();
        /// <summary> WHOIS rows (string[]) </summary>
        public static ArrayList WhoIsEmails = new ArrayList();
        /// <summary> Addresses containing one of these are rejected by SearchEngineParser.ValidEmail </summary>
        public static ArrayList BadEmails = new ArrayList();

        /// <summary> File or folder scanned by the PC tool </summary>
        public static string Path;
        public static Thread threadPC;

        public static string strStartSearch = messages.Start_Search;
        public static string StrPauseSearch = "Pause";
        public static string StrContinueSearch = "Continue";

        /// <summary> Separators of the memo lists: one entry per line (keywords may contain spaces) </summary>
        public static char[] delimArray = new char[] { '\r', '\n' };

        public static string[] columnsUrl = new string[] { messages.Email, messages.Name, messages.Url };
        public static string[] columnsPC = new string[] { messages.Email, messages.Name, messages.File };
        public static string[] columnsPOP3 = new string[] { messages.Email, messages.Name, "Account" };
        public static string[] columnsSearchEngine = new string[] { messages.Email, messages.Source, messages.Search_Engine };

        /// <summary> WHOIS servers whose reply only points to a web page (the last url of the reply) </summary>
        public static ArrayList specialWhoIsSrv = new ArrayList();

        public static string[] UserAgents = new string[]
        {
            "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:115.0) Gecko/20100101 Firefox/115.0",
            "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36"
        };
        public static bool AllowAutoRedirect = true;
        /// <summary> The page a proxy test loads </summary>
        public static string urlVerified = "http://www.google.com/";

        /// <summary> Link targets of a page (href and src values) </summary>
        public static Regex regexUrl = new Regex(@"(?<=(href|src)\s*=\s*[""']?)[^""'\s<>#]+", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary> Links to files that hold no text to scan </summary>
        public static Regex regexExcludeNonTextFiles = new Regex(@"\.(jpe?g|gif|png|bmp|ico|css|js|pdf|zip|rar|gz|exe|mp3|avi|mpe?g|wmv|swf|flv)(\?|$)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary> Absolute links of a results page </summary>
        static Regex regexAbsoluteUrl = new Regex(@"https?://[^""'\s<>]+", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary> Page number marker; SearchEngineBox drops an item whose page equals it (the parser passes 0) </summary>
        public static int NumberPages = -1;

        /// <summary>
        /// Downloads a results page and returns the links in it: absolute ones when onlyAbsolute,
        /// else the link targets. Null when the page can't be had.
        /// </summary>
        public static MatchCollection GetUrls(string url, bool onlyAbsolute, WebSettings webSettings)
        {
            WebPage page = new WebPage(url, null, null);
            page.DownloadUrl(webSettings);
            if (page.Html == null)
                return null;
            return (onlyAbsolute ? regexAbsoluteUrl : regexUrl).Matches(page.Html);
        }

        public static void ShowSettings()
        {
            using (SettingsDlg dlg = new SettingsDlg())
                dlg.ShowDialog();
        }

        /// <summary>
        /// Asks for the registration key and has the licence server check it.
        /// </summary>
        public static void Register()
        {
            string key = Microsoft.VisualBasic.Interaction.InputBox("Registration key:", "Registration", "");
            if (key.Trim().Length == 0)
                return;
            if (Registration.Register(key.Trim()))
                Dialogs.Information(messages.Registration_successful_);
            else
                Dialogs.Warning(messages.Registration_failed_);
        }

        /// <summary>
        /// The WHOIS save: the captions, then each row, tab separated, to a file the user picks.
        /// </summary>
        public static void SaveEmails(string[] captions, ArrayList rows)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = std.TextFilesFilter;
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            using (StreamWriter sw = new StreamWriter(dlg.FileName, false))
            {
                sw.WriteLine(string.Join("\t", captions));
                foreach (string[] row in rows)
                    sw.WriteLine(string.Join("\t", row));
            }
        }
    }
}
