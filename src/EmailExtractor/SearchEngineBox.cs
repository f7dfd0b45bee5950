/*
 * Provides the search-engine scan screen: a user control that collects keywords and scan options,
 * runs the search on a background thread, and lists each found item in a grid backed by a
 * DataTable. Init must run once before use; it hooks events from m.WebSiteParserSE to methods that
 * marshal onto the UI thread with Invoke, where Add_Item, Update_State and
 * Update_ProcessedUrlCount change the grid and status bar. The Start button cycles through start,
 * pause and continue by comparing its caption, and both the Stop button and the end of StartSE go
 * through Stop to restore the buttons. Results can be cleared, exported through ExportWizard, and
 * auto-saved every set number of rows.
 */
using System;
using System.Data;
using System.Threading;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using System.Net.Sockets;
using EmailExtractor.Properties;

namespace EmailExtractor
{
    public partial class SearchEngineBox : UserControl
    {
        /// <summary>
        /// Matches Add_Item's signature so the worker's item events can be passed to Invoke with an
        /// object array of the same six values.
        /// </summary>
        private delegate void OnUpdateDelegate(string item, string name, string source, int depth, string searchEngineName, int i);
        private delegate void OnUpdateState(string strState);
        private delegate void OnStopDelegate();

        /// <summary>
        /// StartSE gives this object the active proxy list and a zero proxy index, then calls its
        /// Start once per keyword.
        /// </summary>
        public SearchEngineParser Search = new SearchEngineParser();

        /// <summary>
        /// Worker running StartSE; a new one is created on each start, and the pause, continue and
        /// stop handlers act on the latest one.
        /// </summary>
        Thread thread;
        public FileStream fs;
        
        /// <summary>
        /// Built once in Init and reused by every Invoke; they stay null until Init runs.
        /// </summary>
        private OnUpdateDelegate onAddItemDelegate;
        private OnUpdateState onUpdateState;
        private OnStopDelegate onStopDelegate;
        private VoidDelegate onUpdateProcessedUrlCount;

        /// <summary>
        /// Backing store for the grid; Init adds its five columns and binds its default view to
        /// gridControlSE.
        /// </summary>
        DataTable dtSEResults = new DataTable();

        /// <summary>
        /// Rows added by Add_Item since the last ClearData; each new row takes the incremented
        /// value as its Number.
        /// </summary>
        private int number;
        /// <summary>
        /// Processed-URL notifications since the last ClearData, shown in the status bar.
        /// </summary>
        private int urlsCount;


        /// <summary>
        /// Multiplier for the next auto-save threshold; it starts at 1, grows by one per save, and
        /// ClearData sets it back to 1.
        /// </summary>
        private int countAutoSaving = 1;


        public SearchEngineBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run once before the control is used; a second call would add the same column names
        /// again, which DataTable rejects.
        /// </summary>
        public void Init()
        {
            #region Thread
            onAddItemDelegate = new OnUpdateDelegate(Add_Item);
            onUpdateState = new OnUpdateState(Update_State);
            onStopDelegate = new OnStopDelegate(Stop);
            onUpdateProcessedUrlCount = new VoidDelegate(Update_ProcessedUrlCount);

            m.WebSiteParserSE.ThreadChangedItem += new WebSiteParser.DelegateEmail(ThreadChangedItem);
            m.WebSiteParserSE.ThreadChangedState += new WebSiteParser.DelegateState(ThreadSafeUpdateStateSE);
            m.WebSiteParserSE.ThreadChangedProcessedUrlCount += new WebSiteParser.DelegateProcessedUrl(ThreadSafeUpdateProcessedUrlCount);
            #endregion

            spinEditDepth.Text = m.Settings.SEWebsiteSsanDepth.ToString();
            // The combo index is zero-based while the page count is not: a stored count of 3
            // selects index 2; the change handler adds the 1 back.
            comboBoxEditParsePageCount.SelectedIndex = m.Settings.ParsePagesCount - 1;


            #region Grid
            // Column order here fixes the order of values in Bind and Add_Item, which add rows
            // positionally.
            dtSEResults.Columns.Add("Number", System.Type.GetType("System.Int32"));
            dtSEResults.Columns.Add("Item", System.Type.GetType("System.String"));
            dtSEResults.Columns.Add("Source", System.Type.GetType("System.String"));
            dtSEResults.Columns.Add("Depth", System.Type.GetType("System.Int32"));
            dtSEResults.Columns.Add("SearchEngine", System.Type.GetType("System.String"));

            gridControlSE.DataSource = dtSEResults.DefaultView;
            #endregion

        }

