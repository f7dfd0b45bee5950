/*
 * Lets the user paste or load a list of web addresses, scans them one by one on a background
 * thread, and fills a grid with each found e-mail, name and source page. Init must run first: it
 * builds the table columns and subscribes to the static UrlListSearch events, which the worker
 * raises and the ThreadChanged/ThreadSafe methods marshal back to the UI thread through Invoke.
 * The Start button toggles between Start and Stop by its caption. The counters number,
 * processedUrlsCount and countAutoSaving are shared by the UI-thread handlers and reset together
 * in ClearData.
 */
namespace EmailExtractor
{
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Container;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using EmailExtractor.Properties;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;

    public class UrlListSearchBox : UserControl
    {
        private GridColumn gridColumnNumber;
        private IContainer components;
        private RibbonControl ribbonControl;
        private BarButtonItem barButtonItemStart;
        private BarButtonItem barButtonItemSave;
        private BarButtonItem barButtonItemClear;
        private BarButtonItem barButtonItemSettings;
        private BarButtonItem barButtonItemHelpHelp;
        private BarButtonItem barButtonItemHelpHome;
        private BarButtonItem barButtonItemHelpFAQ;
        private BarButtonItem barButtonItemHelpBuyNow;
        private BarButtonItem barButtonItemHelpRegistration;
        private BarStaticItem barStaticItemState;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RibbonPageCategory ribbonPageCategory1;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroup1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RibbonStatusBar ribbonStatusBar;
        private GridColumn gridColumnUrl;
        private GridView gridViewUrlList;
        private GridColumn gridColumnName;
        private GridColumn gridColumnEmail;
        private GridControl gridControlUrlList;
        private PanelControl panelControlMain;
        private PanelControl panelControlMainTop;
        private LabelControl labelControl1;
        public MemoEdit memoEditUrls;
        private BarEditItem barEditItemFoundEmailsCount;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private BarButtonItem barButtonItemLoadUrl;
        private BarButtonItem barButtonItemClearUrl;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private BarEditItem barEditItemProcessedUrlsCount;
        private RepositoryItemTextEdit repositoryItemTextEdit5;
        private BarStaticItem barStaticItem2;
        private BarEditItem barEditItemTotalUrlsCount;
        private RepositoryItemTextEdit repositoryItemTextEdit6;
        private BarButtonItem barButtonItemText;
        private BarButtonItem barButtonItemExcel;
        private PopupMenu popupMenu;
        /// <summary>
        /// Backing table for the grid, with columns Number, Item, Name and Url; its DefaultView is
        /// bound to gridControlUrlList in Init.
        /// </summary>
        private DataTable dtUrlListEmails = new DataTable();
        private OnUpdateViewDelegate onUpdateViewDelegate;
        private OnUpdateStateDelegate onUpdateStateDelegate;
        private OnStopDelegate onStopDelegate;
        private VoidDelegate onProcessedUrl;
        /// <summary>
        /// Running count of e-mails added by Add_Email; it also supplies each new row's Number
        /// value and the found-count display.
        /// </summary>
        private int number;
        private int processedUrlsCount;
        /// <summary>
        /// Multiplier for the next auto-save threshold; it starts at 1 and increases after each
        /// auto-save so that every threshold is hit only once.
        /// </summary>
        private int countAutoSaving = 1;
        /// <summary>
        /// Worker running ScanUrlList; it is replaced on each start.
        /// </summary>
        private Thread threadScanUrlList;

        public UrlListSearchBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Call once before use: the delegates route marshalled calls to the UI-thread handlers,
        /// and the columns must exist before Bind or Add_Email add rows. The UrlListSearch events
        /// are static, so every Init call adds another subscription.
        /// </summary>
        public void Init()
        {
            this.onUpdateViewDelegate += new OnUpdateViewDelegate(this.Add_Email);
            this.onUpdateStateDelegate += new OnUpdateStateDelegate(this.Update_State);
            this.onStopDelegate += new OnStopDelegate(this.Stop);
            this.onProcessedUrl += new VoidDelegate(this.Update_ProcessedUrlCount);
            UrlListSearch.ThreadChanged += new WebSiteParser.DelegateEmail(this.ThreadSafeUpdate);
            UrlListSearch.ThreadChangedState += new WebSiteParser.DelegateState(this.ThreadChangedState);
            UrlListSearch.ThreadChangedProcessedUrl += new WebSiteParser.DelegateProcessedUrl(this.ThreadChangedProcessedUrl);
            this.dtUrlListEmails.Columns.Add("Number", Type.GetType("System.Int32"));
            this.dtUrlListEmails.Columns.Add("Item", Type.GetType("System.String"));
            this.dtUrlListEmails.Columns.Add("Name", Type.GetType("System.String"));
            this.dtUrlListEmails.Columns.Add("Url", Type.GetType("System.String"));
            this.gridControlUrlList.DataSource = this.dtUrlListEmails.DefaultView;
        }

