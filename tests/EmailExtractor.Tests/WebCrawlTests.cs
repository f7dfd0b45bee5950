/*
 * The websites tool's crawl (m.WebSiteParser) and the URL list tool's scan (UrlListSearch), each
 * against pages served on 127.0.0.1 and "localhost" by a listener the test starts: the depth
 * limit, the only-this-domain filter, an excluded address and a page over the size limit; and the
 * websites tool's site list kept when the load-sites dialog is cancelled.
 */
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EmailExtractor;
using Xunit;

namespace EmailExtractor.Tests
{
    public class WebCrawlTests
    {
        int port;

        /// <summary> Pages by host and path; a page not listed is answered with 404 </summary>
        Dictionary<string, string> Pages()
        {
            return new Dictionary<string, string>
            {
                { "127.0.0.1/", "ann@site.test <a href=\"./a.html\"> <a href=\"?p=2\"> <a href=\"big.html\"> <a href=\"http://localhost:" + port + "/other.html\">" },
                { "127.0.0.1/a.html", "noreply@site.test bob@site.test <a href=\"sub/b.html\">" },
                { "127.0.0.1/sub/b.html", "carol@site.test" },
                { "127.0.0.1/big.html", "eve@big.test " + new string(' ', 3000) },
                { "localhost/other.html", "frank@other.test <a href=\"/more.html\">" },
                { "localhost/more.html", "gina@other.test" }
            };
        }

        HttpListener Serve()
        {
            port = LoopbackWeb.FreePort();
            Dictionary<string, string> pages = Pages();
            string found;
            return LoopbackWeb.Serve(port, url => pages.TryGetValue(url.Host + url.AbsolutePath, out found) ? found : null);
        }

        static Settings TestSettings()
        {
            Settings settings = new Settings();
            settings.ExcludeNames = new string[] { "noreply" };
            settings.MaxContentLength = 2000;
            return settings;
        }

        [Fact]
        public void WebsiteCrawlKeepsToDepthAndDomainAndDropsExcludedAndOversizedPages()
        {
            m.Settings = TestSettings();
            Dictionary<string, int> found = new Dictionary<string, int>();
            WebSiteParser.DelegateEmail onItem = (item, name, source, depth, se, i) => found[item] = depth;
            m.WebSiteParser.ThreadChangedItem += onItem;
            HttpListener listener = Serve();
            try
            {
                // As WebSiteSearchBox.ClearData and Run do for each run
                m.WebSiteParser.Results.Clear();
                m.WebSiteParser.ParsedUrlsCount = 0;
                m.WebSiteParser.ScanWebsite("http://127.0.0.1:" + port + "/", "", 2, true, false);

                Assert.Equal(new Dictionary<string, int> { { "ann@site.test", 1 }, { "bob@site.test", 2 } }, found);
                // "/", "/?p=2" (whose own "?p=2" is the same page) and "/a.html"
                Assert.Equal(3, m.WebSiteParser.ParsedUrlsCount);

                // Deeper and to other hosts (a root-relative link there is resolved on that host),
                // with a second listed site: the parsed count is the whole run's
                found.Clear();
                m.WebSiteParser.Results.Clear();
                m.WebSiteParser.ParsedUrlsCount = 0;
                m.WebSiteParser.ScanWebsite("http://127.0.0.1:" + port + "/", "", 3, false, false);
                m.WebSiteParser.ScanWebsite("http://localhost:" + port + "/other.html", "", 1, false, false);

                Assert.Equal(3, found["carol@site.test"]);
                Assert.Equal(2, found["frank@other.test"]);
                Assert.Equal(3, found["gina@other.test"]);
                Assert.Equal(5, found.Count);
                Assert.Equal(7, m.WebSiteParser.ParsedUrlsCount);
            }
            finally
            {
                m.WebSiteParser.ThreadChangedItem -= onItem;
                listener.Close();
                m.Settings = new Settings();
            }
        }

        [Fact]
        public void UrlListScansEachListedPageOnceAndDropsExcludedAndOversizedPages()
        {
            m.Settings = TestSettings();
            List<string> found = new List<string>();
            int processed = 0;
            WebSiteParser.DelegateEmail onItem = (item, name, source, depth, se, i) => found.Add(item + " " + source + " " + depth);
            WebSiteParser.DelegateProcessedUrl onProcessed = () => processed++;
            UrlListSearch.ThreadChanged += onItem;
            UrlListSearch.ThreadChangedProcessedUrl += onProcessed;
            HttpListener listener = Serve();
            try
            {
                string site = "http://127.0.0.1:" + port;
                // As UrlListSearchBox.ScanUrlList does for each line of the list
                foreach (string url in new string[] { site + "/", site + "/a.html", site + "/big.html", site + "/missing.html" })
                    new UrlListSearch(url).ParseSingleUrl();

                Assert.Equal(new List<string> { "ann@site.test " + site + "/ 1", "bob@site.test " + site + "/a.html 1" }, found);
                Assert.Equal(2, processed);
            }
            finally
            {
                UrlListSearch.ThreadChanged -= onItem;
                UrlListSearch.ThreadChangedProcessedUrl -= onProcessed;
                listener.Close();
                m.Settings = new Settings();
            }
        }

        [Fact]
        public void CancellingTheLoadSitesDialogKeepsTheSiteList()
        {
            using (Form host = new Form())
            using (Timer cancel = new Timer())
            {
                WebSiteSearchBox box = new WebSiteSearchBox();
                host.Controls.Add(box);
                host.Show();
                MemoEdit sites = box.memoEditWebSites;
                sites.Text = "http://site.test/\r\n";
                // The open-file dialog is closed, as its Cancel button does, once it shows
                cancel.Interval = 100;
                cancel.Tick += delegate
                {
                    Form dialog = Ui.OtherForm(host);
                    if (dialog != null)
                        dialog.Close();
                };
                cancel.Start();

                Ui.Call(box, "barButtonItemLoadSites_ItemClick");

                Assert.Equal("http://site.test/\r\n", sites.Text);
            }
        }
    }
}