        /// <summary>
        /// Each element must be a string array of at least five entries: number, item, source,
        /// depth and engine name; the first and fourth must parse as integers or Convert.ToInt32
        /// throws.
        /// </summary>
        public void Bind(ArrayList dataArray)
        {
            #region
            for (int i = 0; i < dataArray.Count; i++)
            {
                int number = Convert.ToInt32(((string[])dataArray[i])[0]);
                string item = ((string[])dataArray[i])[1];
                string source = ((string[])dataArray[i])[2];
                int depth = Convert.ToInt32(((string[])dataArray[i])[3]);
                string searchEngine = ((string[])dataArray[i])[4];

                dtSEResults.Rows.Add(number, item, source, depth, searchEngine);
            }
            #endregion
        }

        /// <summary>
        /// Runs on the UI thread via ThreadChangedItem; i selects the case: negative means item is
        /// status text, m.NumberPages closes fs, and anything else adds a result row.
        /// </summary>
        private void Add_Item(string item, string name, string source, int depth, string searchEngineName, int i)
        {
            #region
            if (i >= 0)
            {
                // This case returns before the row add and the auto-save check below.
                if (i == m.NumberPages)
                {
                    fs.Close();
                    return;
                }
                // Incremented before the add, so numbering starts at 1, and a failed add still
                // counts, because the catch only shows a message.
                number++;
                try
                {
                    dtSEResults.Rows.Add(number, item, source, depth, searchEngineName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("{0} {1}\r\n{2} {1}{3}{4}{5}{6}{7}", messages.Error_, ex.Message, messages.Data_, number, item, source, depth, searchEngineName));
                }

                barEditItemFoundEmailsCount.EditValue = number;
                barEditItemFoundUrlCount.EditValue = m.SEResults.Urls.Count;
                
            }
            else
            {
                // For negative i no row is added and only the status caption changes, but the
                // auto-save check below still runs.
                barStaticItemState.Caption = item;
            }
            // Lets pending UI messages run while the worker thread waits in Invoke.
            Application.DoEvents();


            ///Save Data To File
            #region
            if (m.Settings.isAutoSave && !m.Registration.IsTrial)
            {

                // Integer division: with autoSaveNumber 100, saving happens at 100 rows (100/100 =
                // 1), then the multiplier is 2, so 150/200 = 0 skips and 200/200 = 1 saves again.
                if (dtSEResults.Rows.Count / (m.Settings.autoSaveNumber * countAutoSaving) == 1)
                {
                    countAutoSaving++;

                    // Writes the whole table each time, not just the newest rows.
                    TextFile.SaveDataTableToFile(files.AutoSavingFile, dtSEResults, 5);
                }
            }
            #endregion


            #endregion
        }

        private void Update_State(string strState)
        {
            #region
            barStaticItemState.Caption = strState;
            barEditItemFoundUrlCount.EditValue = m.SEResults.Urls.Count;
            #endregion
        }

        /// <summary>
        /// Pre-increment, so each call adds one and shows the new total.
        /// </summary>
        private void Update_ProcessedUrlCount()
        {
            barEditItemParsedUrlsCount.EditValue = ++urlsCount;
        }


        // Thread Safe Updating              
        public void ThreadChangedItem(string item, string name, string source, int depth, string searchEngineName, int i)
        {
            #region
            try
            {

                // Invoke blocks the worker until Add_Item finishes on the UI thread; failures here
                // go to ExMgr.Alert, whereas the two methods below swallow them.
                this.Invoke(onAddItemDelegate, new object[] { item, name, source, depth, searchEngineName, i });
            }
            catch (Exception ex)
            {
                ExMgr.Alert(ex);
            }
            #endregion
        }

        public void ThreadSafeUpdateStateSE(string strState)
        {            
            #region
            try
            {
                // Any exception from Invoke is swallowed.
                this.Invoke(onUpdateState, new object[] { strState });
            }
            catch { }
            #endregion
        }

        public void ThreadSafeUpdateProcessedUrlCount()
        {
            #region
            try
            {
                this.Invoke(onUpdateProcessedUrlCount);
            }
            catch { }
            #endregion
        }
        
        /// <summary>
        /// A cancelled dialog leaves the keywords unchanged; on OK the file's text replaces them,
        /// and the dialog is disposed in both cases.
        /// </summary>
        private void LoadKeywords()
        {
            #region
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                memoEditKeywords.Text = TextFile.ReadFromFile(dlg.FileName);
            }
            dlg.Dispose();
            #endregion
        }

        private void ClearKeywords()
        {
            memoEditKeywords.Text = "";
        }

