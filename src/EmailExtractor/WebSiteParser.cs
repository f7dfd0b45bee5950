/*
 * Crawls a website depth-first from a start page. Found items, status text and processed-URL
 * counts are reported through three events rather than returned. ScanWebsite records the domain,
 * folder and limits, optionally scans the WHOIS text for the domain, and then calls ScanWebPage
 * recursively. Each page is downloaded directly, or through a search-engine cache URL if that
 * fails, and its links are followed while depth allows. The Raise methods swallow handler
 * exceptions, so a failing subscriber never stops the crawl.
 */
using System;
using System.Net;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

namespace EmailExtractor
{
    /// <summary>
    /// Парсер сайта
    /// </summary>
    class WebSiteParser
    {
        #region Cобытия формы

        // делегат для события изменения потока
        public delegate void DelegateEmail(string item, string name, string source, int depth, string searchEngineName, int i);
        /// <summary>
        /// Arguments are item, name, source page, depth, search engine name and a trailing int.
        /// This class always passes an empty name and 0 for the int.
        /// </summary>
        public event DelegateEmail ThreadChangedItem;	// событие

        // сгенерировать событие нового потока
        public void RaiseThreadChangedItem(string item, string name, string source, int depth, string searchEngineName, int i)
        {
            try
            {
                // Reference the event handler.
                if (ThreadChangedItem != null) ThreadChangedItem(item, name, source, depth, searchEngineName, i);
            }
            catch { };
        }

        // делегат для обновления состояния
        public delegate void DelegateState(string strState);
        public event DelegateState ThreadChangedState;	// событие

        // сгенерировать событие
        internal void RaiseThreadChangedState(string strState)
        {
            try
            {
                // Reference the event handler.
                if (ThreadChangedState != null) ThreadChangedState(strState);
            }
            catch { };
        }

        // делегат для обновления состояния
        public delegate void DelegateProcessedUrl();
        public event DelegateProcessedUrl ThreadChangedProcessedUrlCount;	// событие

        // сгенерировать событие
        internal void RaiseThreadChangedProcessUrlCount()
        {
            try
            {
                // Reference the event handler.
                if (ThreadChangedProcessedUrlCount != null) ThreadChangedProcessedUrlCount();
            }
            catch { };
        }

        #endregion

        // Почта
        public ScanResults Results = new ScanResults();

        /// <summary>
        /// Set by ScanWebsite from the start page and used as filters for links. Both stay fixed
        /// for the whole crawl.
        /// </summary>
        private string DomainUrl;
        private string FolderUrl;

        public bool OnlyThisDomain;
        public bool OnlySubfolders;
        public int ScanDepth;

        /// <summary>
        /// Reset to 0 by the websites tool before a run (or by Init), so it counts the pages of every
        /// listed site, and incremented once for each page that downloads, directly or from the cache.
        /// </summary>
        public int ParsedUrlsCount;
        public string SearchEngineName;
        public List<Proxy> ActiveProxyList;

        public int ProxyIndex;
        /// <summary>
        /// Static, so the count of failed cache downloads is shared by all parser instances and is
        /// never reset in this class. After three failures the cache is no longer tried.
        /// </summary>
        private static int GoogleErrorsCnt;

        // инициализация
        public void Init()
        {
            ParsedUrlsCount = 0;
        }

        // Пуск парсера
        public void ScanWebsite(string _startPage, string _searchEngineName, int _scanDepth, bool _onlyThisDomain, bool _onlySubfolders)
        {
            ScanDepth = _scanDepth;
            SearchEngineName = _searchEngineName;

            OnlyThisDomain = _onlyThisDomain;
            OnlySubfolders = _onlySubfolders;

            DomainUrl = UrlTools.GetDomain(_startPage);
            FolderUrl = UrlTools.GetFolder(_startPage);

            // search in WhoIS
            if (m.Settings.SearchWhoIS) {
                // WHOIS results are reported with depth 1, using the start page as their source.
                string whoIsText = WhoIsParser.ScanDomain(DomainUrl, new WhoIs());
                WebPage Page = new WebPage(_startPage, this.Results, null);
                Page.FindItems(whoIsText);

                // просигналить о новом мейле
                foreach (string item in Page.Items)
                    RaiseThreadChangedItem(item, "", _startPage, 1, SearchEngineName, 0);

            }

            // search in website
            if (m.Settings.SearchWebsite)
            {
                ScanWebPage(_startPage, 1);
            }
        }


