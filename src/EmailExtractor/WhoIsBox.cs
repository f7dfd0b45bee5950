/*
 * Lets the user run WHOIS lookups over a list of domains typed or loaded into the memo, and
 * collects each domain's contact e-mails and phones into a grid. Init builds the DataTable the
 * grid shows and wires two delegates. The Start button spawns a background thread running
 * ScanDomains, which looks each domain up and hands every reply back to the UI thread through
 * Invoke. There OnLookupComplete parses it, appends a row to both the table and m.WhoIsEmails, and
 * updates the counters and autosave. When the list is done the thread invokes Stop to restore the
 * button; pressing Stop instead aborts the thread.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using EmailExtractor.Properties;

namespace EmailExtractor
{
    public partial class WhoIsBox : UserControl
    {
        /// <summary>
        /// Overwritten on every completed lookup, so after a scan they hold only the last domain's
        /// values.
        /// </summary>
        public string reg_email = String.Empty;
        public string admin_email = String.Empty;
        public string tech_email = String.Empty;
        public string billing_email = String.Empty;
        public string contact_emails = String.Empty;
        public string contact_phones = String.Empty;
        private DataTable dtWhoIsEmails = new DataTable();
        /// <summary>
        /// Multiplier for the autosave threshold; it starts at 1 and rises after each autosave so
        /// the next save needs a larger row count.
        /// </summary>
        private int countAutoSaving = 1;
        /// <summary>
        /// Section keys handed to WhoIs.LookupExactEmails to pick the registrant, administrative,
        /// technical and billing e-mails out of a reply.
        /// </summary>
        public const string registrant = "registrant";
        public const string admin = "admin";
        public const string tech = "tech";
        public const string billing = "billing";
        
        
        public WhoIsBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both delegates are only called through Invoke, so their targets always run on the UI
        /// thread even when the call comes from the scan thread.
        /// </summary>
        private delegate void OnStopDelegate();
        private delegate void OnUpdateDelegate(string domain, string info);
        private OnUpdateDelegate onUpdateDelegate;
        private OnStopDelegate onStopDelegate;
        private WhoIs wi;

        /// <summary>
        /// Must run once before Bind or a scan, because it creates the table columns the grid binds
        /// to; a second call re-adds the same column names, and DataTable throws on duplicates.
        /// </summary>
        public void Init()
        {
            onUpdateDelegate += new OnUpdateDelegate(OnLookupComplete);
            onStopDelegate += new OnStopDelegate(Stop);

            dtWhoIsEmails.Columns.Add(gridColumnDomain.FieldName, System.Type.GetType("System.String"));
            dtWhoIsEmails.Columns.Add("Server", System.Type.GetType("System.String"));
            dtWhoIsEmails.Columns.Add(gridColumnEmails.FieldName, System.Type.GetType("System.String"));
            dtWhoIsEmails.Columns.Add(gridColumnRegistrant.FieldName, System.Type.GetType("System.String"));
            dtWhoIsEmails.Columns.Add(gridColumnAdmin.FieldName, System.Type.GetType("System.String"));
            dtWhoIsEmails.Columns.Add(gridColumnTech.FieldName, System.Type.GetType("System.String"));
            dtWhoIsEmails.Columns.Add(gridColumnBilling.FieldName, System.Type.GetType("System.String"));
            dtWhoIsEmails.Columns.Add(gridColumnPhones.FieldName, System.Type.GetType("System.String"));
            
            // Binding to DefaultView means rows added later appear in the grid without rebinding.
            gridControlWhoIs.DataSource = dtWhoIsEmails.DefaultView;
        }

        /// <summary>
        /// Each element must be a string[] of at least eight entries, in column order; anything
        /// else throws on the cast or index. Rows go only into the grid table, not into
        /// m.WhoIsEmails, so Save does not export them.
        /// </summary>
        public void Bind(ArrayList dataArray)
        {
            for (int i = 0; i < dataArray.Count; i++)
            {
                string domain = ((string[])dataArray[i])[0];
                string server = ((string[])dataArray[i])[1];
                string emails = ((string[])dataArray[i])[2];
                string registrant = ((string[])dataArray[i])[3];
                string admin = ((string[])dataArray[i])[4];
                string tech = ((string[])dataArray[i])[5];
                string billing = ((string[])dataArray[i])[6];
                string phones = ((string[])dataArray[i])[7];

                dtWhoIsEmails.Rows.Add(
                    new object[]
                    {
                            domain,
                            server,
                            emails,
                            registrant,
                            admin,
                            tech,
                            billing,
                            phones
                    }
                    );
            }
        }

        /// <summary>
        /// Runs on the UI thread. It reads the domain and server from wi rather than from its
        /// parameters, so the row reflects the last lookup wi performed.
        /// </summary>
        private void OnLookupComplete(string domain, string info)
        {
            reg_email = String.Empty;
            admin_email = String.Empty;
            tech_email = String.Empty;
            billing_email = String.Empty;
            contact_emails = String.Empty;
            contact_phones = String.Empty;
            try
            {
                reg_email = WhoIs.LookupExactEmails(info, registrant); //Контактный email регистратора
                admin_email = WhoIs.LookupExactEmails(info, admin); //Административный email
                tech_email = WhoIs.LookupExactEmails(info, tech); //Технический email
                billing_email = WhoIs.LookupExactEmails(info, billing); //Биллинговый email
                
                // When the server is listed in m.specialWhoIsSrv, the reply is a downloaded page,
                // not plain WHOIS text. The combined e-mail list is then built from the four exact
                // fields with duplicates removed, and phones stay empty.
                if (!m.specialWhoIsSrv.Contains(wi.WhoisServer)){
                    contact_emails = WhoIs.LookupEmails(info); //Emails
                    contact_phones = WhoIs.LookupPhones(info); //Phones
                }
                else{    
                    string[] roleEmails = new string[]{reg_email, admin_email, tech_email, billing_email};
                    contact_emails = StringTools.RemoveDuplicates(roleEmails);
                }

                // The order here must match the table columns and the captions used by Save.
                string[] stringArray = new string[] { wi.Domain, wi.WhoisServer, contact_emails, reg_email, admin_email, tech_email, billing_email, contact_phones };
                m.WhoIsEmails.Add(stringArray);

                // A failed row insert is ignored so the counters and autosave still advance.
                try
                {
                    dtWhoIsEmails.Rows.Add(
                        new object[]
                        {
                            wi.Domain,
                            wi.WhoisServer,
                            contact_emails,
                            reg_email,
                            admin_email,
                            tech_email,
                            billing_email,
                            contact_phones
                        }
                        );
                }
                catch (Exception)
                {
                }

                emailsCount += (contact_emails.Length > 0) ? contact_emails.Split(',').Length : 0;
                barEditItemFoundEmailsCount.EditValue = emailsCount;

                barEditItemProcessedSiteCount.EditValue = sitesCount += 1;

                Application.DoEvents();

                // Integer division triggers one save per band. With autoSaveNumber 50, the first
                // save fires when the row count is 50, which gives 50/50 = 1. The multiplier then
                // becomes 2, and the next save waits until rows/100 = 1, at 100 rows. Trial
                // editions never autosave.
                if (m.Settings.isAutoSave && !m.Registration.IsTrial && (dtWhoIsEmails.Rows.Count / (m.Settings.autoSaveNumber * countAutoSaving)) == 1)
                {
                    countAutoSaving++;
                    TextFile.SaveDataTableToFile(files.AutoSavingFile, dtWhoIsEmails, stringArray.Length);
                }
            }
            catch (Exception ex)
            {
                ExMgr.Error(ex);
            }
        }

        private int emailsCount = 0;
        private int sitesCount = 0;

        /// <summary>
        /// Restores the Start caption, which barButtonItemStart_ItemClick compares against to
        /// decide between starting and stopping.
        /// </summary>
        public void Stop()
        {
            barButtonItemStart.Caption = m.strStartSearch;
            barButtonItemStart.LargeGlyph = Resources.Start;
            barButtonItemSave.Enabled = true;
        }

        private void LoadDomains()
        {
            OpenFileDialog fdlg = new OpenFileDialog();
            
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // Replaces any domains already in the memo rather than appending.
                memoEditDomains.Text = TextFile.ReadFromFile(fdlg.FileName);
            }
            fdlg.Dispose();
        }

        private void ClearDomains()
        {
            memoEditDomains.Text = "";
        }
       
        #region Методы извлечения email'ов

        private void barButtonItemStart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The button toggles: a caption equal to m.strStartSearch means idle, and anything
                // else means a scan is running.
                if (barButtonItemStart.Caption.Trim() == m.strStartSearch.Trim())
                {
                    Start();

                    threadScanDomains = new Thread(ScanDomains);
                    threadScanDomains.Name = "ScanDomainList";
                    threadScanDomains.IsBackground = true;
                    // Carries the UI culture over so resource text chosen on the worker matches
                    // the UI language.
                    threadScanDomains.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    threadScanDomains.Start();
                }
                else
                {
                    Stop();
                    if (threadScanDomains != null) 
                    {
                        threadScanDomains.Abort();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clears previous results before the thread starts, so counters and the autosave file
        /// begin fresh for each run.
        /// </summary>
        private void Start()
        {
            ClearData();
            barButtonItemStart.Caption = "Stop";
            barButtonItemStart.LargeGlyph = Resources.Stop;
            barButtonItemSave.Enabled = false;
        }
        
        private void ClearData()
        {
            emailsCount = 0;
            sitesCount = 0;
            m.WhoIsEmails.Clear();
            dtWhoIsEmails.Rows.Clear();
            countAutoSaving = 1;

            // Both files are rewritten here, so the previous autosave is discarded on every Start
            // or Clear.
            TextFile.SaveToFile(files.SettingsLogFile, "whois");
            TextFile.SaveToFile(files.AutoSavingFile, "");
            barEditItemFoundEmailsCount.EditValue = 0;
            barEditItemProcessedSiteCount.EditValue = 0;
            barEditItemTotalSiteCount.EditValue = 0;
        }

        private Thread threadScanDomains;

        /// <summary>
        /// Метод, который сканирует домены
        /// </summary>
        private void ScanDomains()
        {
            wi = new WhoIs();
            // Splits on m.delimArray; CalculateArrayCount decides the total shown, while the loop
            // below skips only zero-length entries.
            String[] arraySites = ((string)Invoke(new Func<string>(() => memoEditDomains.Text))).Split(m.delimArray);

            Invoke(new VoidIntegerDelegate(InitTotalCount), StringTools.CalculateArrayCount(arraySites));

            // Runs once per scan, before any lookup.
            m.Settings.proxyList.GetActiveProxy();

            for (int i = 0; i < arraySites.Length; i++)
            {
                if(arraySites[i].Length > 0)
                    ScanDomain(arraySites[i].Trim());
            }

            Dialogs.Information(messages.Search_is_completed_);
            // Reached only when every domain has been processed; an aborted thread never gets
            // here, which is why the Stop button calls Stop itself.
            Invoke(onStopDelegate);
        }

        private void InitTotalCount(int totalSitesCount)
        {
            barEditItemTotalSiteCount.EditValue = totalSitesCount;
        }

        /// <summary>
        /// First asks the default server, then reads the value after the "Whois Server:" label in
        /// that reply. For "Whois Server: whois.example.net\n", the value after the 13-character
        /// label is trimmed to whois.example.net. With no label, whois_root stays empty and the
        /// second lookup repeats the default query.
        /// </summary>
        private void ScanDomain(string domain)
        {
            string whoIsInfo = string.Empty;
            try
            {
                wi.Lookup(domain, "");
                whoIsInfo = wi.result;

                string whois_root = "";
                int pos = whoIsInfo.IndexOf("Whois Server:");
                if (pos >= 0)
                {
                    // If the label sits on the final line with no newline, pos2 is -1, Substring
                    // throws, and the catch below reports it.
                    int pos2 = whoIsInfo.IndexOf("\n", pos);
                    whois_root = whoIsInfo.Substring(pos + 13, (pos2 - pos - 13)).Trim();
                }

                //whois_root - название whois сервера, на которого указал домен
                wi.Lookup(domain, whois_root);
                whoIsInfo = wi.result;

                // For listed servers, the last URL in the reply is fetched and its HTML replaces
                // the WHOIS text; a null download keeps the original reply.
                if (m.specialWhoIsSrv.Contains(whois_root))
                {
                    Uri url = new Uri(UrlTools.FindLastUrl(whoIsInfo));

                    Downloader downloader = new Downloader();
                    string html = downloader.DownloadHTML(url, new WebSettings("", false, ""));

                    if (html != null)
                        whoIsInfo = html;
                }
            }
            catch (Exception ex)
            {
                ExMgr.Alert(ex);
            }
            // Called even after a failure, so every domain produces a row, possibly with empty
            // fields.
            ThreadSafeUpdate(domain, whoIsInfo);
        }

        /// <summary>
        /// An Invoke failure is swallowed so one bad update does not end the scan loop.
        /// </summary>
        private void ThreadSafeUpdate(string domain, string info)
        {
            try{
            Invoke(onUpdateDelegate,new Object[]{domain, info});
            }catch (Exception)
            {
            }
        }

        #endregion

        private void barButtonItemClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearData();
        }

        private void barButtonItemTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WhoIsTestForm f = new WhoIsTestForm();

            f.ShowDialog();
        }

        /// <summary>
        /// Exports m.WhoIsEmails, not the grid table; the captions follow the string-array order
        /// built in OnLookupComplete.
        /// </summary>
        private void barButtonItemSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (m.Registration.IsTrial || m.Registration.ProductVersion == EmailExtractor.ProductVersion.Basic)
            {
                Dialogs.Information(m.Registration.IsTrial ? "You can't save in trial!" : "You can't save in the Basic verison");
                return;
            }

            string[] captions = new string[]{ "Domain", "Server", "Emails", "Registrant email", "Administrative email", "Technical email", "Billing email", "Contact phones"};
            m.SaveEmails(captions, m.WhoIsEmails);
        }

        private void barButtonItemLoadDomain_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LoadDomains();
        }

        private void barButtonItemClearDomain_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearDomains();
        }

    }
}
