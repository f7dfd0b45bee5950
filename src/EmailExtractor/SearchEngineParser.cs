/*
 * Runs a keyword through each active search engine's result-page links, pulls the result addresses
 * off each page and forwards new ones for listing or crawling. Start stores the run options,
 * clears the per-run domain list, then for each active engine builds one WebSettings (with a
 * rotated proxy when enabled) and calls ParseSEPage once per allowed result page. ParseSEPage
 * filters the addresses, strips engine-specific wrapping, drops duplicates and hands each new
 * address to m.WebSiteParserSE. ActiveProxyList must be assigned before Start when proxies are on,
 * because GetProxy reads its Count.
 */
namespace EmailExtractor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net;
    using System.Text.RegularExpressions;

    public class SearchEngineParser
    {
        private string keyword;
        private MatchCollection matchUrlsOnPage;
        /// <summary>
        /// Round-robin position in ActiveProxyList; it is never reset by Start, so rotation
        /// continues across runs.
        /// </summary>
        public ArrayList UrlsSEParsed;
        public int ProxyIndexSE;
        private bool parseOnlyWebsites;
        private bool onlyOneDomainPerPage;
        private string[] EmailServiceDomains = new string[] { "gmail.com", "hotmail.com", "att.net", "aol.com", "verizon.net", "comcast.net", "roadrunner.com" };
        
        private string[] EmailProvidersDomainsForTest = new string[] { "hotmail.com" };
        public List<Proxy> ActiveProxyList;
        /// <summary>
        /// Normalised domains already accepted during the current Start call; used only when
        /// onlyOneDomainPerPage is set.
        /// </summary>
        private List<string> domainsList = new List<string>();

        public SearchEngineParser()
        {
        }

        public void Start(string _keyword, bool _parseOnlyWebsites, bool _onlyOneDomainPerPage)
        {
            this.keyword = _keyword;
            this.parseOnlyWebsites = _parseOnlyWebsites;
            this.onlyOneDomainPerPage = _onlyOneDomainPerPage;
            // Clearing here makes the one-domain rule apply across all engines of a single run but
            // not between runs.
            this.domainsList.Clear();

            // iterate over selected search engines
            foreach (SearchEngine searchEngine in m.SearchEngines)
            {
                if (!searchEngine.Active)
                {
                    continue;
                }

                string homeUrl = UrlTools.GetDomain(searchEngine.Links[0].ToString());
                WebSettings webSettings = new WebSettings(homeUrl, true, searchEngine.Name);
                if (m.Settings.useProxy)
                {
                    // The proxy is picked once per engine, so every result page of that engine
                    // goes through the same proxy.
                    webSettings.webproxy = this.GetProxy();
                }
                
                WebPage homePage = new WebPage(homeUrl, null, null);
                
                // download website html
                homePage.DownloadUrl(webSettings);
                
                // Integer arithmetic: ParsePagesCount 2 with ResultsPerPage 10 gives 2 * 10 = 20,
                // while ResultsPerPage 30 gives 100 / 30 = 3, so 6. ResultsPerPage must be
                // non-zero or this throws DivideByZeroException. The loop also stops at the number
                // of links the engine has.
                int resultsCount = m.Settings.ParsePagesCount * (100 / searchEngine.ResultsPerPage);
                for (int resultIndex = 0; resultIndex < searchEngine.Links.Count && resultIndex < resultsCount; resultIndex++)
                {
                    bool magicConditions = keyword.IndexOf(' ') < 0;
                    if (magicConditions && m.Settings.MagicRequests && searchEngine.Name.IndexOf("Google") >= 0)
                    {
                        for (int emailServiceDomainsIndex = 0; emailServiceDomainsIndex < this.EmailServiceDomains.Length; emailServiceDomainsIndex++)
                        {
                            string keywordFull = string.Format("{0}@{1}", keyword, this.EmailServiceDomains[emailServiceDomainsIndex]);
                            this.ParseSEPage(resultIndex, searchEngine, keywordFull, webSettings);
                        }
                        // After the seven address variants the bare keyword is searched too, so
                        // each page index costs eight requests on this path.
                        this.ParseSEPage(resultIndex, searchEngine, keyword, webSettings);
                    }
                    else
                    {
                        this.ParseSEPage(resultIndex, searchEngine, keyword, webSettings);
                    }
                }
            }
        }

        private void ParseSEPage(int i, SearchEngine searchEngine, string keyword, WebSettings webSettings)
        {
            // build final search engine url
            string urlSE = searchEngine.Links[i].ToString();
            // Every "%s" in the link template is replaced by the keyword, with the characters that
            // would end or change the query ("%", "&", "#", "+") escaped.
            urlSE = urlSE.Replace("%s", keyword.Replace("%", "%25").Replace("&", "%26").Replace("#", "%23").Replace("+", "%2B"));
            
            // parse search engine result urls
            this.matchUrlsOnPage = m.GetUrls(urlSE, true, webSettings);
            if (this.matchUrlsOnPage == null)
            {
                return;
            }

            // iterate over urls
            foreach (Match match in this.matchUrlsOnPage)
            {
                string url = match.Value;
                
                if (!searchEngine.IsTargetWebsiteUrl(url))
                {
                    continue;
                }

                if (!this.IsValidUrl(url))
                {
                    continue;
                }
                
                if (Settings.IsExcludedUrl(url))
                {
                    continue;
                }
                
                if (searchEngine.Name == "DogPile")
                {
                    int beginPosition = url.IndexOf("?du=");
                    if (beginPosition >= 0)
                    {
                        int endPosition = url.IndexOf("&", beginPosition);
                        if (endPosition >= 0)
                        {
                            url = System.Web.HttpUtility.UrlDecode(url.Substring(beginPosition + 4, endPosition - beginPosition - 4));
                        }
                    }
                }
                
                if (searchEngine.Name.IndexOf("Google") >= 0)
                {
                    // Cuts at the first "+" and then at the first "&amp;", keeping only the part
                    // before each.
                    int beginPosition = url.IndexOf("+");
                    if (beginPosition >= 0)
                    {
                        url = url.Substring(0, beginPosition);
                    }
                    beginPosition = url.IndexOf("&amp;");
                    if (beginPosition >= 0)
                    {
                        url = url.Substring(0, beginPosition);
                    }
                }

                string domain = UrlTools.GetDomain(url);
                
                if (m.Settings.ScanSite)
                {
                    // With site scanning on, only the domain is kept, so several results from one
                    // site collapse into one entry.
                    url = domain;
                }

                if (!m.SEResults.Urls.Contains(url))
                {
                    if (this.onlyOneDomainPerPage)
                    {
                        domain = domain.Replace("http://", "").Replace("https://", "").Replace("www.", "");
                        if (this.domainsList.Contains(domain))
                        {
                            continue;
                        }
                        this.domainsList.Add(domain);
                    }
                    
                    m.SEResults.Urls.Add(url);
                    
                    m.WebSiteParserSE.Results = m.SEResults;
                    
                    if (this.parseOnlyWebsites)
                    {
                        // Listing mode reports the address without crawling it.
                        m.WebSiteParserSE.RaiseThreadChangedItem("", "", url, 1, searchEngine.Name, 0);
                    }
                    else if (m.Settings.ScanSite)
                    {
                        m.WebSiteParserSE.ScanWebsite(url, searchEngine.Name, m.Settings.SEWebsiteSsanDepth, true, true);
                    }
                    else
                    {
                        // Without site scanning, the result page itself is crawled to depth 1.
                        m.WebSiteParserSE.ScanWebsite(url, searchEngine.Name, 1, true, true);
                    }
                }
            }
        }
        
        private WebProxy GetProxy()
        {
            WebProxy proxy = m.Settings.proxyList.GetProxy(ActiveProxyList, ProxyIndexSE);
            
            this.ProxyIndexSE++;
            // With 3 proxies and index 2, proxy 2 is returned and the index wraps to 0. An empty
            // list also resets it to 0.
            if (this.ProxyIndexSE >= this.ActiveProxyList.Count)
            {
                this.ProxyIndexSE = 0;
            }

            return proxy;
        }
        
        public static bool ValidEmail(string email)
        {
            // Plain substring match against every entry of m.BadEmails; the first hit rejects the
            // address, and an empty list accepts everything.
            for (int badEmailIndex = 0; badEmailIndex < m.BadEmails.Count; badEmailIndex++)
            {
                if (email.IndexOf(m.BadEmails[badEmailIndex].ToString()) >= 0)
                {
                    return false;
                }
            }
            return true;
        }
        
        public bool IsValidUrl(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                return true;
            }
            return false;
        }
    }
}
