/*
 * The user's settings, one instance held by m.Settings: exclusions, the patterns of what is
 * collected, what to collect, page size limit, auto-save, proxies and the last search options of the
 * tools. Stored as XML beside the executable through Serializer and loaded at start; the compiled
 * patterns follow their texts whenever those change.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EmailExtractor
{
    public class Settings
    {
        static string fileName = Application.StartupPath + @"\Settings.xml";

        public string[] ExcludeNames = new string[0];
        public string[] ExcludeDomains = new string[0];
        public string[] ExcludeUrls = new string[0];

        public bool MagicRequests;
        public bool SearchWhoIS;
        public bool SearchWebsite = true;

        /// <summary> Largest page, in bytes, that is downloaded </summary>
        public int MaxContentLength = 3000000;
        public bool isAutoSave;
        public int autoSaveNumber = 100;

        public bool parseEmails = true;
        public bool parsePhones;
        public bool parseSkype;
        public bool parseCustomItem;

        public bool useProxy;
        public ProxyList proxyList = new ProxyList();

        // last options of the tools
        public bool ScanSite;
        public int SEWebsiteSsanDepth = 2;
        public int ParsePagesCount = 1;
        public int WebsiteScanDepth = 2;
        public bool OnlyThisDomain = true;
        public bool OnlySubfolders;

        [XmlIgnore] public Regex regexEmail;
        [XmlIgnore] public Regex regexPhone;
        [XmlIgnore] public Regex regexSkype;
        [XmlIgnore] public Regex regexCustom;

        private string regularEmail;
        private string regularPhoneNumber;
        private string regularSkype;
        private string regularCustom;

        public Settings()
        {
            // the look-behind starts a match only where a run of name characters starts, so a
            // long run without "@" is read once rather than once from each of its characters
            RegularEmail = @"(?<![\w\.\-+])[\w\.\-+]+@[\w\-]+(\.[\w\-]+)*\.[a-zA-Z]{2,}";
            RegularPhoneNumber = @"\+?\d{1,3}?[\s\-]?\(?\d{3}\)?[\s\-]?\d{3}[\s\-]?\d{2}[\s\-]?\d{2}";
            RegularSkype = @"skype:(?<name>[\w\.\-]+)";
            RegularCustom = @"(?!)";
        }

        public string RegularEmail
        {
            get { return regularEmail; }
            set { regularEmail = value; regexEmail = Compile(value); }
        }

        public string RegularPhoneNumber
        {
            get { return regularPhoneNumber; }
            set { regularPhoneNumber = value; regexPhone = Compile(value); }
        }

        public string RegularSkype
        {
            get { return regularSkype; }
            set { regularSkype = value; regexSkype = Compile(value); }
        }

        public string RegularCustom
        {
            get { return regularCustom; }
            set { regularCustom = value; regexCustom = Compile(value); }
        }

        /// <summary> A pattern that does not compile matches nothing </summary>
        private static Regex Compile(string pattern)
        {
            try
            {
                return new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            }
            catch (ArgumentException)
            {
                return new Regex("(?!)");
            }
        }

        public void Save()
        {
            Serializer.Serialize(fileName, this);
        }

        public static Settings Load()
        {
            return (Settings)Serializer.Deserialize(fileName, typeof(Settings)) ?? new Settings();
        }

        /// <summary>
        /// An address whose name part holds one of the excluded names, or whose domain holds one
        /// of the excluded domains; an entry may keep the @ that joins the two ("info@", "@site").
        /// </summary>
        public static bool IsExcludedEmail(string email)
        {
            string address = email.ToLower();
            int at = address.IndexOf('@');
            string name = at < 0 ? address : address.Substring(0, at);
            string domain = at < 0 ? "" : address.Substring(at + 1);

            if (m.Settings.ExcludeNames != null)
                foreach (string item in m.Settings.ExcludeNames)
                    if ((name + "@").IndexOf(item.ToLower()) >= 0)
                        return true;

            if (m.Settings.ExcludeDomains != null)
                foreach (string item in m.Settings.ExcludeDomains)
                    if (("@" + domain).IndexOf(item.ToLower()) >= 0)
                        return true;

            return false;
        }

        /// <summary> A link that holds one of the excluded urls </summary>
        public static bool IsExcludedUrl(string url)
        {
            if (m.Settings.ExcludeUrls != null)
                foreach (string item in m.Settings.ExcludeUrls)
                    if (url.ToLower().IndexOf(item.ToLower()) >= 0)
                        return true;

            return false;
        }
    }
}
