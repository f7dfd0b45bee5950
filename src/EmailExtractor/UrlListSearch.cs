/*
 * Scans one URL for items and reports progress through static events shared by every instance.
 * ParseSingleUrl announces the page and downloads it, through the next proxy when proxies are
 * enabled. It stops quietly if no HTML came back; otherwise it raises the parsing and
 * processed-URL events, then one item event per new item. The Raise helpers swallow handler
 * exceptions, so a failing subscriber cannot stop the scan.
 */
using System;
using EmailExtractor.Properties;

namespace EmailExtractor
{
    class UrlListSearch
    {
        /// <summary> Сигнализирует про нахождении email-адреса </summary>
        public static event WebSiteParser.DelegateEmail ThreadChanged;
        internal static void RaiseThreadChangedItem(string email, string name, string source, int depth, string searchEngineName, int i)
        {
            try
            {
                if (ThreadChanged != null)
                    ThreadChanged(email, name, source, depth, searchEngineName, i);
            }
            catch { }
        }
        public static event WebSiteParser.DelegateState ThreadChangedState;
        internal static void RaiseThreadChangedState(string strState)
        {
            try
            {
                if(ThreadChangedState != null)
                    ThreadChangedState(strState);
            }
            catch{}
        }

        /// <summary> Сигнализирует про выполнения одного потока </summary>
        public static event WebSiteParser.DelegateProcessedUrl ThreadChangedProcessedUrl;
        internal static void RaiseThreadChangedProcessedUrl()
        {
            try
            {
                if (ThreadChangedProcessedUrl != null)
                    ThreadChangedProcessedUrl();
            }
            catch { }
        }

        private string url = "";
        /// <summary> Each page takes the next active proxy in turn </summary>
        private static int ProxyIndex;

        public UrlListSearch(string _url)
        {
            url = _url;
        }

        public void ParseSingleUrl()
        {
            try
            {
                RaiseThreadChangedState("Opening " + url);


                // A fresh ScanResults per call means duplicates are filtered only within this
                // page.
                WebPage webpage = new WebPage(url, new ScanResults());


                // The page's domain is passed as the referer, with cookies off.
                WebSettings webSettings = new WebSettings(UrlTools.GetDomain(url), false, "");
                // ProxyIndex grows by one per page, so successive pages pass successive indices to
                // GetProxy.
                if (m.Settings.useProxy)
                    webSettings.webproxy = m.Settings.proxyList.GetProxy(m.Settings.proxyList.GetActiveProxy(), ProxyIndex++);

                webpage.DownloadUrl(webSettings);


                // A failed or rejected download ends here, without the processed-URL event.
                if (webpage.Html == null)
                    return;

                RaiseThreadChangedState("Parsing " + url);
                RaiseThreadChangedProcessedUrl();

                webpage.FindItems(webpage.Html);

                foreach (string newItem in webpage.Items)
                {

                    // Items from a single URL are reported at depth 1, with an empty name and
                    // engine and index 0.
                    RaiseThreadChangedItem(newItem, "", url, 1, "", 0);
                }
            }
            catch (Exception ex)
            {
                ExMgr.Alert(ex);
            }
        }
    }
}
