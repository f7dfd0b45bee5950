/*
 * Scans one file or a whole folder tree for e-mail addresses on a background thread and shows each
 * new address in a grid bound to an in-memory DataTable. The Start button's caption drives a
 * start, pause and continue cycle that creates, suspends and resumes the worker thread, and Stop
 * aborts it. The worker reads files by mask and drops addresses that are excluded or already in
 * m.EmailsPC. It sends each new address and each finished file back to the UI thread through
 * delegates that Init sets up, so Init must run before any scan. Add_Email numbers the rows,
 * updates the counters and triggers periodic auto-saves, and Save passes the rows to an export
 * wizard.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Threading;
using System.Data;
using System.ComponentModel;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing;

namespace EmailExtractor
{
    /// <summary>
    /// PCSearchBox.
    /// </summary>
    public class PCSearchBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backs the grid through its DefaultView and holds the columns Number, Email, Name and
        /// File that Init adds.
        /// </summary>
        private DataTable dtPCEmails = new DataTable();
        /// <summary>
        /// Multiplier for the next auto-save threshold. It starts at 1, rises after each auto-save
        /// and is reset by ClearData.
        /// </summary>
        int countAutoSaving = 1;

        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStart;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClear;
        private DevExpress.XtraEditors.PanelControl panelControlMainTop;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEditPath;
        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private DevExpress.XtraGrid.GridControl gridControlPC;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPC;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmail;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFile;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItemProcessedFilesCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarEditItem barEditItemFoundEmailsCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSelectFile;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSelectFolder;
        private PopupMenu popupMenu;
        private BarButtonItem barButtonItemText;
        private BarButtonItem barButtonItemExcel;
        private BarButtonItem barButtonItemStop;
        private IContainer components;

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The grid columns' FieldName values must match the DataTable column names added in Init,
        /// or the cells stay empty. Stop starts disabled, and Save is a drop-down that opens
        /// popupMenu with the Text and Excel export items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PCSearchBox));
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItemStart = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemText = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClear = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemProcessedFilesCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItemFoundEmailsCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonItemSelectFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSelectFolder = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemStop = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelControlMainTop = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEditPath = new DevExpress.XtraEditors.TextEdit();
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            this.gridControlPC = new DevExpress.XtraGrid.GridControl();
            this.gridViewPC = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFile = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainTop)).BeginInit();
            this.panelControlMainTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPC)).BeginInit();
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
            this.barEditItemProcessedFilesCount,
            this.barEditItemFoundEmailsCount,
            this.barButtonItemSelectFile,
            this.barButtonItemSelectFolder,
            this.barButtonItemText,
            this.barButtonItemExcel,
            this.barButtonItemStop});
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.MaxItemId = 17;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3});
            this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // barButtonItemStart
            // 
            resources.ApplyResources(this.barButtonItemStart, "barButtonItemStart");
            this.barButtonItemStart.Id = 0;
            this.barButtonItemStart.LargeGlyph = Properties.Resources.Start;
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
            this.barButtonItemSave.LargeGlyph = Properties.Resources.Save;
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
            this.barButtonItemText.Id = 12;
            this.barButtonItemText.Name = "barButtonItemText";
            this.barButtonItemText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemText_ItemClick);
            // 
            // barButtonItemExcel
            // 
            resources.ApplyResources(this.barButtonItemExcel, "barButtonItemExcel");
            this.barButtonItemExcel.Id = 13;
            this.barButtonItemExcel.Name = "barButtonItemExcel";
            this.barButtonItemExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExcel_ItemClick);
            // 
            // barButtonItemClear
            // 
            resources.ApplyResources(this.barButtonItemClear, "barButtonItemClear");
            this.barButtonItemClear.Id = 2;
            this.barButtonItemClear.LargeGlyph = Properties.Resources.Trash;
            this.barButtonItemClear.Name = "barButtonItemClear";
            this.barButtonItemClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClear_ItemClick);
            // 
            // barEditItemProcessedFilesCount
            // 
            this.barEditItemProcessedFilesCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barEditItemProcessedFilesCount, "barEditItemProcessedFilesCount");
            this.barEditItemProcessedFilesCount.Edit = this.repositoryItemTextEdit2;
            this.barEditItemProcessedFilesCount.Id = 7;
            this.barEditItemProcessedFilesCount.Name = "barEditItemProcessedFilesCount";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.ReadOnly = true;
            // 
            // barEditItemFoundEmailsCount
            // 
            this.barEditItemFoundEmailsCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barEditItemFoundEmailsCount, "barEditItemFoundEmailsCount");
            this.barEditItemFoundEmailsCount.Edit = this.repositoryItemTextEdit3;
            this.barEditItemFoundEmailsCount.Id = 8;
            this.barEditItemFoundEmailsCount.Name = "barEditItemFoundEmailsCount";
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit3.ReadOnly = true;
            // 
            // barButtonItemSelectFile
            // 
            resources.ApplyResources(this.barButtonItemSelectFile, "barButtonItemSelectFile");
            this.barButtonItemSelectFile.Id = 10;
            this.barButtonItemSelectFile.LargeGlyph = Properties.Resources.@file;
            this.barButtonItemSelectFile.Name = "barButtonItemSelectFile";
            this.barButtonItemSelectFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSelectFile_ItemClick);
            // 
            // barButtonItemSelectFolder
            // 
            resources.ApplyResources(this.barButtonItemSelectFolder, "barButtonItemSelectFolder");
            this.barButtonItemSelectFolder.Id = 11;
            this.barButtonItemSelectFolder.LargeGlyph = Properties.Resources.folder;
            this.barButtonItemSelectFolder.Name = "barButtonItemSelectFolder";
            this.barButtonItemSelectFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSelectFolder_ItemClick);
            // 
            // barButtonItemStop
            // 
            resources.ApplyResources(this.barButtonItemStop, "barButtonItemStop");
            this.barButtonItemStop.Enabled = false;
            this.barButtonItemStop.Id = 14;
            this.barButtonItemStop.LargeGlyph = Properties.Resources.Stop;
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
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSelectFile, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSelectFolder);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemProcessedFilesCount);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemFoundEmailsCount);
            resources.ApplyResources(this.ribbonStatusBar1, "ribbonStatusBar1");
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl;
            // 
            // panelControlMainTop
            // 
            this.panelControlMainTop.Controls.Add(this.labelControl1);
            this.panelControlMainTop.Controls.Add(this.textEditPath);
            resources.ApplyResources(this.panelControlMainTop, "panelControlMainTop");
            this.panelControlMainTop.Name = "panelControlMainTop";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // textEditPath
            // 
            resources.ApplyResources(this.textEditPath, "textEditPath");
            this.textEditPath.MenuManager = this.ribbonControl;
            this.textEditPath.Name = "textEditPath";
            // 
            // panelControlMain
            // 
            this.panelControlMain.Controls.Add(this.gridControlPC);
            this.panelControlMain.Controls.Add(this.ribbonStatusBar1);
            resources.ApplyResources(this.panelControlMain, "panelControlMain");
            this.panelControlMain.Name = "panelControlMain";
            // 
            // gridControlPC
            // 
            resources.ApplyResources(this.gridControlPC, "gridControlPC");
            this.gridControlPC.MainView = this.gridViewPC;
            this.gridControlPC.MenuManager = this.ribbonControl;
            this.gridControlPC.Name = "gridControlPC";
            this.gridControlPC.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPC});
            // 
            // gridViewPC
            // 
            this.gridViewPC.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnNumber,
            this.gridColumnEmail,
            this.gridColumnName,
            this.gridColumnFile});
            this.gridViewPC.GridControl = this.gridControlPC;
            this.gridViewPC.Name = "gridViewPC";
            this.gridViewPC.OptionsBehavior.Editable = false;
            this.gridViewPC.OptionsCustomization.AllowFilter = false;
            this.gridViewPC.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnNumber
            // 
            resources.ApplyResources(this.gridColumnNumber, "gridColumnNumber");
            this.gridColumnNumber.FieldName = "Number";
            this.gridColumnNumber.Name = "gridColumnNumber";
            // 
            // gridColumnEmail
            // 
            resources.ApplyResources(this.gridColumnEmail, "gridColumnEmail");
            this.gridColumnEmail.FieldName = "Email";
            this.gridColumnEmail.Name = "gridColumnEmail";
            // 
            // gridColumnName
            // 
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            // 
            // gridColumnFile
            // 
            resources.ApplyResources(this.gridColumnFile, "gridColumnFile");
            this.gridColumnFile.FieldName = "File";
            this.gridColumnFile.Name = "gridColumnFile";
            // 
            // PCSearchBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlMain);
            this.Controls.Add(this.panelControlMainTop);
            this.Controls.Add(this.ribbonControl);
            this.Name = "PCSearchBox";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainTop)).EndInit();
            this.panelControlMainTop.ResumeLayout(false);
            this.panelControlMainTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPC)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        
        #region windows
        /// <summary>
        /// Running row number and processed-file total, both written only on the UI thread and
        /// zeroed by ClearData.
        /// </summary>
        private int number;
        private int processedFilesCount;
        #endregion

        #region			--- Код констуктора и клавиш ---
        /// <summary>
        /// Array of file masks to search on.
        /// </summary>
        private string[] FileMasks = new string[] 
        { 
            "*.txt", "*.csv", "*.xls", "*.doc", "*.htm", "*.html", "*.xml", "*.eml", "*.docx" 
        };

        /// <summary>
        /// PCSearchBox.
        /// </summary>
        public PCSearchBox()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Init.
        /// </summary>
        public void Init()
        {
            // Call this once before any scan or Bind. A second call throws, because the DataTable
            // refuses duplicate column names.
            onUpdateDelegatePC += new OnUpdateDelegatePC(Add_Email);
            StopPCDelegate = new VoidDelegate(StopPC);
            CountProcessedFilesDelegate = new VoidDelegate(UpdateProcessedFilesCount);

            dtPCEmails.Columns.Add("Number", Type.GetType("System.Int32"));
            dtPCEmails.Columns.Add("Email", Type.GetType("System.String"));
            dtPCEmails.Columns.Add("Name", Type.GetType("System.String"));
            dtPCEmails.Columns.Add("File", Type.GetType("System.String"));
            // Binding to DefaultView makes every row added later appear in the grid without
            // rebinding.
            gridControlPC.DataSource = dtPCEmails.DefaultView;
        }

        #region			--- Link ---

        private delegate void OnUpdateDelegatePC(string name, string email, string source);
        private delegate void OnUpdateDelegateState(string strState);
        private delegate void VoidDelegate();
        private OnUpdateDelegatePC onUpdateDelegatePC;
        private VoidDelegate StopPCDelegate;
        private VoidDelegate CountProcessedFilesDelegate;

        #endregion

        /// <summary>
        /// Bind.
        /// </summary>
        /// <param name="dataArray"></param>
        public void Bind(ArrayList dataArray)
        {
            // Each element must be a string array of number, email, name and file in that order.
            // Index 0 must parse as an integer, or Convert.ToInt32 throws.
            for (int i = 0; i < dataArray.Count; i++)
            {
                int rowNumber = Convert.ToInt32(((string[])dataArray[i])[0]);
                string email = ((string[])dataArray[i])[1];
                string name = ((string[])dataArray[i])[2];
                string filename = ((string[])dataArray[i])[3];

                this.dtPCEmails.Rows.Add(rowNumber, email, name, filename);
            }
        }
        /// <summary>
        /// Add_Email.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="email"></param>
        /// <param name="filename"></param>
        private void Add_Email(string name, string email, string filename)
        {
            // The number is raised before the add, so a row that fails to insert still uses up its
            // number.
            this.number++;
            try
            {
                this.dtPCEmails.Rows.Add(this.number, email, name, filename);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0} {1}\r\n{2} {1}{3}{4}", Properties.messages.Error_, ex.Message, Properties.messages.Data_, email, filename));
            }

            // Pumps pending messages so the grid repaints and the Pause and Stop buttons keep
            // responding while the worker sends a burst of addresses.
            Application.DoEvents();

            barEditItemFoundEmailsCount.EditValue = this.number;

            // Integer division reaches exactly 1 only when the row count hits the current
            // threshold. With autoSaveNumber 100, the first save happens at 100 rows (100/100),
            // and the counter then moves to 2, so rows 101 to 199 give 0 and the next save comes
            // at 200 (200/200). Trial registrations never auto-save.
            if (m.Settings.isAutoSave && !m.Registration.IsTrial &&
                (this.dtPCEmails.Rows.Count / (m.Settings.autoSaveNumber * this.countAutoSaving)) == 1)
            {
                countAutoSaving++;
                TextFile.SaveDataTableToFile(files.AutoSavingFile, dtPCEmails, 4);
            }
        }

        /// <summary>
        /// StopPC.
        /// </summary>
        public void StopPC()
        {
            // Restoring the start caption matters because the Start handler picks its action by
            // comparing captions, so the next click begins a fresh scan.
            UpdateButtonState(m.strStartSearch);
            barButtonItemStart.LargeGlyph = Properties.Resources.Start;
            EnableButtons(true);
        }
        /// <summary>
        /// EnableButtons.
        /// </summary>
        /// <param name="status"></param>
        private void EnableButtons(bool status)
        {
            // Stop is always the opposite of the rest. During a scan only Start (acting as Pause
            // or Continue) and Stop stay usable.
            barButtonItemStop.Enabled = !status;
            barButtonItemSave.Enabled = status;
            barButtonItemClear.Enabled = status;
            barButtonItemSelectFile.Enabled = status;
            barButtonItemSelectFolder.Enabled = status;
        }
        public void UpdateProcessedFilesCount()
        {
            // Runs on the UI thread through CountProcessedFilesDelegate, once for every file
            // handed to GetEmailsFromFile.
            barEditItemProcessedFilesCount.EditValue = ++processedFilesCount;
        }

        #endregion
        #region			--- Меню ---

        /// <summary>
        /// Start.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItemStart_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The current caption is the only scan state. Start leads to Pause, Pause leads to
            // Continue, and Continue leads back to Pause, so these captions must stay distinct
            // from one another.
            if (barButtonItemStart.Caption.Trim() == m.strStartSearch.Trim())
            {
                UpdateButtonState(m.StrPauseSearch);
                barButtonItemStart.LargeGlyph = Properties.Resources.Pause;

                // Start clears earlier results and reads the path before the thread exists, so the
                // worker only ever sees the new m.Path.
                Start();

                m.threadPC = new Thread(new ThreadStart(RunPC));
                m.threadPC.Name = "ScanPC";
                // As a background thread it does not keep the process alive when the window
                // closes. The copied UI culture makes resource messages shown from the worker use
                // the same language as the interface.
                m.threadPC.IsBackground = true;
                m.threadPC.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                m.threadPC.Start();
            }
            else if (barButtonItemStart.Caption.Trim() == m.StrPauseSearch.Trim())
            {
                // Suspending freezes the worker wherever it is, and the thread object stays in
                // m.threadPC so Continue or Stop can reach it later.
                m.threadPC.Suspend();
                
                this.Invoke(new OnUpdateDelegateState(UpdateButtonState), m.StrContinueSearch);
                barButtonItemStart.LargeGlyph = Properties.Resources.Play;
            }
            else if (barButtonItemStart.Caption.Trim() == m.StrContinueSearch.Trim())
            {
                this.Invoke(new OnUpdateDelegateState(UpdateButtonState), m.StrPauseSearch);
                barButtonItemStart.LargeGlyph = Properties.Resources.Pause;

                m.threadPC.Resume();
            }
        }
        private void UpdateButtonState(string state)
        {
            barButtonItemStart.Caption = state;
        }
        private void barButtonItemStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The buttons are reset first so the interface returns to idle even if the thread has
            // already finished.
            this.Invoke(StopPCDelegate);

            if (m.threadPC != null)
            {
                // A suspended thread is resumed before Abort so that the abort reaches a running
                // thread.
                if ((m.threadPC.ThreadState & ThreadState.Suspended) == ThreadState.Suspended)
                {
                    m.threadPC.Resume();
                }

                m.threadPC.Abort();
            }
        }

        /// <summary>
        /// Start.
        /// </summary>
        private void Start()
        {
            // Clearing runs first so the row numbers, counters and seen addresses all start from
            // zero for this scan.
            ClearData();
            m.Path = textEditPath.Text.Trim();

            EnableButtons(false);
        }
        /// <summary>
        /// ClearData.
        /// </summary>
        private void ClearData()
        {
            m.EmailsPC.Clear();
            number = 0;
            processedFilesCount = 0;
            dtPCEmails.Rows.Clear();
            countAutoSaving = 1;
            TextFile.SaveToFile(files.SettingsLogFile, "pc");
            TextFile.SaveToFile(files.AutoSavingFile, "");

            barEditItemFoundEmailsCount.EditValue = 0;
            barEditItemProcessedFilesCount.EditValue = 0;
        }
        /// <summary>
        /// RunPC.
        /// </summary>
        public void RunPC()
        {
            bool isFile = false;

            // Any path that is not an existing file goes to SearchFolder, including a folder path
            // or a path that does not exist; an empty path names no folder, so nothing is read.
            if (File.Exists(m.Path))
            {
                isFile = true;
            }

            if (isFile)
            {
                GetEmailsFromFile(m.Path);
            }
            else if (m.Path.Length > 0)
            {
                SearchFolder(m.Path);
            }

            // This runs only if the scan ends without an abort, because Stop aborts the thread
            // before it gets here.
            Dialogs.Information(Properties.messages.Search_is_completed_);
            this.Invoke(StopPCDelegate);
        }

        /// <summary>
        /// SearchFolder.
        /// </summary>
        /// <param name="folder"></param>
        private void SearchFolder(string folder)
        {
            DirectoryInfo dir = new DirectoryInfo(folder);

            // Files are collected one mask at a time. On Windows a three-letter extension mask also
            // matches longer extensions that begin with it ("*.htm" gives .html files), unlike
            // Mono, so only the files whose extension is the mask's own are read; .docx files come
            // from their own mask, and GetEmailsFromFile sends those to DocxParser.
            foreach (string FileMask in FileMasks)
            {
                #region Getting files
                FileInfo[] files;
                try
                {
                    files = dir.GetFiles(FileMask);
                }
                catch (Exception)
                {
                    // If GetFiles throws for any mask, the whole folder is given up, including its
                    // remaining masks and all of its subfolders.
                    return;
                }
                #endregion

                foreach (FileInfo fileItem in files)
                {
                    if (string.Equals("*" + fileItem.Extension, FileMask, StringComparison.OrdinalIgnoreCase))
                        GetEmailsFromFile(fileItem.FullName);
                }
            }

            DirectoryInfo[] directories = dir.GetDirectories();
            foreach (DirectoryInfo directoryItem in directories)
            {
                // Recursion goes depth-first. A folder's own files are all read before any of its
                // subfolders are entered.
                SearchFolder(directoryItem.FullName);
            }
        }
        /// <summary>
        /// SelectFile.
        /// </summary>
        private void SelectFile()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textEditPath.Text = dialog.FileName;
            }

            // The dialog is disposed whether or not the user confirmed. Cancelling leaves the path
            // box unchanged.
            dialog.Dispose();
        }
        /// <summary>
        /// SelectDir.
        /// </summary>
        private void SelectDir()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textEditPath.Text = dialog.SelectedPath;
            }

            dialog.Dispose();
        }
        #endregion

        #region			--- Процесс Поиска PC ---

        /// <summary>
        /// Find emails in file.
        /// </summary>
        /// <param name="path"></param>
        private void GetEmailsFromFile(string path)
        {
            ArrayList emails = new ArrayList();

            // A .docx suffix in any letter case goes through DocxParser, and every other file is
            // read by TextFile.
            if (path.EndsWith(".docx", StringComparison.OrdinalIgnoreCase))
            {
                DocxParser docxParser = new DocxParser(path);
                emails = TextFile.GetEmailsFromText(docxParser.ExtractText());
            }
            else
            {
                try
                {
                    emails = TextFile.GetEmailsToArrayList(path);
                }
                catch (Exception ex)
                {
                    // A file that can't be read, e.g. one locked by another program, gives no
                    // addresses, as an unreadable Word document does.
                    ExMgr.Alert(ex);
                }
            }
            int i = 0;
            foreach (string email in emails)
            {
                // An address is reported only once per scan across all files, because m.EmailsPC
                // collects every address already passed on. The Name field is always sent as an
                // empty string.
                if (!Settings.IsExcludedEmail(email) && !m.EmailsPC.Contains(email))
                {
                    m.EmailsPC.Add(email);
                    ThreadSafeUpdatePC("", email, path);
                    i++;
                    if (i > 100) { i = 0; }
                }
            }

            // Every file counts as processed, including files where no address was found.
            ThreadSafeCountProcessedFiles();
        }
       
        /// <summary>
        /// Try to invoke proccess.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="email"></param>
        /// <param name="source"></param>
        public void ThreadSafeUpdatePC(string name, string email, string source)
        {
            try
            {
                // Invoke blocks the worker until Add_Email finishes on the UI thread. Any
                // exception, including one thrown inside the handler, is swallowed so the scan
                // goes on.
                this.Invoke(this.onUpdateDelegatePC, new object[] { name, email, source });
            }
            catch (Exception)
            {
            }
        }
        public void ThreadSafeCountProcessedFiles()
        {
            try
            {
                this.Invoke(this.CountProcessedFilesDelegate);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// barButtonItemClear_ItemClick.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItemClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clearing is allowed only while no scan runs, because EnableButtons disables this
            // button during a scan.
            ClearData();
        }
        /// <summary>
        /// barButtonItemSelectFile_ItemClick.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItemSelectFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SelectFile();
        }
        /// <summary>
        /// barButtonItemSelectFolder_ItemClick.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItemSelectFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SelectDir();
        }

        private void barButtonItemText_ItemClick(object sender, ItemClickEventArgs e)
        {
            Save(ExportType.Text);
        }

        private void barButtonItemExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            Save(ExportType.Excel);
        }

        private void Save(ExportType type)
        {
            // Only Email, Name and File are copied into three-element arrays, so the Number column
            // is never passed to the export wizard.
            ExportWizard exportWizard = new ExportWizard(m.columnsPC);

            ArrayList array = new ArrayList();
            foreach (DataRow dr in this.dtPCEmails.Rows)
            {
                array.Add(new string[] 
                { 
                    dr["Email"].ToString(), 
                    dr["Name"].ToString(), 
                    dr["File"].ToString()
                });
            }

            exportWizard.Open(array, SaveSource.PC, type);
        }
    }
}
