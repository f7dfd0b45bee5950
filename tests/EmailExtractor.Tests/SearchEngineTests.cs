/*
 * The search-engine tool's parser (SearchEngineParser.Start) against a results page served on
 * 127.0.0.1 by a listener the test starts: the keyword goes into the engine's link, a result link
 * holding an exclude word is dropped, list mode reports the sites (one per domain when asked) and
 * scan mode collects the items of the result pages.
 */
using System.Collections.Generic;
using System.Net;
using EmailExtractor;
using Xunit;

namespace EmailExtractor.Tests
{
    public class SearchEngineTests
    {
        int port;
        List<string> rows = new List<string>();

        void Found(string item, string name, string source, int depth, string searchEngineName, int i)
        {
            rows.Add(item + " " + source + " " + searchEngineName);
        }

        HttpListener Serve()
        {
            port = LoopbackWeb.FreePort();
            string site = "http://127.0.0.1:" + port;
            Dictionary<string, string> pages = new Dictionary<string, string>
            {
                { "/", "home" },
                { "/search?q=plumber", "<a href=\"" + site + "/a.html\">a</a> <a href=\"" + site + "/ads/b.html\">b</a> " +
                                       "<a href=\"http://localhost:" + port + "/c.html\">c</a> <a href=\"" + site + "/d.html\">d</a>" },
                { "/a.html", "ann@a.test" },
                { "/ads/b.html", "bob@ads.test" },
                { "/c.html", "cat@c.test" },
                { "/d.html", "dan@a.test" }
            };
            string found;
            HttpListener listener = LoopbackWeb.Serve(port, url => pages.TryGetValue(url.PathAndQuery, out found) ? found : "no results");

            SearchEngine engine = new SearchEngine();
            engine.Name = "Local";
            engine.Country = "";
            engine.Active = true;
            engine.ResultsPerPage = 100;
            engine.Links.Add(site + "/search?q=%s");
            engine.ExcludeWords.Add("ads");
            m.SearchEngines = new SearchEngines();
            m.SearchEngines.Add(engine);
            m.Settings = new Settings();
            m.SEResults.Clear();
            m.WebSiteParserSE.ThreadChangedItem += Found;
            return listener;
        }

        void Restore(HttpListener listener)
        {
            m.WebSiteParserSE.ThreadChangedItem -= Found;
            listener.Stop();
            m.SEResults.Clear();
            m.SearchEngines = new SearchEngines();
            m.Settings = new Settings();
        }

        [Fact]
        public void ListModeReportsOneSitePerDomainAndDropsExcludedLinks()
        {
            HttpListener listener = Serve();
            try
            {
                new SearchEngineParser().Start("plumber", true, true);

                Assert.Equal(new[] {
                    " http://127.0.0.1:" + port + "/a.html Local",
                    " http://localhost:" + port + "/c.html Local" }, rows);
            }
            finally { Restore(listener); }
        }

        [Fact]
        public void ScanModeCollectsTheItemsOfEachResultPage()
        {
            HttpListener listener = Serve();
            try
            {
                new SearchEngineParser().Start("plumber", false, false);

                Assert.Equal(new[] {
                    "ann@a.test http://127.0.0.1:" + port + "/a.html Local",
                    "cat@c.test http://localhost:" + port + "/c.html Local",
                    "dan@a.test http://127.0.0.1:" + port + "/d.html Local" }, rows);
            }
            finally { Restore(listener); }
        }
    }
}
