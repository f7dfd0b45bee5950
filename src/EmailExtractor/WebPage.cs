using System;
using System.Collections;
using System.Text.RegularExpressions;
using EmailExtractor.Properties;

namespace EmailExtractor
{
    internal class WebPage
    {
        /// <summary> Объект в котором хранятся результаты сканирования </summary>
        public ScanResults Results;
        /// <summary> Массив в котором хранятся элементы (e-mail, url-адреса и т.д.) </summary>
        public ArrayList Items;
        /// <summary> Массив в котором хранятся url-адреса </summary>
        public ArrayList Urls;
        /// <summary> html код страницы </summary>
        public string Html;

        /// <summary> Url папки страницы </summary>
        string folderUrl;
        /// <summary> Url the html is downloaded from: the page url, or its cache url </summary>
        private string url = "";
        /// <summary> Page url, also when the html comes from a cache url </summary>
        private string pageUrl;

        /// <summary>
        /// Страница на сайте
        /// </summary>
        /// <param name="_url">Url</param>
        /// <param name="_Results">Объект в котором хранятся результаты сканирования</param>
        /// <param name="_cache_url"></param>
        public WebPage(string _url, ScanResults _Results = null, string _cache_url = null)
        {
            url = (_cache_url == null) ? _url : _cache_url;
            pageUrl = _url;
            this.Results = _Results;
            folderUrl = UrlTools.GetFolder(_url);

        }
                
        /// <summary>
        /// Загружает html код страницы
        /// </summary>
        public void DownloadUrl(WebSettings webSettings)
        {
            try
            {
                Uri siteURL = new Uri(url);

                Downloader down = new Downloader();
                Html = down.DownloadHTML(siteURL, webSettings);
            }
            catch (Exception)
            {
                this.Html = null;
            }
        }

        /// <summary>
        /// Ищет элементы (e-mail, url-адреса и т.д.) в Html коде
        /// </summary>
        public void FindItems(string html)
        {
            this.Items = new ArrayList();
            
            /// e-mail адреса
            if (m.Settings.parseEmails)
                GetMatches(html, this.Results.Items, m.Settings.regexEmail, true);

            /// Номера телефонов
            if (m.Settings.parsePhones)
                GetMatches(html, this.Results.Items, m.Settings.regexPhone, false);
            
            /// Skype
            if (m.Settings.parseSkype)
                GetMatches(html, this.Results.Items, m.Settings.regexSkype, false);

            /// Пользовательска регулярка
            if (m.Settings.parseCustomItem)
                GetMatches(html, this.Results.Items, m.Settings.regexCustom, false);
        }

        /// <summary>
        /// Находит parttern в Html коде
        /// </summary>
        /// <param name="html"></param>
        /// <param name="results"></param>
        /// <param name="regexPattern"></param>
        /// <param name="checkEmails"></param>
        public void GetMatches(string html, ArrayList results, Regex regexPattern, bool checkEmails)
        {
            try
            {
                MatchCollection matches = regexPattern.Matches(html);
                string htmlItem;
                string[] groupNames;

                foreach (Match nextMatch in matches)
                {
                    /// item value
                    htmlItem = nextMatch.Value.Trim();

                    // если задан параметр name
                    if(nextMatch.Groups.Count > 1)
                    {
                        groupNames = regexPattern.GetGroupNames();
                        foreach (string groupName in groupNames)
                        {
                            if (groupName == "name")
                            {
                                htmlItem = nextMatch.Groups["name"].Value.Trim();
                                break;
                            }
                        }
                    }

                    if (htmlItem.Length != 0 && results.Contains(htmlItem) == false)
                    {
                        if (!checkEmails || !Settings.IsExcludedEmail(htmlItem))
                        {
                            results.Add(htmlItem);
                            this.Items.Add(htmlItem);
                        }
                    }
                }
            }
            catch (Exception exx)
            {
                ExMgr.Alert(exx);
            }
        }

        /// <summary>
        /// Ищет url-адреса (ссылки) на сайте Домена DomainUrl
        /// </summary>
        /// <param name="DomainUrl"></param>
        public void FindUrls(string DomainUrl)
        {            
            MatchCollection matches = m.regexUrl.Matches(this.Html);
            Urls = new ArrayList();
            
            foreach (Match nextMatch in matches)
            {
                try
                {
                    string absoluteUrl = "";
                    string curl = nextMatch.Value;

                    if (curl.Length < 3) continue;

                    if (m.regexExcludeNonTextFiles.Match(curl).Success) continue;

                    if (Settings.IsExcludedUrl(curl)) continue;

                    // skip for "./"
                    if (curl.Substring(0, 2) == "./")
                        curl = curl.Remove(0, 2);

                    // scan relative url links
                    if (curl.StartsWith("http://") || curl.StartsWith("https://"))
                        absoluteUrl = curl;
                    else if (curl.StartsWith("//"))
                        // protocol-relative url: the scheme of the page
                        absoluteUrl = curl.Insert(0, folderUrl.Split('/')[0]);
                    else if (curl[0] == '/')
                        // inside url
                        absoluteUrl = curl.Insert(0, DomainUrl);
                    else if (curl[0] == '?')
                    {
                        absoluteUrl = curl.Insert(0, pageUrl.Split('?')[0]);
                    }
                    else
                    {
                        string newFolder = folderUrl;

                        while (curl.StartsWith("../"))
                        {
                            curl = curl.Remove(0, 3);
                            newFolder = UrlTools.GetSubFolder(newFolder);
                        }

                        absoluteUrl = curl.Insert(0, newFolder + '/');
                    }
                    if (!this.Results.Urls.Contains(absoluteUrl))
                    {
                        this.Results.Urls.Add(absoluteUrl);
                        this.Urls.Add(absoluteUrl);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
