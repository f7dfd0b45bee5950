/*
 * The search-engine tool's parser (SearchEngineParser.Start) against a results page served on
 * 127.0.0.1 by a listener the test starts: the keyword goes into the engine's link, a result link
 * holding an exclude word is dropped, list mode reports the sites (one per domain when asked) and
 * scan mode collects the items of the result pages. And the tool's grid: a double-click on a row of
 * the sorted grid opens that row's source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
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

        [Fact]
        public void DoubleClickOnTheSortedGridOpensTheSourceOfTheClickedRow()
        {
            // Each row's source is a script that, when opened, writes down its own path
            string dir = Path.Combine(Path.GetTempPath(), "sources-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string opened = Path.Combine(dir, "opened.txt");
            foreach (string name in new[] { "a", "b" })
            {
                File.WriteAllText(Path.Combine(dir, name), "#!/bin/sh\necho \"$0\" > " + opened + ".part && mv " + opened + ".part " + opened + "\n");
                Process.Start("chmod", "+x " + Path.Combine(dir, name)).WaitForExit();
            }
            m.Settings = new Settings();
            SearchEngineBox box = new SearchEngineBox();
            try
            {
                using (Form host = new Form())
                {
                    host.Size = new Size(900, 700);
                    box.Dock = DockStyle.Fill;
                    host.Controls.Add(box);
                    box.Init();
                    host.Show();
                    box.Bind(new ArrayList {
                        new[] { "1", "ann@a.test", Path.Combine(dir, "a"), "1", "Local" },
                        new[] { "2", "bob@b.test", Path.Combine(dir, "b"), "1", "Local" } });
                    // As a click on the Number column's header sorts it, in descending order
                    Ui.Field<DataTable>(box, "dtSEResults").DefaultView.Sort = "Number DESC";
                    Application.DoEvents();

                    // A double-click on the first row shown
                    DataGridView cells = (DataGridView)Ui.Field<GridControl>(box, "gridControlSE").Controls[0];
                    Rectangle first = cells.GetCellDisplayRectangle(0, 0, false);
                    Cursor.Position = cells.PointToScreen(new Point(first.X + first.Width / 2, first.Y + first.Height / 2));
                    box.GetType().GetMethod("gridViewSE_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(box, new object[] { Ui.Field<GridView>(box, "gridViewSE"), EventArgs.Empty });

                    Ui.WaitFor(() => File.Exists(opened));
                    Assert.Equal(Path.Combine(dir, "b"), File.ReadAllText(opened).Trim());
                }
            }
            finally
            {
                m.WebSiteParserSE.ThreadChangedItem -= box.ThreadChangedItem;
                m.WebSiteParserSE.ThreadChangedState -= box.ThreadSafeUpdateStateSE;
                m.WebSiteParserSE.ThreadChangedProcessedUrlCount -= box.ThreadSafeUpdateProcessedUrlCount;
                Directory.Delete(dir, true);
            }
        }
    }
}