        private void radioGroupScan_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region
            DevExpress.XtraEditors.RadioGroup radioGroup = sender as DevExpress.XtraEditors.RadioGroup;
            // Index 1 enables the depth spinner and index 2 the unique-domains box; Start and
            // StartSE read the same indices as ScanSite and parseOnlyWebsites.
            spinEditDepth.Enabled = radioGroup.SelectedIndex == 1;
            checkEditUniqueDomains.Enabled = radioGroup.SelectedIndex == 2;
            #endregion
        }

        private void barButtonItemStart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                #region
                // The caption is the state: start text means idle, pause text means running,
                // continue text means suspended; Trim makes the comparisons ignore surrounding
                // spaces.
                if (barButtonItemStart.Caption.Trim() == m.strStartSearch.Trim())
                {
                    UpdateButtonState(m.StrPauseSearch);
                    barButtonItemStart.LargeGlyph = global::EmailExtractor.Properties.Resources.Pause;

                    // Start runs here on the UI thread before the worker exists, so the worker
                    // sees cleared results and saved settings.
                    Start();

                    thread = new Thread(StartSE);
                    thread.Name = "ScanSearchEngine";
                    // A background thread does not keep the process alive after the forms close;
                    // copying CurrentUICulture makes resource lookups on the worker use the form's
                    // language.
                    thread.IsBackground = true;
                    thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    thread.Start();
                }
                else if (barButtonItemStart.Caption.Trim() == m.StrPauseSearch.Trim())
                {
                    // Suspends the worker wherever it is, then shows the continue caption.
                    thread.Suspend();
                    this.Invoke(new OnUpdateState(UpdateButtonState), new object[] { m.StrContinueSearch });

                    barButtonItemStart.LargeGlyph = global::EmailExtractor.Properties.Resources.Play;
                }
                else if (barButtonItemStart.Caption.Trim() == m.StrContinueSearch.Trim())
                {
                    this.Invoke(new OnUpdateState(UpdateButtonState), new object[] { m.StrPauseSearch });

                    barButtonItemStart.LargeGlyph = global::EmailExtractor.Properties.Resources.Pause;
                    // The caption changes first, then the suspended worker resumes.
                    thread.Resume();
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        private void UpdateButtonState(string state)
        {
            #region
            barButtonItemStart.Caption = state;
            #endregion
        }

        private void barButtonItemClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            #region
            ClearData();
            #endregion
        }

        private void barButtonItemSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            #region
            m.ShowSettings();
            #endregion

        }

        /// <summary>
        /// Only on OK are the engines replaced and saved; a cancelled dialog changes nothing.
        /// </summary>
        private void barButtonItemSE_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            #region
            SearchEnginesDlg dlg = new SearchEnginesDlg();
            dlg.Bind(m.SearchEngines);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m.SearchEngines = dlg.SearchEngines;
                m.SearchEngines.Save();
            }
            #endregion
        }

        private void barButtonItemLoadKw_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            #region
            LoadKeywords();
            #endregion
        }

        private void barButtonItemClearKw_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            #region
            ClearKeywords();
            #endregion
        }


        /// <summary>
        /// Disables Save and Clear, wipes previous results, then stores the scan mode and depth
        /// before saving settings.
        /// </summary>
        public void Start()
        {
            #region
            EnableButtons(false);

            ClearData();

            m.Settings.ScanSite = (radioGroupScan.SelectedIndex == 1);
            // Convert.ToInt32 throws on text that is not a whole number; the caller's catch shows
            // the message and the thread is not started.
            m.Settings.SEWebsiteSsanDepth = Convert.ToInt32(spinEditDepth.Text);
            m.Settings.Save();

            #endregion
        }

        /// <summary>
        /// Passing false means running: Stop becomes enabled while Save and Clear are disabled;
        /// true reverses all three.
        /// </summary>
        private void EnableButtons(bool status)
        {
            #region
            barButtonItemStop.Enabled = !status;

            barButtonItemSave.Enabled = status;
            barButtonItemClear.Enabled = status;
            #endregion
        }

        /// <summary>
        /// Resets every counter, the rows and the auto-save multiplier together so numbering and
        /// auto-save thresholds start over.
        /// </summary>
        private void ClearData()
        {
            #region
            m.SEResults.Clear();

            number = 0;
            urlsCount = 0;

            dtSEResults.Rows.Clear();

            countAutoSaving = 1;
            // Overwrites the settings log with "se" and empties the auto-saving file.
            TextFile.SaveToFile(files.SettingsLogFile, "se");
            TextFile.SaveToFile(files.AutoSavingFile, "");

            barEditItemFoundUrlCount.EditValue = 0;
            barEditItemFoundEmailsCount.EditValue = 0;
            barEditItemParsedUrlsCount.EditValue = 0;
            #endregion
        }

        /// <summary>
        /// Runs on the worker thread; it returns after every keyword is processed or ends early if
        /// the thread is aborted.
        /// </summary>
        public void StartSE()
        {
            #region
            // The controls belong to the UI thread, so they are read there.
            string text = null;
            bool parseOnlyWebsites = false, uniqueDomains = false;
            this.Invoke(new MethodInvoker(() =>
            {
                text = memoEditKeywords.Text;
                parseOnlyWebsites = radioGroupScan.SelectedIndex == 2;
                uniqueDomains = checkEditUniqueDomains.Checked;
            }));
            // Empty entries are dropped here, and the trim below skips entries made only of
            // spaces, so blank lines never reach Search.Start.
            string[] keywords = text.Split(m.delimArray, StringSplitOptions.RemoveEmptyEntries);


            // Both parsers get the same list and start from proxy index 0 on every run.
            List<Proxy> activeProxy = m.Settings.proxyList.GetActiveProxy();

            #region Search Engine
            Search.ActiveProxyList = activeProxy;
            Search.ProxyIndexSE = 0;
            #endregion

            #region WebSite Parser
            m.WebSiteParserSE.ActiveProxyList = activeProxy;
            m.WebSiteParserSE.ProxyIndex = 0;
            #endregion

            // Keywords are searched one after another on this thread; no keyword starts before the
            // previous Start call returns.
            for (int i = 0; i < keywords.Length; i++)
            {
                string keyword = keywords[i].Trim();
                if (keyword.Length > 0)
                {
                    Search.Start(keyword, parseOnlyWebsites, uniqueDomains);
                }
            }
            
            // The buttons are restored on the UI thread before the completion dialog is shown from
            // this worker thread.
            ThreadSafeStop();
            Dialogs.Information(messages.Search_is_completed_);
            #endregion
        }

        public void ThreadSafeStop()
        {
            #region
            try
            {
                this.Invoke(onStopDelegate);
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// Runs on the UI thread; returns the button to its start caption and glyph and re-enables
        /// Save and Clear.
        /// </summary>
        public void Stop()
        {
            #region
            UpdateButtonState(m.strStartSearch);
            barButtonItemStart.LargeGlyph = global::EmailExtractor.Properties.Resources.Start;
            EnableButtons(true);

            barStaticItemState.Caption = "";
            #endregion
        }


        private void comboBoxEditParsePageCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region
            // Example: index 0 stores a page count of 1, index 9 stores 10.
            m.Settings.ParsePagesCount = comboBoxEditParsePageCount.SelectedIndex + 1;
            #endregion
        }


        private void barButtonItemRegister_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            #region
            m.Register();
            #endregion
        }

        private void barButtonItemText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Save(ExportType.Text);
        }

        private void barButtonItemExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Save(ExportType.Excel);
        }

        /// <summary>
        /// Exports only Item, Source and SearchEngine from each row, in that order; Number and
        /// Depth are left out.
        /// </summary>
        private void Save(ExportType type)
        {
            #region
            ExportWizard expw = new ExportWizard(m.columnsSearchEngine);

            ArrayList arl = new ArrayList();

            foreach (DataRow dr in dtSEResults.Rows)
            {
                arl.Add(new string[] { dr["Item"].ToString(), dr["Source"].ToString(), dr["SearchEngine"].ToString() });
            }

            expw.Open(arl, SaveSource.SearchEngine, type);
            #endregion
        }

        private void barButtonItemStop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            #region
            // The UI is reset first so the buttons return to idle even if no worker exists.
            ThreadSafeStop();

            if (thread != null)
            {
                // Resumed before Abort because Thread.Abort throws ThreadStateException on a
                // suspended thread.
                if ((thread.ThreadState & ThreadState.Suspended) == ThreadState.Suspended)
                {
                    thread.Resume();
                }

                thread.Abort();
            }
            #endregion
        }


        /// <summary>
        /// Converts the screen mouse position to grid coordinates and hit-tests it, so
        /// double-clicks on headers or empty space do nothing; on a row the Source value is passed
        /// to Tools.ShellExecute.
        /// </summary>
        private void gridViewSE_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                #region
                GridView view = sender as GridView;
                Point pt = view.GridControl.PointToClient(Control.MousePosition);
                GridHitInfo info = view.CalcHitInfo(pt);
                if (info.InRow || info.InRowCell)
                {
                    string url = ((DataRowView)view.GetRow(info.RowHandle))["Source"].ToString();
                    Tools.ShellExecute(url);
                }
                #endregion
            }
            catch (Exception ex)
            {
                ExMgr.Alert(ex);
            }
        }
    }
}