        /// <summary>
        /// Each element must be a string array of at least four entries: number, item, name, url.
        /// The first must parse as an integer or Convert throws. The number counter is not advanced
        /// here.
        /// </summary>
        public void Bind(ArrayList dataArray)
        {
            for (int i = 0; i < dataArray.Count; i++)
            {
                int rowNumber = Convert.ToInt32(((string[]) dataArray[i])[0]);
                string item = ((string[]) dataArray[i])[1];
                string name = ((string[]) dataArray[i])[2];
                string url = ((string[]) dataArray[i])[3];
                this.dtUrlListEmails.Rows.Add(new object[] { rowNumber, item, name, url });
            }
        }

        /// <summary>
        /// Runs on the UI thread through onUpdateViewDelegate. The counter is incremented before
        /// the row is added, so numbering starts at 1 after ClearData.
        /// </summary>
        private void Add_Email(string email, string name, string source)
        {
            this.number++;
            this.barEditItemFoundEmailsCount.EditValue = this.number;
            try
            {
                this.dtUrlListEmails.Rows.Add(new object[] { this.number, email, name, source });
            }
            catch (Exception exception)
            {
                MessageBox.Show(string.Format("Error: {0}\r\nData: {1}{2}{3}", new object[] { exception.Message, this.number, email, source }));
            }
            // Pumps pending messages so the grid and buttons stay responsive during a long run of
            // additions.
            Application.DoEvents();
            // Integer division picks one save per threshold. With autoSaveNumber 100: at 100 rows,
            // 100/(100*1)=1, so it saves and the multiplier becomes 2. Rows 101 to 199 give 0
            // against 200. At 200 rows, 200/200=1 saves again.
            if ((m.Settings.isAutoSave && !m.Registration.IsTrial) && ((this.dtUrlListEmails.Rows.Count / (m.Settings.autoSaveNumber * this.countAutoSaving)) == 1))
            {
                this.countAutoSaving++;
                TextFile.SaveDataTableToFile(files.AutoSavingFile, this.dtUrlListEmails, 4);
            }
        }

        private void barButtonItemClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ClearData();
        }

