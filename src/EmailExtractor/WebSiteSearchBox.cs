/*
 * Lets the user enter or load a list of site URLs, then crawls them one after another on a
 * background thread and fills a grid with each found item, its name, the page it came from and its
 * depth. The worker reports through parser events, and ThreadChangedItem and ThreadSafeUpdateState
 * marshal those onto the UI thread with Invoke. There Add_Item appends a row to the shared
 * DataTable and Update_State refreshes the status bar counts. The start button cycles its caption
 * through start, pause and continue, and that caption is the only record of which state a run is
 * in. Init must run once before any search, since it wires the parser events and creates the table
 * columns the grid binds to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using EmailExtractor.Properties;
using System.Threading;

namespace EmailExtractor
{
    /// <summary>
    /// Results live only in dtWebSiteResults, while crawl counters and options live in
    /// m.WebSiteParser and m.Settings, which this control resets and writes before every run.
    /// </summary>
    public class WebSiteSearchBox : UserControl
    {
        /// <summary>
        /// These signatures match Add_Item, Update_State and Stop, so the bound instances can be
        /// passed to Control.Invoke from the worker thread.
        /// </summary>
        private delegate void OnUpdateDelegate(string item, string name, string source, int depth, string searchEngineName, int i);
        private delegate void OnUpdateDelegateState(string strState);
        private delegate void VoidDelegate();
        OnUpdateDelegate onAddItemDelegate;
        OnUpdateDelegateState onUpdateStateDelegate;
        VoidDelegate onStopDelegate;
        /// <summary>
        /// Worker that runs Run. It is replaced on each start and kept so the pause, continue and
        /// stop buttons can act on it.
        /// </summary>
        Thread thread;
        /// <summary>
        /// Running count of rows added by Add_Item, reset by ClearData and shown as the found items
        /// count.
        /// </summary>
        int number;
        int proxyIndex;
        /// <summary>
        /// Single store for results: the grid binds to its DefaultView, and autosave and export
        /// both read from it.
        /// </summary>
        DataTable dtWebSiteResults = new DataTable();
        /// <summary>
        /// Multiplier for the next autosave threshold. It starts at 1 and grows by one after each
        /// save.
        /// </summary>
        int countAutoSaving = 1;

        public WebSiteSearchBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this once. A second call subscribes the handlers again, and the Columns.Add calls
        /// throw because the names already exist.
        /// </summary>
        public void Init()
        {
            onAddItemDelegate = new OnUpdateDelegate(Add_Item);
            onUpdateStateDelegate = new OnUpdateDelegateState(Update_State);
            onStopDelegate = new VoidDelegate(Stop);
            m.WebSiteParser.ThreadChangedItem += new WebSiteParser.DelegateEmail(ThreadChangedItem);
            m.WebSiteParser.ThreadChangedState += new WebSiteParser.DelegateState(ThreadSafeUpdateState);
            spinEditDepth.Text = m.Settings.WebsiteScanDepth.ToString();

            // Column names must match the FieldName of each grid column. Bind and Add_Item fill
            // them in this order: Number, Url, Name, Item, Depth.
            dtWebSiteResults.Columns.Add("Number", System.Type.GetType("System.Int32"));
            dtWebSiteResults.Columns.Add("Url", System.Type.GetType("System.String"));
            dtWebSiteResults.Columns.Add("Name", System.Type.GetType("System.String"));
            dtWebSiteResults.Columns.Add("Item", System.Type.GetType("System.String"));
            dtWebSiteResults.Columns.Add("Depth", System.Type.GetType("System.Int32"));

            gridControlWebSite.DataSource = dtWebSiteResults.DefaultView;
        }

        /// <summary>
        /// Runs on the worker thread, and Invoke blocks it until Add_Item finishes on the UI
        /// thread, so rows appear in the order items are reported. searchEngineName and i are not
        /// forwarded. Any exception from the call, for example once the control is disposed, is
        /// dropped.
        /// </summary>
        public void ThreadChangedItem(string item, string name, string source, int depth, String searchEngineName, int i)
        {
            try
            {
                this.Invoke(onAddItemDelegate, new Object[] { item, name, source, depth, null, null });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same pattern for state text: it is marshalled with Invoke and any failure is ignored.
        /// </summary>
        public void ThreadSafeUpdateState(string strState)
        {
            try
            {
                this.Invoke(onUpdateStateDelegate, new Object[] { strState });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called both by Run when it finishes and by the stop button. On the UI thread, Invoke
        /// runs Stop directly.
        /// </summary>
        public void ThreadSafeStop()
        {
            try
            {
                this.Invoke(onStopDelegate);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Always runs on the UI thread. number is incremented before the row is added, so when
        /// Rows.Add fails the number is used up and the shown count still rises.
        /// </summary>
        private void Add_Item(string item, string name, string source, int depth, string searchEngineName, int i)
        {
            number++;
            try
            {
                dtWebSiteResults.Rows.Add(new object[] { number, source, name, item, depth });
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("Error: {0}\r\nData: {1}{2}", ex.Message, item, source));
            }
            barEditItemFoundItemsCount.EditValue = number;
            // Lets the grid and status bar repaint while the worker waits inside Invoke.
            System.Windows.Forms.Application.DoEvents();


            // Integer division makes this true once the row count reaches autoSaveNumber times
            // countAutoSaving. With autoSaveNumber 100, the first save happens at 100 rows and
            // countAutoSaving becomes 2, so the next comes at 200, giving one save per 100 rows.
            // Trial registrations skip it, and each save writes the whole table again.
            if (m.Settings.isAutoSave && !m.Registration.IsTrial &&
                dtWebSiteResults.Rows.Count / (m.Settings.autoSaveNumber * countAutoSaving) == 1)
            {
                countAutoSaving++;
                TextFile.SaveDataTableToFile(files.AutoSavingFile, dtWebSiteResults, 5);
            }
        }

        /// <summary>
        /// Besides the caption, it reads the parser's found and parsed URL totals directly, so the
        /// counts are as fresh as the latest state event.
        /// </summary>
        private void Update_State(string strState)
        {
            barStaticItemState.Caption = strState;
            barEditItemFoundUrlsCount.EditValue = m.WebSiteParser.Results.Urls.Count.ToString();
            barEditItemParsedUrlsCount.EditValue = m.WebSiteParser.ParsedUrlsCount.ToString();
        }

        /// <summary>
        /// Returns the control to idle: the caption is set back to start so the next click begins a
        /// new run, stop is disabled, and save and clear are enabled.
        /// </summary>
        public void Stop()
        {
            UpdateButtonState(m.strStartSearch);
            barButtonItemStart.LargeGlyph = Resources.Start;
            EnableButtons(true);
            barStaticItemState.Caption = "";
        }

        /// <summary>
        /// Each entry must be a string[] with at least five fields in table column order. Number
        /// and depth go through Convert.ToInt32, which throws on text that is not an integer. Rows
        /// are appended to the existing ones, and the number counter is left unchanged.
        /// </summary>
        public void Bind(ArrayList dataArray)
        {
            for (int i = 0; i < dataArray.Count; i++)
            {
                int rowNumber = Convert.ToInt32(((string[])dataArray[i])[0]);
                string url = ((string[])dataArray[i])[1];
                string name = ((string[])dataArray[i])[2];
                string item = ((string[])dataArray[i])[3];
                int depth = Convert.ToInt32(((string[])dataArray[i])[4]);

                dtWebSiteResults.Rows.Add(rowNumber, url, name, item, depth);
            }
        }

        #region Events

        /// <summary>
        /// The caption is the run state: start launches a worker, pause suspends it and continue
        /// resumes it. Captions are compared after Trim, so the three strings must still differ
        /// once trimmed.
        /// </summary>
        private void barButtonItemStart_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (barButtonItemStart.Caption.Trim() == m.strStartSearch.Trim())
            {
                UpdateButtonState(m.StrPauseSearch);
                barButtonItemStart.LargeGlyph = Resources.Pause;

                // Must come before the thread starts, so old results are cleared and settings
                // saved before Run reads them.
                Start();

                thread = new Thread(Run);
                thread.Name = "ScanWeb";
                thread.IsBackground = true;
                // Copies the UI culture so that resource text looked up on the worker follows the
                // same culture as the form.
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thread.Start();
            }
            else if (barButtonItemStart.Caption.Trim() == m.StrPauseSearch.Trim())
            {
                // Freezes the worker wherever it is. The caption change then routes the next click
                // to the continue branch.
                thread.Suspend();
                this.Invoke(new OnUpdateDelegateState(UpdateButtonState), m.StrContinueSearch);
                barButtonItemStart.LargeGlyph = Resources.Play;
            }
            else if (barButtonItemStart.Caption.Trim() == m.StrContinueSearch.Trim())
            {
                this.Invoke(new OnUpdateDelegateState(UpdateButtonState), m.StrPauseSearch);
                barButtonItemStart.LargeGlyph = Resources.Pause;
                thread.Resume();
            }
        }

        private void UpdateButtonState(string state)
        {
            barButtonItemStart.Caption = state;
        }

        /// <summary>
        /// The UI is reset first, then the worker is ended. A suspended worker is resumed before
        /// Abort so the abort can take effect on a running thread.
        /// </summary>
        private void barButtonItemStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            ThreadSafeStop();
            if (thread != null)
            {
                if ((thread.ThreadState & System.Threading.ThreadState.Suspended) == System.Threading.ThreadState.Suspended)
                {
                    thread.Resume();
                }
                thread.Abort();
            }
        }

        /// <summary>
        /// Copies the checkboxes and depth into m.Settings and saves them. Run reads the settings,
        /// not the controls, so this must happen before the worker starts.
        /// </summary>
        private void Start()
        {
            EnableButtons(false);
            ClearData();
            m.Settings.OnlyThisDomain = checkEditOnlyThisDomain.Checked;
            m.Settings.OnlySubfolders = checkEditOnlySubfolders.Checked;
            m.Settings.WebsiteScanDepth = Convert.ToInt32(spinEditDepth.Text);
            m.Settings.Save();
        }

        /// <summary>
        /// true is the idle state (save and clear on, stop off), and false is the running state.
        /// </summary>
        private void EnableButtons(bool status)
        {
            barButtonItemStop.Enabled = !status;
            barButtonItemSave.Enabled = status;
            barButtonItemClear.Enabled = status;
        }

        /// <summary>
        /// Resets every counter a run depends on, including the autosave multiplier, and empties
        /// the autosave file so a new run starts without rows saved by the last one.
        /// </summary>
        private void ClearData()
        {
            m.WebSiteParser.ParsedUrlsCount = 0;
            m.WebSiteParser.Results.Clear();
            number = 0;

            dtWebSiteResults.Rows.Clear();
            countAutoSaving = 1;
            TextFile.SaveToFile(files.SettingsLogFile, "website");
            TextFile.SaveToFile(files.AutoSavingFile, "");
            barEditItemFoundUrlsCount.EditValue = "";
            barEditItemParsedUrlsCount.EditValue = "";
            barEditItemFoundItemsCount.EditValue = "";
        }

        /// <summary>
        /// Body of the worker thread. Sites are scanned one at a time in list order, each to the
        /// configured depth, and only after all are done does the completion dialog show and the UI
        /// reset.
        /// </summary>
        public void Run()
        {
            // The memo belongs to the UI thread, so its text is read there.
            string[] sitesList = ((string)this.Invoke(new Func<string>(() => memoEditWebSites.Text))).Split(m.delimArray);

            // list of proxy servers
            // The parser gets the active proxies and its index is set to 0, so every run begins
            // from the first entry.
            m.WebSiteParser.ActiveProxyList = m.Settings.proxyList.GetActiveProxy();
            m.WebSiteParser.ProxyIndex = 0;

            // websites
            for (int i = 0; i < sitesList.Length; i++)
            {
                string url = sitesList[i].Trim();
                // Entries that are blank after trimming are skipped, including those left between
                // consecutive delimiters.
                if (url.Length > 0)
                {
                    m.WebSiteParser.ScanWebsite(url, "", m.Settings.WebsiteScanDepth, m.Settings.OnlyThisDomain, m.Settings.OnlySubfolders);
                }
            }

            Dialogs.Information(messages.Search_is_completed_);
            ThreadSafeStop();
        }

        #endregion

        #region ClearSettings

        private void barButtonItemClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            ClearData();
        }

        private void barButtonItemSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            m.ShowSettings();
        }

        #endregion

        #region Sites

        private void barButtonItemLoadSites_ItemClick(object sender, ItemClickEventArgs e)
        {
            LoadWebUrls();
        }
        /// <summary>
        /// Normalizes each line of the chosen file into a URL and replaces the whole memo text with
        /// the result; cancelling the dialog leaves the memo as it is.
        /// </summary>
        private void LoadWebUrls()
        {
            string fn = string.Empty;
            string txt = "";

            System.Text.StringBuilder result = new System.Text.StringBuilder();

            OpenFileDialog wndOpenFile = new OpenFileDialog();
            if (wndOpenFile.ShowDialog() == DialogResult.OK)
            {
                // get file name
                fn = wndOpenFile.FileName;
                txt = TextFile.ReadFromFile(fn);
            }
            wndOpenFile.Dispose();
            // Splitting on both CR and LF leaves empty strings between them, and the length check
            // below drops those.
            string[] sitesList = txt.Split(new char[] { '\r', '\n' });
            foreach (string s in sitesList)
            {
                if (s.Length > 0)
                {
                    if (s.IndexOf("http://") == -1 && s.IndexOf("https://") == -1)
                    {
                        result.Append(s.Insert(0, "http://"));
                    }
                    else
                    {
                        result.Append(s);
                    }
                    result.Append("\r\n");
                }
            }
            // When the dialog is not confirmed, no file is named and the memo keeps its text.
            if (fn.Length > 0)
                memoEditWebSites.Text = result.ToString();
        }

        private void barButtonItemClearSites_ItemClick(object sender, ItemClickEventArgs e)
        {
            Clear();
        }

        private void Clear()
        {
            memoEditWebSites.Text = "";
        }

        #endregion

        #region Save Data

        private void barButtonItemText_ItemClick(object sender, ItemClickEventArgs e)
        {
            Save(ExportType.Text);
        }

        private void barButtonItemExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            Save(ExportType.Excel);
        }

        /// <summary>
        /// Export rows are built as Item, Name, Url, which is a different order from the table
        /// columns. Number and Depth are left out.
        /// </summary>
        private void Save(ExportType type)
        {
            ExportWizard wizard = new ExportWizard(m.columnsUrl);
            ArrayList dataArray = new ArrayList();
            foreach (DataRow row in dtWebSiteResults.Rows)
            {
                dataArray.Add(new string[] { row["Item"].ToString(), row["Name"].ToString(), row["Url"].ToString() });
            }
            wizard.Open(dataArray, SaveSource.Web, type);
        }

        #endregion

        #region Grid Events

        /// <summary>
        /// RowHandle is used as an index into dtWebSiteResults.Rows. This holds because sorting and
        /// filtering are switched off on the view, so visible order equals table order. Any
        /// exception goes to ExMgr.Alert.
        /// </summary>
        private void gridViewWebSite_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                GridView view = sender as GridView;
                Point pt = view.GridControl.PointToClient(Control.MousePosition);
                GridHitInfo info = view.CalcHitInfo(pt);
                if (info.InRow || info.InRowCell)
                {
                    Tools.ShellExecute(((DataRowView)view.GetRow(info.RowHandle))["Url"].ToString());
                }
            }
            catch (Exception ex)
            {
                ExMgr.Alert(ex);
            }
        }

        /// <summary>
        /// Holds a reference to one grid column.
        /// </summary>
        private class MenuColumnInfo
        {
            public GridColumn Column;
            public MenuColumnInfo(GridColumn column)
            {
                Column = column;
            }
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container along with the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the ribbon page with start, stop, the save menu, clear and the site buttons. It
        /// also builds the status bar with the three counters, the read-only grid whose columns
        /// bind by FieldName to the DataTable, and the input panel whose depth spinner accepts 1 to
        /// 99. Text and layout come from resources through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebSiteSearchBox));
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItemStart = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemText = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClear = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpFAQ = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpHome = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemFoundUrlCount = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItemHelpBuyNow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpRegistration = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemState = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemFoundUrlsCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemParsedUrlsCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticItem6 = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemFoundItemsCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonItemLoadSites = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClearSites = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemStop = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ribbonStatusBarState = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            this.gridControlWebSite = new DevExpress.XtraGrid.GridControl();
            this.gridViewWebSite = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDepth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControlMainTop = new DevExpress.XtraEditors.PanelControl();
            this.memoEditWebSites = new DevExpress.XtraEditors.MemoEdit();
            this.spinEditDepth = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditOnlySubfolders = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditOnlyThisDomain = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItemHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem5 = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItem4 = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWebSite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWebSite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainTop)).BeginInit();
            this.panelControlMainTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditWebSites.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDepth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOnlySubfolders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOnlyThisDomain.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.ExpandCollapseItem.Name = "";
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.barButtonItemStart,
            this.barButtonItemSave,
            this.barButtonItemClear,
            this.barButtonItemSettings,
            this.barButtonItemHelpHelp,
            this.barButtonItemHelpFAQ,
            this.barButtonItemHelpHome,
            this.barStaticItem2,
            this.barEditItemFoundUrlCount,
            this.barButtonItemHelpBuyNow,
            this.barButtonItemHelpRegistration,
            this.barStaticItemState,
            this.barStaticItem1,
            this.barEditItemFoundUrlsCount,
            this.barStaticItem3,
            this.barEditItemParsedUrlsCount,
            this.barStaticItem6,
            this.barEditItemFoundItemsCount,
            this.barButtonItemLoadSites,
            this.barButtonItemClearSites,
            this.barButtonItemText,
            this.barButtonItemExcel,
            this.barButtonItemStop});
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.MaxItemId = 38;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemButtonEdit2,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
            this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl.StatusBar = this.ribbonStatusBarState;
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // barButtonItemStart
            // 
            resources.ApplyResources(this.barButtonItemStart, "barButtonItemStart");
            this.barButtonItemStart.Id = 0;
            this.barButtonItemStart.LargeGlyph = global::EmailExtractor.Properties.Resources.Start;
            this.barButtonItemStart.Name = "barButtonItemStart";
            this.barButtonItemStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemStart_ItemClick);
            // 
            // barButtonItemSave
            // 
            this.barButtonItemSave.ActAsDropDown = true;
            this.barButtonItemSave.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemSave, "barButtonItemSave");
            this.barButtonItemSave.DropDownControl = this.popupMenu;
            this.barButtonItemSave.Id = 1;
            this.barButtonItemSave.LargeGlyph = global::EmailExtractor.Properties.Resources.Save;
            this.barButtonItemSave.Name = "barButtonItemSave";
            // 
            // popupMenu
            // 
            this.popupMenu.ItemLinks.Add(this.barButtonItemText);
            this.popupMenu.ItemLinks.Add(this.barButtonItemExcel);
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.Ribbon = this.ribbonControl;
            // 
            // barButtonItemText
            // 
            resources.ApplyResources(this.barButtonItemText, "barButtonItemText");
            this.barButtonItemText.Id = 35;
            this.barButtonItemText.Name = "barButtonItemText";
            this.barButtonItemText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemText_ItemClick);
            // 
            // barButtonItemExcel
            // 
            resources.ApplyResources(this.barButtonItemExcel, "barButtonItemExcel");
            this.barButtonItemExcel.Id = 36;
            this.barButtonItemExcel.Name = "barButtonItemExcel";
            this.barButtonItemExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExcel_ItemClick);
            // 
            // barButtonItemClear
            // 
            resources.ApplyResources(this.barButtonItemClear, "barButtonItemClear");
            this.barButtonItemClear.Id = 2;
            this.barButtonItemClear.LargeGlyph = global::EmailExtractor.Properties.Resources.Trash;
            this.barButtonItemClear.Name = "barButtonItemClear";
            this.barButtonItemClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClear_ItemClick);
            // 
            // barButtonItemSettings
            // 
            resources.ApplyResources(this.barButtonItemSettings, "barButtonItemSettings");
            this.barButtonItemSettings.Id = 4;
            this.barButtonItemSettings.LargeGlyph = global::EmailExtractor.Properties.Resources.Settings;
            this.barButtonItemSettings.Name = "barButtonItemSettings";
            this.barButtonItemSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSettings_ItemClick);
            // 
            // barButtonItemHelpHelp
            // 
            resources.ApplyResources(this.barButtonItemHelpHelp, "barButtonItemHelpHelp");
            this.barButtonItemHelpHelp.Id = 6;
            this.barButtonItemHelpHelp.Name = "barButtonItemHelpHelp";
            // 
            // barButtonItemHelpFAQ
            // 
            resources.ApplyResources(this.barButtonItemHelpFAQ, "barButtonItemHelpFAQ");
            this.barButtonItemHelpFAQ.Id = 7;
            this.barButtonItemHelpFAQ.Name = "barButtonItemHelpFAQ";
            // 
            // barButtonItemHelpHome
            // 
            resources.ApplyResources(this.barButtonItemHelpHome, "barButtonItemHelpHome");
            this.barButtonItemHelpHome.Id = 8;
            this.barButtonItemHelpHome.Name = "barButtonItemHelpHome";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItem2, "barStaticItem2");
            this.barStaticItem2.Id = 18;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItemFoundUrlCount
            // 
            this.barEditItemFoundUrlCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItemFoundUrlCount.Edit = null;
            this.barEditItemFoundUrlCount.EditValue = "0";
            this.barEditItemFoundUrlCount.Id = 20;
            this.barEditItemFoundUrlCount.Name = "barEditItemFoundUrlCount";
            // 
            // barButtonItemHelpBuyNow
            // 
            resources.ApplyResources(this.barButtonItemHelpBuyNow, "barButtonItemHelpBuyNow");
            this.barButtonItemHelpBuyNow.Id = 21;
            this.barButtonItemHelpBuyNow.Name = "barButtonItemHelpBuyNow";
            // 
            // barButtonItemHelpRegistration
            // 
            resources.ApplyResources(this.barButtonItemHelpRegistration, "barButtonItemHelpRegistration");
            this.barButtonItemHelpRegistration.Id = 22;
            this.barButtonItemHelpRegistration.Name = "barButtonItemHelpRegistration";
            // 
            // barStaticItemState
            // 
            this.barStaticItemState.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItemState.Id = 24;
            this.barStaticItemState.Name = "barStaticItemState";
            this.barStaticItemState.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItem1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("barStaticItem1.Appearance.BackColor")));
            this.barStaticItem1.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("barStaticItem1.Appearance.BorderColor")));
            this.barStaticItem1.Appearance.Options.UseBackColor = true;
            this.barStaticItem1.Appearance.Options.UseBorderColor = true;
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 25;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItemFoundUrlsCount
            // 
            this.barEditItemFoundUrlsCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItemFoundUrlsCount.Edit = this.repositoryItemTextEdit1;
            this.barEditItemFoundUrlsCount.EditValue = "0";
            this.barEditItemFoundUrlsCount.Id = 28;
            this.barEditItemFoundUrlsCount.Name = "barEditItemFoundUrlsCount";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.ReadOnly = true;
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItem3, "barStaticItem3");
            this.barStaticItem3.Id = 29;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItemParsedUrlsCount
            // 
            this.barEditItemParsedUrlsCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItemParsedUrlsCount.Edit = this.repositoryItemTextEdit2;
            this.barEditItemParsedUrlsCount.EditValue = "0";
            this.barEditItemParsedUrlsCount.Id = 30;
            this.barEditItemParsedUrlsCount.Name = "barEditItemParsedUrlsCount";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.ReadOnly = true;
            // 
            // barStaticItem6
            // 
            this.barStaticItem6.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItem6, "barStaticItem6");
            this.barStaticItem6.Id = 31;
            this.barStaticItem6.Name = "barStaticItem6";
            this.barStaticItem6.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItemFoundItemsCount
            // 
            this.barEditItemFoundItemsCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItemFoundItemsCount.Edit = this.repositoryItemTextEdit3;
            this.barEditItemFoundItemsCount.EditValue = "0";
            this.barEditItemFoundItemsCount.Id = 32;
            this.barEditItemFoundItemsCount.Name = "barEditItemFoundItemsCount";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit3.ReadOnly = true;
            // 
            // barButtonItemLoadSites
            // 
            resources.ApplyResources(this.barButtonItemLoadSites, "barButtonItemLoadSites");
            this.barButtonItemLoadSites.Id = 33;
            this.barButtonItemLoadSites.LargeGlyph = global::EmailExtractor.Properties.Resources.Load;
            this.barButtonItemLoadSites.Name = "barButtonItemLoadSites";
            this.barButtonItemLoadSites.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoadSites_ItemClick);
            // 
            // barButtonItemClearSites
            // 
            resources.ApplyResources(this.barButtonItemClearSites, "barButtonItemClearSites");
            this.barButtonItemClearSites.Id = 34;
            this.barButtonItemClearSites.LargeGlyph = global::EmailExtractor.Properties.Resources.SE;
            this.barButtonItemClearSites.Name = "barButtonItemClearSites";
            this.barButtonItemClearSites.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClearSites_ItemClick);
            // 
            // barButtonItemStop
            // 
            resources.ApplyResources(this.barButtonItemStop, "barButtonItemStop");
            this.barButtonItemStop.Enabled = false;
            this.barButtonItemStop.Id = 37;
            this.barButtonItemStop.LargeGlyph = global::EmailExtractor.Properties.Resources.Stop;
            this.barButtonItemStop.Name = "barButtonItemStop";
            this.barButtonItemStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemStop_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemStart);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemStop);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSave, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemClear);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemLoadSites, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemClearSites);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSettings, true);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemButtonEdit2
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit2, "repositoryItemButtonEdit2");
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            // 
            // ribbonStatusBarState
            // 
            this.ribbonStatusBarState.ItemLinks.Add(this.barStaticItemState);
            this.ribbonStatusBarState.ItemLinks.Add(this.barStaticItem1);
            this.ribbonStatusBarState.ItemLinks.Add(this.barEditItemFoundUrlsCount);
            this.ribbonStatusBarState.ItemLinks.Add(this.barStaticItem3);
            this.ribbonStatusBarState.ItemLinks.Add(this.barEditItemParsedUrlsCount);
            this.ribbonStatusBarState.ItemLinks.Add(this.barStaticItem6);
            this.ribbonStatusBarState.ItemLinks.Add(this.barEditItemFoundItemsCount);
            resources.ApplyResources(this.ribbonStatusBarState, "ribbonStatusBarState");
            this.ribbonStatusBarState.Name = "ribbonStatusBarState";
            this.ribbonStatusBarState.Ribbon = this.ribbonControl;
            // 
            // panelControlMain
            // 
            this.panelControlMain.Controls.Add(this.gridControlWebSite);
            resources.ApplyResources(this.panelControlMain, "panelControlMain");
            this.panelControlMain.Name = "panelControlMain";
            // 
            // gridControlWebSite
            // 
            resources.ApplyResources(this.gridControlWebSite, "gridControlWebSite");
            this.gridControlWebSite.MainView = this.gridViewWebSite;
            this.gridControlWebSite.MenuManager = this.ribbonControl;
            this.gridControlWebSite.Name = "gridControlWebSite";
            this.gridControlWebSite.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWebSite});
            // 
            // gridViewWebSite
            // 
            this.gridViewWebSite.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnNumber,
            this.gridColumnUrl,
            this.gridColumnName,
            this.gridColumnItem,
            this.gridColumnDepth});
            this.gridViewWebSite.GridControl = this.gridControlWebSite;
            this.gridViewWebSite.Name = "gridViewWebSite";
            this.gridViewWebSite.OptionsBehavior.Editable = false;
            this.gridViewWebSite.OptionsCustomization.AllowFilter = false;
            this.gridViewWebSite.OptionsCustomization.AllowSort = false;
            this.gridViewWebSite.OptionsView.ShowGroupPanel = false;
            this.gridViewWebSite.DoubleClick += new System.EventHandler(this.gridViewWebSite_DoubleClick);
            // 
            // gridColumnNumber
            // 
            resources.ApplyResources(this.gridColumnNumber, "gridColumnNumber");
            this.gridColumnNumber.FieldName = "Number";
            this.gridColumnNumber.Name = "gridColumnNumber";
            // 
            // gridColumnUrl
            // 
            resources.ApplyResources(this.gridColumnUrl, "gridColumnUrl");
            this.gridColumnUrl.FieldName = "Url";
            this.gridColumnUrl.Name = "gridColumnUrl";
            // 
            // gridColumnName
            // 
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            // 
            // gridColumnItem
            // 
            resources.ApplyResources(this.gridColumnItem, "gridColumnItem");
            this.gridColumnItem.FieldName = "Item";
            this.gridColumnItem.Name = "gridColumnItem";
            this.gridColumnItem.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumnDepth
            // 
            resources.ApplyResources(this.gridColumnDepth, "gridColumnDepth");
            this.gridColumnDepth.FieldName = "Depth";
            this.gridColumnDepth.Name = "gridColumnDepth";
            // 
            // panelControlMainTop
            // 
            this.panelControlMainTop.Controls.Add(this.memoEditWebSites);
            this.panelControlMainTop.Controls.Add(this.spinEditDepth);
            this.panelControlMainTop.Controls.Add(this.checkEditOnlySubfolders);
            this.panelControlMainTop.Controls.Add(this.checkEditOnlyThisDomain);
            this.panelControlMainTop.Controls.Add(this.labelControl2);
            this.panelControlMainTop.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.panelControlMainTop, "panelControlMainTop");
            this.panelControlMainTop.Name = "panelControlMainTop";
            // 
            // memoEditWebSites
            // 
            resources.ApplyResources(this.memoEditWebSites, "memoEditWebSites");
            this.memoEditWebSites.MenuManager = this.ribbonControl;
            this.memoEditWebSites.Name = "memoEditWebSites";
            this.memoEditWebSites.Properties.NullValuePrompt = resources.GetString("memoEditWebSites.Properties.NullValuePrompt");
            // 
            // spinEditDepth
            // 
            resources.ApplyResources(this.spinEditDepth, "spinEditDepth");
            this.spinEditDepth.MenuManager = this.ribbonControl;
            this.spinEditDepth.Name = "spinEditDepth";
            this.spinEditDepth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditDepth.Properties.IsFloatValue = false;
            this.spinEditDepth.Properties.Mask.EditMask = resources.GetString("spinEditDepth.Properties.Mask.EditMask");
            this.spinEditDepth.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.spinEditDepth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkEditOnlySubfolders
            // 
            resources.ApplyResources(this.checkEditOnlySubfolders, "checkEditOnlySubfolders");
            this.checkEditOnlySubfolders.Name = "checkEditOnlySubfolders";
            this.checkEditOnlySubfolders.Properties.Caption = resources.GetString("checkEditOnlySubfolders.Properties.Caption");
            // 
            // checkEditOnlyThisDomain
            // 
            resources.ApplyResources(this.checkEditOnlyThisDomain, "checkEditOnlyThisDomain");
            this.checkEditOnlyThisDomain.MenuManager = this.ribbonControl;
            this.checkEditOnlyThisDomain.Name = "checkEditOnlyThisDomain";
            this.checkEditOnlyThisDomain.Properties.Caption = resources.GetString("checkEditOnlyThisDomain.Properties.Caption");
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup3,
            this.ribbonPageGroup4});
            this.ribbonPage2.Name = "ribbonPage2";
            resources.ApplyResources(this.ribbonPage2, "ribbonPage2");
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItemHelp, true);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            // 
            // barButtonItemHelp
            // 
            this.barButtonItemHelp.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemHelp, "barButtonItemHelp");
            this.barButtonItemHelp.Id = 5;
            this.barButtonItemHelp.LargeGlyph = global::EmailExtractor.Properties.Resources.Help;
            this.barButtonItemHelp.Name = "barButtonItemHelp";
            // 
            // barEditItem2
            // 
            this.barEditItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItem2.Edit = null;
            this.barEditItem2.EditValue = "0";
            this.barEditItem2.Id = 20;
            this.barEditItem2.Name = "barEditItem2";
            // 
            // ribbonPage3
            // 
            this.ribbonPage3.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup5,
            this.ribbonPageGroup6});
            this.ribbonPage3.Name = "ribbonPage3";
            resources.ApplyResources(this.ribbonPage3, "ribbonPage3");
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem2, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem2, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem2, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem2, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem3, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem2, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem3, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem2, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem3, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem4, true);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.LargeGlyph = global::EmailExtractor.Properties.Resources.Start;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.LargeGlyph = global::EmailExtractor.Properties.Resources.Save;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.LargeGlyph = global::EmailExtractor.Properties.Resources.Delete;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 3;
            this.barButtonItem4.LargeGlyph = global::EmailExtractor.Properties.Resources.SE;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem5);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Id = 4;
            this.barButtonItem5.LargeGlyph = global::EmailExtractor.Properties.Resources.Settings;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            resources.ApplyResources(this.barButtonItem6, "barButtonItem6");
            this.barButtonItem6.Id = 6;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Id = 7;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barButtonItem8
            // 
            resources.ApplyResources(this.barButtonItem8, "barButtonItem8");
            this.barButtonItem8.Id = 8;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // barStaticItem4
            // 
            this.barStaticItem4.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItem4.Id = 17;
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.TextAlignment = System.Drawing.StringAlignment.Near;
            resources.ApplyResources(this.barStaticItem4, "barStaticItem4");
            // 
            // barStaticItem5
            // 
            this.barStaticItem5.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItem5, "barStaticItem5");
            this.barStaticItem5.Id = 18;
            this.barStaticItem5.Name = "barStaticItem5";
            this.barStaticItem5.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItem4
            // 
            this.barEditItem4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItem4.Edit = null;
            this.barEditItem4.EditValue = "0";
            this.barEditItem4.Id = 20;
            this.barEditItem4.Name = "barEditItem4";
            // 
            // barButtonItem9
            // 
            resources.ApplyResources(this.barButtonItem9, "barButtonItem9");
            this.barButtonItem9.Id = 21;
            this.barButtonItem9.Name = "barButtonItem9";
            // 
            // barButtonItem10
            // 
            resources.ApplyResources(this.barButtonItem10, "barButtonItem10");
            this.barButtonItem10.Id = 22;
            this.barButtonItem10.Name = "barButtonItem10";
            // 
            // WebSiteSearchBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlMain);
            this.Controls.Add(this.ribbonStatusBarState);
            this.Controls.Add(this.panelControlMainTop);
            this.Controls.Add(this.ribbonControl);
            this.Name = "WebSiteSearchBox";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWebSite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWebSite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainTop)).EndInit();
            this.panelControlMainTop.ResumeLayout(false);
            this.panelControlMainTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditWebSites.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDepth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOnlySubfolders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOnlyThisDomain.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only controls added to ribbonPage1, the status bar and the two panels appear on this
        /// control.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStart;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClear;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpFAQ;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpHome;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarEditItem barEditItemFoundUrlCount;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpBuyNow;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpRegistration;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private DevExpress.XtraEditors.PanelControl panelControlMainTop;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelp;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit checkEditOnlySubfolders;
        private DevExpress.XtraEditors.CheckEdit checkEditOnlyThisDomain;
        private DevExpress.XtraGrid.GridControl gridControlWebSite;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewWebSite;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUrl;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnItem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDepth;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBarState;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarStaticItem barStaticItem5;
        private DevExpress.XtraBars.BarEditItem barEditItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarStaticItem barStaticItemState;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraBars.BarEditItem barEditItemFoundUrlsCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarEditItem barEditItemParsedUrlsCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem6;
        private DevExpress.XtraBars.BarEditItem barEditItemFoundItemsCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        /// <summary>
        /// Its limits of 1 to 99, set in InitializeComponent, bound the depth that Start converts
        /// and saves.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEditDepth;
        /// <summary>
        /// Public, unlike the other controls, so code outside this class can read or set the site
        /// list.
        /// </summary>
        public DevExpress.XtraEditors.MemoEdit memoEditWebSites;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLoadSites;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClearSites;
        private DevExpress.XtraBars.BarButtonItem barButtonItemText;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExcel;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        /// <summary>
        /// Starts disabled. EnableButtons sets it opposite to save and clear.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItemStop;

        #endregion
    }
}