        // Поиск в WEB
        private void ScanWebPage(string pageUrl, int curDepth)
        {
            // Depth starts at 1, so with ScanDepth 2 the crawl scans the start page and the pages
            // it links to. Links are only gathered while curDepth < ScanDepth.
            if (curDepth > ScanDepth)
                return; // закончить поиск

            // settings
            RaiseThreadChangedState("Opening " + pageUrl);
            WebSettings conf = new WebSettings(UrlTools.GetDomain(pageUrl), false, "");
            // Each page request takes the next proxy in turn, so successive pages rotate through
            // the list.
            if (m.Settings.useProxy) conf.webproxy = GetProxy();

            // скачать HTML
            WebPage Page = new WebPage(pageUrl, Results, null);
            Page.DownloadUrl(conf);
            if (Page.Html == null)
            {
                // подставить гугль кэш
                string googlecache = string.Format("http://www.google.com/search?q=cache:{0}", pageUrl);
                conf.referer = "http://www.google.com/";
                Page = new WebPage(pageUrl, Results, googlecache);
                // For example, once GoogleErrorsCnt reaches 3 the cache page object is still
                // created but never downloaded. Its Html stays null, so the page is skipped.
                if (GoogleErrorsCnt < 3)
                {
                    Page.DownloadUrl(conf);
                    if (Page.Html == null)
                        GoogleErrorsCnt++;
                }
                if (Page.Html == null)
                    return; // не получилось
            }

            // определяем ссылки
            ParsedUrlsCount++;

            RaiseThreadChangedState("Parsing " + pageUrl);
            RaiseThreadChangedProcessUrlCount();

            Page.FindItems(Page.Html); // найти ящики, телефоны и т.д.
            // просигналить о новом мейле
            foreach (string item in Page.Items)
                RaiseThreadChangedItem(item, "", pageUrl, curDepth, SearchEngineName, 0);


            // анализ ссылок на странице
            if (curDepth < ScanDepth)
            {
                Page.FindUrls(UrlTools.GetDomain(pageUrl));

                foreach (string url in Page.Urls)
                {
                    // A link passes OnlyThisDomain if its domain is DomainUrl, and OnlySubfolders
                    // if it starts with FolderUrl.
                    if (OnlyThisDomain)
                        if (UrlTools.GetDomain(url) != DomainUrl)
                            continue;

                    // проверить папку
                    if (OnlySubfolders)
                    {
                        if (url.IndexOf(FolderUrl) != 0) continue;
                    }

                    // The recursion is depth-first, so one branch is followed to full depth before
                    // the next link on this page is scanned. The call stack is at most ScanDepth
                    // frames deep.
                    ScanWebPage(url, curDepth + 1);
                }
            }


        }

        /// <summary>
        /// Round-robin selection: returns the proxy at ProxyIndex, then advances the index and
        /// wraps it to 0. With three proxies the indexes run 0, 1, 2, 0. ActiveProxyList must be
        /// set before a crawl that uses proxies.
        /// </summary>
        private WebProxy GetProxy()
        {
            WebProxy prx = m.Settings.proxyList.GetProxy(ActiveProxyList, ProxyIndex);
            ProxyIndex++;
            if (ProxyIndex >= ActiveProxyList.Count) ProxyIndex = 0;
            return prx;
        }


    }
}
