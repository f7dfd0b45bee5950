/*
 * The main window: a tab for each of the six tools, each created and initialised once. At start it
 * restores the last auto-saved results into the tool that wrote them and starts the update check.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace EmailExtractor
{
    public class MainForm : XtraForm
    {
        internal SearchEngineBox searchEngineBox = new SearchEngineBox();
        internal WebSiteSearchBox webSiteSearchBox = new WebSiteSearchBox();
        internal UrlListSearchBox urlListSearchBox = new UrlListSearchBox();
        internal PCSearchBox pcSearchBox = new PCSearchBox();
        internal WhoIsBox whoIsBox = new WhoIsBox();
        internal Controls.Pop3SearchBox pop3SearchBox = new Controls.Pop3SearchBox();

        internal XtraTabControl tabControl = new XtraTabControl();

        public MainForm()
        {
            Text = Application.ProductName;
            Size = new Size(1240, 960);
            StartPosition = FormStartPosition.CenterScreen;

            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);

            AddTool("se", "Search Engines", searchEngineBox);
            AddTool("website", "Websites", webSiteSearchBox);
            AddTool("urllist", "URL List", urlListSearchBox);
            AddTool("pc", "PC", pcSearchBox);
            AddTool("whois", "WHOIS", whoIsBox);
            AddTool("pop3", "E-mail Accounts", pop3SearchBox);

            searchEngineBox.Init();
            webSiteSearchBox.Init();
            urlListSearchBox.Init();
            pcSearchBox.Init();
            whoIsBox.Init();
            pop3SearchBox.Init();

            RestoreAutoSave();

            string updateUrl = ConfigurationManager.AppSettings["UpdateUrl"];
            if (!string.IsNullOrEmpty(updateUrl))
                ApplicationUpdater.CheckUpdate(new ApplicationUpdateData(updateUrl, "version.xml"));
        }

        private void AddTool(string name, string caption, Control tool)
        {
            XtraTabPage page = new XtraTabPage();
            page.Name = name;
            page.Text = caption;
            tool.Dock = DockStyle.Fill;
            page.Controls.Add(tool);
            tabControl.TabPages.Add(page);
        }

        /// <summary>
        /// The log file names the tool that auto-saved last; its rows go back into that tool,
        /// which is shown.
        /// </summary>
        internal void RestoreAutoSave()
        {
            if (!File.Exists(files.SettingsLogFile) || !File.Exists(files.AutoSavingFile))
                return;

            string tool = TextFile.ReadFromFile(files.SettingsLogFile).Trim();
            ArrayList rows = TextFile.ReadDataFromFile(files.AutoSavingFile);
            if (rows.Count == 0)
                return;

            switch (tool)
            {
                case "se": searchEngineBox.Bind(rows); break;
                case "website": webSiteSearchBox.Bind(rows); break;
                case "urllist": urlListSearchBox.Bind(rows); break;
                case "pc": pcSearchBox.Bind(rows); break;
                case "whois": whoIsBox.Bind(rows); break;
                case "pop3": pop3SearchBox.Bind(rows); break;
                default: return;
            }
            foreach (XtraTabPage page in tabControl.TabPages)
                if (page.Name == tool)
                    tabControl.SelectedTabPage = page;
        }
    }
}
