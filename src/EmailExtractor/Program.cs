/*
 * The start: hooks the error handlers, loads the stored state into m and runs the main window.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace EmailExtractor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(ExMgr.OnThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ExMgr.OnUnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LoadState();
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Settings, accounts, search engines and the WHOIS server lists, from the files beside
        /// the executable.
        /// </summary>
        internal static void LoadState()
        {
            m.Settings = Settings.Load();
            m.Accounts = Network.Accounts.Deserialize();
            m.SearchEngines = SearchEngines.Deserialize();

            // one server a line: zone, registry, host, tab separated
            WhoIs.whoisServers = new ArrayList();
            foreach (string line in File.ReadAllLines(Application.StartupPath + @"\WhoIsServers.txt"))
                if (line.Trim().Length > 0)
                    WhoIs.whoisServers.Add(line.Split('\t'));

            m.specialWhoIsSrv = new ArrayList();
            foreach (string line in File.ReadAllLines(Application.StartupPath + @"\SpecialWhoIsServers.txt"))
                if (line.Trim().Length > 0)
                    m.specialWhoIsSrv.Add(line.Trim());
        }
    }
}