        private void barButtonItemClearUrl_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ClearUrls();
        }

        private void barButtonItemExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Save(ExportType.Excel);
        }

        private void barButtonItemLoadUrl_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.LoadUrls();
        }

        private void barButtonItemSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            m.ShowSettings();
        }

        /// <summary>
        /// The caption decides the action. Start sets it to "Stop", so the next click takes the
        /// stop branch, and Stop restores strStartSearch.
        /// </summary>
        private void barButtonItemStart_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (this.barButtonItemStart.Caption.Trim() == m.strStartSearch.Trim())
                {
                    // Start clears the data and counters before the worker begins, so results from
                    // a previous run never mix with the new ones.
                    this.Start();
                    this.threadScanUrlList = new Thread(new ThreadStart(this.ScanUrlList));
                    this.threadScanUrlList.Name = "ScanUrlList";
                    this.threadScanUrlList.IsBackground = true;
                    this.threadScanUrlList.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    this.threadScanUrlList.Start();
                }
                else
                {
                    this.Stop();
                    if (this.threadScanUrlList != null)
                    {
                        this.threadScanUrlList.Abort();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void barButtonItemText_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Save(ExportType.Text);
        }

        /// <summary>
        /// Resets the in-memory results, the counters and the status bar, and rewrites both the
        /// settings log file and the auto-save file. countAutoSaving goes back to 1 so the
        /// auto-save thresholds start over.
        /// </summary>
        private void ClearData()
        {
            m.EmailsUrlList.Clear();
            this.number = 0;
            this.processedUrlsCount = 0;
            this.dtUrlListEmails.Rows.Clear();
            this.countAutoSaving = 1;
            TextFile.SaveToFile(files.SettingsLogFile, "urllist");
            TextFile.SaveToFile(files.AutoSavingFile, "");
            this.barEditItemFoundEmailsCount.EditValue = 0;
            this.barEditItemProcessedUrlsCount.EditValue = 0;
            this.barEditItemTotalUrlsCount.EditValue = 0;
        }

        private void ClearUrls()
        {
            this.memoEditUrls.Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The UrlListSearch events are static, so the handlers Init added are removed here.
            if (disposing)
            {
                UrlListSearch.ThreadChanged -= new WebSiteParser.DelegateEmail(this.ThreadSafeUpdate);
                UrlListSearch.ThreadChangedState -= new WebSiteParser.DelegateState(this.ThreadChangedState);
                UrlListSearch.ThreadChangedProcessedUrl -= new WebSiteParser.DelegateProcessedUrl(this.ThreadChangedProcessedUrl);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon, the status bar counters, the grid and the URL memo. The grid's Email
        /// column is bound to the "Item" field of the table.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UrlListSearchBox));
            this.gridColumnNumber = new GridColumn();
            this.ribbonControl = new RibbonControl();
            this.barButtonItemStart = new BarButtonItem();
            this.barButtonItemSave = new BarButtonItem();
            this.popupMenu = new PopupMenu(this.components);
            this.barButtonItemText = new BarButtonItem();
            this.barButtonItemExcel = new BarButtonItem();
            this.barButtonItemClear = new BarButtonItem();
            this.barButtonItemSettings = new BarButtonItem();
            this.barButtonItemHelpHelp = new BarButtonItem();
            this.barButtonItemHelpFAQ = new BarButtonItem();
            this.barButtonItemHelpHome = new BarButtonItem();
            this.barStaticItemState = new BarStaticItem();
            this.barButtonItemHelpBuyNow = new BarButtonItem();
            this.barButtonItemHelpRegistration = new BarButtonItem();
            this.barEditItemFoundEmailsCount = new BarEditItem();
            this.repositoryItemTextEdit2 = new RepositoryItemTextEdit();
            this.barButtonItemLoadUrl = new BarButtonItem();
            this.barButtonItemClearUrl = new BarButtonItem();
            this.barEditItemProcessedUrlsCount = new BarEditItem();
            this.repositoryItemTextEdit5 = new RepositoryItemTextEdit();
            this.barStaticItem2 = new BarStaticItem();
            this.barEditItemTotalUrlsCount = new BarEditItem();
            this.repositoryItemTextEdit6 = new RepositoryItemTextEdit();
            this.ribbonPageCategory1 = new RibbonPageCategory();
            this.ribbonPage1 = new RibbonPage();
            this.ribbonPageGroup1 = new RibbonPageGroup();
            this.repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.repositoryItemButtonEdit2 = new RepositoryItemButtonEdit();
            this.repositoryItemTextEdit3 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit4 = new RepositoryItemTextEdit();
            this.ribbonStatusBar = new RibbonStatusBar();
            this.gridColumnUrl = new GridColumn();
            this.gridViewUrlList = new GridView();
            this.gridColumnName = new GridColumn();
            this.gridColumnEmail = new GridColumn();
            this.gridControlUrlList = new GridControl();
            this.panelControlMain = new PanelControl();
            this.panelControlMainTop = new PanelControl();
            this.labelControl1 = new LabelControl();
            this.memoEditUrls = new MemoEdit();
            ((ISupportInitialize) this.ribbonControl).BeginInit();
            ((ISupportInitialize) this.popupMenu).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit2).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit5).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit6).BeginInit();
            ((ISupportInitialize) this.repositoryItemButtonEdit1).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit1).BeginInit();
            ((ISupportInitialize) this.repositoryItemButtonEdit2).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit3).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit4).BeginInit();
            ((ISupportInitialize) this.gridViewUrlList).BeginInit();
            ((ISupportInitialize) this.gridControlUrlList).BeginInit();
            ((ISupportInitialize) this.panelControlMain).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((ISupportInitialize) this.panelControlMainTop).BeginInit();
            this.panelControlMainTop.SuspendLayout();
            ((ISupportInitialize) this.memoEditUrls.Properties).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.gridColumnNumber, "gridColumnNumber");
            this.gridColumnNumber.FieldName = "Number";
            this.gridColumnNumber.Name = "gridColumnNumber";
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.ExpandCollapseItem.Name = "";
            this.ribbonControl.Items.AddRange(new BarItem[] { this.ribbonControl.ExpandCollapseItem, this.barButtonItemStart, this.barButtonItemSave, this.barButtonItemClear, this.barButtonItemSettings, this.barButtonItemHelpHelp, this.barButtonItemHelpFAQ, this.barButtonItemHelpHome, this.barStaticItemState, this.barButtonItemHelpBuyNow, this.barButtonItemHelpRegistration, this.barEditItemFoundEmailsCount, this.barButtonItemLoadUrl, this.barButtonItemClearUrl, this.barEditItemProcessedUrlsCount, this.barStaticItem2, this.barEditItemTotalUrlsCount, this.barButtonItemText, this.barButtonItemExcel });
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.MaxItemId = 40;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageCategories.AddRange(new RibbonPageCategory[] { this.ribbonPageCategory1 });
            this.ribbonControl.Pages.AddRange(new RibbonPage[] { this.ribbonPage1 });
            this.ribbonControl.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemButtonEdit1, this.repositoryItemTextEdit1, this.repositoryItemTextEdit2, this.repositoryItemButtonEdit2, this.repositoryItemTextEdit3, this.repositoryItemTextEdit4, this.repositoryItemTextEdit5, this.repositoryItemTextEdit6 });
            this.ribbonControl.ShowPageHeadersMode = ShowPageHeadersMode.Hide;
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            resources.ApplyResources(this.barButtonItemStart, "barButtonItemStart");
            this.barButtonItemStart.Id = 0;
            this.barButtonItemStart.LargeGlyph = Resources.Start;
            this.barButtonItemStart.Name = "barButtonItemStart";
            this.barButtonItemStart.ItemClick += new ItemClickEventHandler(this.barButtonItemStart_ItemClick);
            this.barButtonItemSave.ActAsDropDown = true;
            this.barButtonItemSave.ButtonStyle = BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemSave, "barButtonItemSave");
            this.barButtonItemSave.DropDownControl = this.popupMenu;
            this.barButtonItemSave.Id = 1;
            this.barButtonItemSave.LargeGlyph = Resources.Save;
            this.barButtonItemSave.Name = "barButtonItemSave";
            this.popupMenu.ItemLinks.Add(this.barButtonItemText);
            this.popupMenu.ItemLinks.Add(this.barButtonItemExcel);
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.Ribbon = this.ribbonControl;
            resources.ApplyResources(this.barButtonItemText, "barButtonItemText");
            this.barButtonItemText.Id = 37;
            this.barButtonItemText.Name = "barButtonItemText";
            this.barButtonItemText.ItemClick += new ItemClickEventHandler(this.barButtonItemText_ItemClick);
            resources.ApplyResources(this.barButtonItemExcel, "barButtonItemExcel");
            this.barButtonItemExcel.Id = 39;
            this.barButtonItemExcel.Name = "barButtonItemExcel";
            this.barButtonItemExcel.ItemClick += new ItemClickEventHandler(this.barButtonItemExcel_ItemClick);
            resources.ApplyResources(this.barButtonItemClear, "barButtonItemClear");
            this.barButtonItemClear.Id = 2;
            this.barButtonItemClear.LargeGlyph = Resources.Trash;
            this.barButtonItemClear.Name = "barButtonItemClear";
            this.barButtonItemClear.ItemClick += new ItemClickEventHandler(this.barButtonItemClear_ItemClick);
            resources.ApplyResources(this.barButtonItemSettings, "barButtonItemSettings");
            this.barButtonItemSettings.Id = 4;
            this.barButtonItemSettings.LargeGlyph = Resources.Settings;
            this.barButtonItemSettings.Name = "barButtonItemSettings";
            this.barButtonItemSettings.ItemClick += new ItemClickEventHandler(this.barButtonItemSettings_ItemClick);
            resources.ApplyResources(this.barButtonItemHelpHelp, "barButtonItemHelpHelp");
            this.barButtonItemHelpHelp.Id = 6;
            this.barButtonItemHelpHelp.Name = "barButtonItemHelpHelp";
            resources.ApplyResources(this.barButtonItemHelpFAQ, "barButtonItemHelpFAQ");
            this.barButtonItemHelpFAQ.Id = 7;
            this.barButtonItemHelpFAQ.Name = "barButtonItemHelpFAQ";
            resources.ApplyResources(this.barButtonItemHelpHome, "barButtonItemHelpHome");
            this.barButtonItemHelpHome.Id = 8;
            this.barButtonItemHelpHome.Name = "barButtonItemHelpHome";
            this.barStaticItemState.Id = 17;
            this.barStaticItemState.Name = "barStaticItemState";
            this.barStaticItemState.TextAlignment = StringAlignment.Near;
            resources.ApplyResources(this.barButtonItemHelpBuyNow, "barButtonItemHelpBuyNow");
            this.barButtonItemHelpBuyNow.Id = 21;
            this.barButtonItemHelpBuyNow.Name = "barButtonItemHelpBuyNow";
            resources.ApplyResources(this.barButtonItemHelpRegistration, "barButtonItemHelpRegistration");
            this.barButtonItemHelpRegistration.Id = 22;
            this.barButtonItemHelpRegistration.Name = "barButtonItemHelpRegistration";
            this.barEditItemFoundEmailsCount.Alignment = BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barEditItemFoundEmailsCount, "barEditItemFoundEmailsCount");
            this.barEditItemFoundEmailsCount.Edit = this.repositoryItemTextEdit2;
            this.barEditItemFoundEmailsCount.EditValue = 0;
            this.barEditItemFoundEmailsCount.Id = 24;
            this.barEditItemFoundEmailsCount.Name = "barEditItemFoundEmailsCount";
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.ReadOnly = true;
            resources.ApplyResources(this.barButtonItemLoadUrl, "barButtonItemLoadUrl");
            this.barButtonItemLoadUrl.Id = 25;
            this.barButtonItemLoadUrl.LargeGlyph = Resources.Load;
            this.barButtonItemLoadUrl.Name = "barButtonItemLoadUrl";
            this.barButtonItemLoadUrl.ItemClick += new ItemClickEventHandler(this.barButtonItemLoadUrl_ItemClick);
            resources.ApplyResources(this.barButtonItemClearUrl, "barButtonItemClearUrl");
            this.barButtonItemClearUrl.Id = 26;
            this.barButtonItemClearUrl.LargeGlyph = Resources.SE;
            this.barButtonItemClearUrl.Name = "barButtonItemClearUrl";
            this.barButtonItemClearUrl.ItemClick += new ItemClickEventHandler(this.barButtonItemClearUrl_ItemClick);
            this.barEditItemProcessedUrlsCount.Alignment = BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barEditItemProcessedUrlsCount, "barEditItemProcessedUrlsCount");
            this.barEditItemProcessedUrlsCount.Edit = this.repositoryItemTextEdit5;
            this.barEditItemProcessedUrlsCount.Id = 34;
            this.barEditItemProcessedUrlsCount.Name = "barEditItemProcessedUrlsCount";
            resources.ApplyResources(this.repositoryItemTextEdit5, "repositoryItemTextEdit5");
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            this.repositoryItemTextEdit5.ReadOnly = true;
            this.barStaticItem2.Alignment = BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItem2, "barStaticItem2");
            this.barStaticItem2.Id = 35;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = StringAlignment.Near;
            this.barEditItemTotalUrlsCount.Alignment = BarItemLinkAlignment.Right;
            this.barEditItemTotalUrlsCount.Edit = this.repositoryItemTextEdit6;
            this.barEditItemTotalUrlsCount.Id = 36;
            this.barEditItemTotalUrlsCount.Name = "barEditItemTotalUrlsCount";
            resources.ApplyResources(this.repositoryItemTextEdit6, "repositoryItemTextEdit6");
            this.repositoryItemTextEdit6.Name = "repositoryItemTextEdit6";
            this.repositoryItemTextEdit6.ReadOnly = true;
            resources.ApplyResources(this.ribbonPageCategory1, "ribbonPageCategory1");
            this.ribbonPageCategory1.Name = "ribbonPageCategory1";
            this.ribbonPage1.Groups.AddRange(new RibbonPageGroup[] { this.ribbonPageGroup1 });
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemStart);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSave);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemClear);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemLoadUrl, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemClearUrl);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSettings, true);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.repositoryItemButtonEdit1.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.BorderStyle = BorderStyles.NoBorder;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            resources.ApplyResources(this.repositoryItemButtonEdit2, "repositoryItemButtonEdit2");
            this.repositoryItemButtonEdit2.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            resources.ApplyResources(this.repositoryItemTextEdit4, "repositoryItemTextEdit4");
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItemState);
            this.ribbonStatusBar.ItemLinks.Add(this.barEditItemProcessedUrlsCount, true);
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItem2);
            this.ribbonStatusBar.ItemLinks.Add(this.barEditItemTotalUrlsCount);
            this.ribbonStatusBar.ItemLinks.Add(this.barEditItemFoundEmailsCount);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            resources.ApplyResources(this.gridColumnUrl, "gridColumnUrl");
            this.gridColumnUrl.FieldName = "Url";
            this.gridColumnUrl.Name = "gridColumnUrl";
            this.gridViewUrlList.Columns.AddRange(new GridColumn[] { this.gridColumnNumber, this.gridColumnUrl, this.gridColumnName, this.gridColumnEmail });
            this.gridViewUrlList.GridControl = this.gridControlUrlList;
            this.gridViewUrlList.Name = "gridViewUrlList";
            this.gridViewUrlList.OptionsBehavior.Editable = false;
            this.gridViewUrlList.OptionsCustomization.AllowFilter = false;
            this.gridViewUrlList.OptionsView.ShowGroupPanel = false;
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            resources.ApplyResources(this.gridColumnEmail, "gridColumnEmail");
            this.gridColumnEmail.FieldName = "Item";
            this.gridColumnEmail.Name = "gridColumnEmail";
            resources.ApplyResources(this.gridControlUrlList, "gridControlUrlList");
            this.gridControlUrlList.MainView = this.gridViewUrlList;
            this.gridControlUrlList.Name = "gridControlUrlList";
            this.gridControlUrlList.ViewCollection.AddRange(new BaseView[] { this.gridViewUrlList });
            this.panelControlMain.Controls.Add(this.gridControlUrlList);
            this.panelControlMain.Controls.Add(this.panelControlMainTop);
            resources.ApplyResources(this.panelControlMain, "panelControlMain");
            this.panelControlMain.Name = "panelControlMain";
            this.panelControlMainTop.Controls.Add(this.labelControl1);
            this.panelControlMainTop.Controls.Add(this.memoEditUrls);
            resources.ApplyResources(this.panelControlMainTop, "panelControlMainTop");
            this.panelControlMainTop.Name = "panelControlMainTop";
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            resources.ApplyResources(this.memoEditUrls, "memoEditUrls");
            this.memoEditUrls.MenuManager = this.ribbonControl;
            this.memoEditUrls.Name = "memoEditUrls";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.ribbonControl);
            base.Controls.Add(this.panelControlMain);
            base.Controls.Add(this.ribbonStatusBar);
            base.Name = "UrlListSearchBox";
            ((ISupportInitialize) this.ribbonControl).EndInit();
            ((ISupportInitialize) this.popupMenu).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit2).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit5).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit6).EndInit();
            ((ISupportInitialize) this.repositoryItemButtonEdit1).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit1).EndInit();
            ((ISupportInitialize) this.repositoryItemButtonEdit2).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit3).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit4).EndInit();
            ((ISupportInitialize) this.gridViewUrlList).EndInit();
            ((ISupportInitialize) this.gridControlUrlList).EndInit();
            ((ISupportInitialize) this.panelControlMain).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((ISupportInitialize) this.panelControlMainTop).EndInit();
            this.panelControlMainTop.ResumeLayout(false);
            this.panelControlMainTop.PerformLayout();
            ((ISupportInitialize) this.memoEditUrls.Properties).EndInit();
            base.ResumeLayout(false);
        }

        private void InitTotalCount(int totalSitesCount)
        {
            this.barEditItemTotalUrlsCount.EditValue = totalSitesCount;
        }

        /// <summary>
        /// The memo text is replaced only when the dialog returns OK; cancelling leaves it
        /// unchanged.
        /// </summary>
        private void LoadUrls()
        {
            string fileName = string.Empty;
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                fileName = dialog.FileName;
                this.memoEditUrls.Text = TextFile.ReadFromFile(fileName);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Each row is exported as three strings, Item, Name and Url, without the Number column, so
        /// the output does not match the four-entry layout that Bind reads.
        /// </summary>
        private void Save(ExportType type)
        {
            ExportWizard wizard = new ExportWizard(m.columnsUrl);
            ArrayList list = new ArrayList();
            foreach (DataRow row in this.dtUrlListEmails.Rows)
            {
                list.Add(new string[] { row["Item"].ToString(), row["Name"].ToString(), row["Url"].ToString() });
            }
            wizard.Open(list, SaveSource.UrlsList, type);
        }

        /// <summary>
        /// Parsing runs synchronously on the calling worker thread. Results reach the grid only
        /// through the static UrlListSearch events wired in Init.
        /// </summary>
        private void ScanUrl(string url)
        {
            UrlListSearch search = new UrlListSearch(url);
            search.ParseSingleUrl();
        }

        /// <summary>
        /// Runs on the background thread. Empty entries produced by consecutive delimiters are
        /// skipped, and the total shown comes from StringTools.CalculateArrayCount instead of the
        /// raw array length.
        /// </summary>
        public void ScanUrlList()
        {
            // The memo belongs to the UI thread, so its text is read there.
            string[] urls = ((string)this.Invoke(new Func<string>(() => this.memoEditUrls.Text))).Split(m.delimArray);
            // The total count is set through Invoke because the status bar belongs to the UI
            // thread.
            this.Invoke(new VoidIntegerDelegate(this.InitTotalCount), new object[] { StringTools.CalculateArrayCount(urls) });
            for (int i = 0; i < urls.Length; i++)
            {
                if (urls[i].Length != 0)
                {
                    this.ScanUrl(urls[i]);
                }
            }
            Dialogs.Information(messages.Search_is_completed_);
            // After the completion message, the ribbon is reset to the stopped state on the UI
            // thread.
            this.ThreadSafeStop();
        }

        private void Start()
        {
            this.ClearData();
            this.barButtonItemStart.Caption = "Stop";
            this.barButtonItemStart.LargeGlyph = Resources.Stop;
            this.barButtonItemSave.Enabled = false;
        }

        /// <summary>
        /// Also called from the UI thread through onStopDelegate when the worker finishes. It
        /// re-enables Save, which Start had disabled for the duration of the scan.
        /// </summary>
        public void Stop()
        {
            this.barStaticItemState.Caption = "";
            this.barButtonItemStart.Caption = m.strStartSearch;
            this.barButtonItemStart.LargeGlyph = Resources.Start;
            this.barButtonItemSave.Enabled = true;
        }

        /// <summary>
        /// Invoke blocks the worker until the UI thread has run the handler. Any exception, such as
        /// one raised when the control can no longer accept Invoke, is discarded and the update is
        /// lost.
        /// </summary>
        private void ThreadChangedProcessedUrl()
        {
            try
            {
                this.Invoke(this.onProcessedUrl);
            }
            catch (Exception)
            {
            }
        }

        private void ThreadChangedState(string state)
        {
            try
            {
                this.Invoke(this.onUpdateStateDelegate, new object[] { state });
            }
            catch (Exception)
            {
            }
        }

        private void ThreadSafeStop()
        {
            try
            {
                this.Invoke(this.onStopDelegate);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only email, name and source are passed on; depth, searchEngineName and i are ignored by
        /// this panel.
        /// </summary>
        private void ThreadSafeUpdate(string email, string name, string source, int depth, string searchEngineName, int i)
        {
            try
            {
                this.Invoke(this.onUpdateViewDelegate, new object[] { email, name, source });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Increments the field and shows the new value in a single step, so the first processed
        /// URL displays 1.
        /// </summary>
        private void Update_ProcessedUrlCount()
        {
            this.barEditItemProcessedUrlsCount.EditValue = ++this.processedUrlsCount;
        }

        private void Update_State(string state)
        {
            this.barStaticItemState.Caption = state;
        }

        /// <summary>
        /// These delegate types let Invoke carry calls from the worker thread to the matching
        /// UI-thread handlers.
        /// </summary>
        private delegate void OnStopDelegate();

        private delegate void OnUpdateStateDelegate(string state);

        private delegate void OnUpdateViewDelegate(string email, string name, string source);
    }
}
