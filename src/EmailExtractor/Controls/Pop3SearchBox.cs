/*
 * Hosts a POP3 scan: a list of accounts on the left, the addresses found on the right, and a
 * ribbon that starts, pauses, resumes and stops a worker thread running EmailEngine.Open. The
 * engine raises its events on that worker thread, and each handler marshals them through Invoke to
 * a private delegate that updates the grid and the status-bar counters on the UI thread. The
 * focused account row drives _currentAccount, which the email list, export, edit and remove
 * actions all read. Init must run once after construction, before any scan, because it wires the
 * engine events and builds both table schemas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Net.Mail;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using EmailExtractor.Network;


namespace EmailExtractor.Controls
{
    public class Pop3SearchBox : UserControl
    {
        /// <summary>
        /// Worker running StartPOP3; it is paused and resumed with Suspend/Resume, and the Stop
        /// button aborts it.
        /// </summary>
        private System.Threading.Thread thread;
        private EmailEngine engine = new EmailEngine();
        /// <summary>
        /// rowIndex, row and _currentAccount together describe the focused account row and are
        /// refreshed by gridViewServers_FocusedRowChanged.
        /// </summary>
        private int rowIndex;
        private DataRow row;
        /// <summary>
        /// Running sequence number for each address reported during a scan; ClearData resets it to
        /// 0.
        /// </summary>
        private int number;
        private int processedEmailsCount;
        private int accountCount;
        /// <summary>
        /// Running total of found addresses summed across SetFoundEmailsCount calls, unlike
        /// accountCount, which counts the calls themselves.
        /// </summary>
        private int foundEmailsCount;
        /// <summary>
        /// Set by Start from the user's answer and passed to engine.Open.
        /// </summary>
        private bool clear_prev_data;
        private Account _currentAccount;
        DataTable dtEmails = new DataTable();
        DataTable dtServersList = new DataTable();
        /// <summary>
        /// Multiplier for the next auto-save threshold: a save happens at autoSaveNumber times this
        /// value, after which it is incremented.
        /// </summary>
        int countAutoSaving = 1;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewEmails;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmail;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAccount;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStart;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClear;
        private DevExpress.XtraBars.BarEditItem barEditItemProcessedEmailsCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarEditItem barEditItemFoundEmailsCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraBars.BarStaticItem barStaticItemAccountState;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumber;
        private DevExpress.XtraBars.BarEditItem barEditItemAccount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraGrid.GridControl gridControlServers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewServers;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddAccount;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEditAccount;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRemoveAccount;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemText;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStop;


        public Pop3SearchBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call once: a second call would subscribe every handler again and add columns that
        /// already exist, which DataTable rejects.
        /// </summary>
        public void Init()
        {
            onSetFoundEmailsCountDelegate += SetFoundEmailsCount;
            onUpdateStateDelegate += UpdateState;
            onUpdateProgressStateDelegate += UpdateProgressState;
            onUpdateListDelegate += UpdateList;
            onCompletedDelegate += Completed;


            engine.ThreadSetFoundEmailsCount += this.engine_ThreadSetFoundEmailsCount;
            engine.ThreadUpdateState += this.engine_ThreadUpdateState;
            engine.ThreadUpdateProgressState += this.engine_ThreadUpdateProgressState;
            engine.ThreadUpdateList += this.engine_ThreadUpdateList;
            engine.Completed += this.engine_ThreadCompleted;

            // Column order must match the array built by GetItem, since rows are added
            // positionally.
            dtServersList.Columns.Add("Active", typeof(bool));
            dtServersList.Columns.Add("ServerName", typeof(string));
            dtServersList.Columns.Add("UserName", typeof(string));
            dtServersList.Columns.Add("AccountObject", typeof(object));

            // Column order must match the arrays built by BindEmailsBox, Bind and UpdateList.
            dtEmails.Columns.Add("Number", System.Type.GetType("System.Int32"));
            dtEmails.Columns.Add("Email", System.Type.GetType("System.String"));
            dtEmails.Columns.Add("Name", System.Type.GetType("System.String"));
            dtEmails.Columns.Add("Account", System.Type.GetType("System.String"));

            gridControl.DataSource = dtEmails.DefaultView;
            gridControlServers.DataSource = dtServersList.DefaultView;

            BindServersList();
        }

        /// <summary>
        /// Rebuilds the account grid from m.Accounts in list order; any exception leaves the rows
        /// added so far and is ignored.
        /// </summary>
        void BindServersList()
        {
            dtServersList.Rows.Clear();

            try
            {
                for (int i = 0; i < m.Accounts.Count; i++)
                {
                    dtServersList.Rows.Add(GetItem(m.Accounts[i]));
                }
            }
            catch (Exception)
            {
            }
        }
        object[] GetItem(Account account)
        {
            return new object[] { account.Checked, account.Host, account.User, account };
        }
        
        #region EngineDelegates
        /// <summary>
        /// Runs on the engine's thread; Invoke blocks it until UpdateList finishes on the UI
        /// thread, and any exception from either is swallowed.
        /// </summary>
        void engine_ThreadUpdateList(MailAddress accountEmail, Account account)
        {
            try
            {
                this.Invoke(onUpdateListDelegate, new object[] { accountEmail, account });
            }
            catch
            {

            }
        }
        void engine_ThreadSetFoundEmailsCount(int emailsCount)
        {
            try
            {
                this.Invoke(onSetFoundEmailsCountDelegate, new object[] { emailsCount });
            }
            catch
            {

            }
        }
        void engine_ThreadUpdateState()
        {
            try
            {
                this.Invoke(onUpdateStateDelegate);
            }
            catch
            {

            }
        }
        void engine_ThreadUpdateProgressState(string state)
        {
            try
            {
                this.Invoke(onUpdateProgressStateDelegate, new object[] { state });
            }
            catch
            {

            }
        }
        /// <summary>
        /// Resets the ribbon to its idle state before telling the user the scan finished.
        /// </summary>
        void Completed()
        {
            Stop();
            Dialogs.Information(Properties.messages.Search_is_completed_);
        }
        void engine_ThreadCompleted(object sender, EventArgs e)
        {
            try
            {
                this.Invoke(onCompletedDelegate);
            }
            catch
            {

            }
        }
        #endregion


        /// <summary>
        /// Shows the focused account's stored addresses numbered from 1; only three values are
        /// supplied, so the Account column stays unset for these rows.
        /// </summary>
        void BindEmailsBox()
        {
            int count = 0;

            dtEmails.Rows.Clear();

            foreach (MailAddress emailAddress in _currentAccount.EmailsList)
            {
                count++;

                dtEmails.Rows.Add(new object[] { count, emailAddress.Address, emailAddress.DisplayName });
            }
        }

        delegate void OnCompleted();
        OnCompleted onCompletedDelegate;

        #region EngineDelegatesHandle

        delegate void OnSetFoundEmailsCountDelegate(int emailsCount);
        OnSetFoundEmailsCountDelegate onSetFoundEmailsCountDelegate;
        /// <summary>
        /// Each call adds one account's total and bumps the account counter, so calls with 5 and
        /// then 3 show 8 found across 2 accounts.
        /// </summary>
        void SetFoundEmailsCount(int totalEmailsCount)
        {
            foundEmailsCount += totalEmailsCount;
            this.barEditItemFoundEmailsCount.EditValue = foundEmailsCount;
            this.barEditItemAccount.EditValue = ++accountCount;
        }

        delegate void OnUpdateStateDelegate();
        OnUpdateStateDelegate onUpdateStateDelegate;
        /// <summary>
        /// Counts one processed message per engine callback.
        /// </summary>
        void UpdateState()
        {
            this.barEditItemProcessedEmailsCount.EditValue = ++processedEmailsCount;
        }
        delegate void OnUpdateProgressStateDelegate(string state);
        OnUpdateProgressStateDelegate onUpdateProgressStateDelegate;

        void UpdateProgressState(string state)
        {
            this.barStaticItemAccountState.Caption = state;
        }
        /// <summary>
        /// Each element must be a string array of number, email, name and account; Convert.ToInt32
        /// throws if the first entry is not numeric.
        /// </summary>
        public void Bind(ArrayList dataArray)
        {
            for (int i = 0; i < dataArray.Count; i++)
            {
                int num = Convert.ToInt32(((string[])dataArray[i])[0]);
                string email = ((string[])dataArray[i])[1];
                string name = ((string[])dataArray[i])[2];
                string account = ((string[])dataArray[i])[3];

                dtEmails.Rows.Add(new object[] { num, email, name, account });
            }
        }

        delegate void OnUpdateListDelegate(MailAddress mailAddress, Account account);
        OnUpdateListDelegate onUpdateListDelegate;
        void UpdateList(MailAddress mailAddress, Account account)
        {
            try
            {
                number++;
                // The Account column takes the user of the account the engine found the address in.
                dtEmails.Rows.Add(new object[] { number, mailAddress.Address, mailAddress.DisplayName, account.User });
            }
            catch (Exception)
            {
            }
            // Lets the UI repaint and handle clicks while the worker keeps sending addresses.
            Application.DoEvents();

            //Automatic result saving
            if (m.Settings.isAutoSave)
            {
                if (!m.Registration.IsTrial)
                {
                    // Integer division makes this true only in the band between one threshold and
                    // the next multiple. With autoSaveNumber 100: at 100 rows 100/100 is 1, so it
                    // saves and the multiplier becomes 2; at 150 rows 150/200 is 0; at 200 rows
                    // 200/200 is 1 again.
                    if (dtEmails.Rows.Count / (m.Settings.autoSaveNumber * countAutoSaving) == 1)
                    {
                        countAutoSaving++;

                        // Rewrites the auto-save file with all current rows, four columns each.
                        TextFile.SaveDataTableToFile(files.AutoSavingFile, dtEmails, 4);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The button caption is the state: Start becomes Pause, Pause becomes Continue, and
        /// Continue returns to Pause. Only Stop or Completed restores Start, and captions are
        /// compared after trimming.
        /// </summary>
        private void barButtonItemStart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            #region Start
            if (this.barButtonItemStart.Caption.Trim() == m.strStartSearch.Trim())
            {
                UpdateButtonState(m.StrPauseSearch);
                this.barButtonItemStart.LargeGlyph = global::EmailExtractor.Properties.Resources.Pause;

                // Start runs first so the clear-results question and ClearData finish before the
                // worker begins reading clear_prev_data.
                Start();
                thread = new Thread(new ThreadStart(StartPOP3));
                thread.Name = "ScanPOP3";
                thread.IsBackground = true;
                // The worker inherits the UI culture, so any text it produces matches the
                // interface language.
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                thread.Start();
            }
            #endregion

            #region Pause
            else if (this.barButtonItemStart.Caption.Trim() == m.StrPauseSearch.Trim())
            {
                thread.Suspend();
                UpdateButtonState(m.StrContinueSearch);

                this.barButtonItemStart.LargeGlyph = global::EmailExtractor.Properties.Resources.Play;
            }
            #endregion

            #region Continue
            else if (this.barButtonItemStart.Caption.Trim() == m.StrContinueSearch.Trim())
            {
                // Already on the UI thread, so Invoke just calls UpdateButtonState synchronously
                // through a delegate of matching signature.
                this.Invoke(new OnUpdateProgressStateDelegate(UpdateButtonState), new object[] { m.StrPauseSearch });
                this.barButtonItemStart.LargeGlyph = global::EmailExtractor.Properties.Resources.Pause;
                thread.Resume();
            }
            #endregion
        }

        void UpdateButtonState(string state)
        {
            this.barButtonItemStart.Caption = state;
        }


        /// <summary>
        /// Runs on the worker thread and blocks there until the engine has processed all of
        /// m.Accounts.
        /// </summary>
        public void StartPOP3()
        {
            engine.Open(m.Accounts, clear_prev_data);
        }

        void Start()
        {
            clear_prev_data = false;

            // The question is asked only when the focused account already holds results; otherwise
            // earlier results are kept.
            if (_currentAccount != null && _currentAccount.EmailsList.Count > 0)
            {
                if (Dialogs.Question("Delete all previous results?") == DialogResult.Yes)
                {
                    clear_prev_data = true;
                    ClearData();
                }
            }

            EnableButtons(false);
        }

        /// <summary>
        /// Stop is always the inverse of the other buttons, so it is enabled only while a scan is
        /// running.
        /// </summary>
        void EnableButtons(bool status)
        {
            this.barButtonItemStop.Enabled = !(status);
            this.barButtonItemSave.Enabled = status;
            this.barButtonItemClear.Enabled = status;
            this.barButtonItemAddAccount.Enabled = status;
            this.barButtonItemEditAccount.Enabled = status;
            this.barButtonItemRemoveAccount.Enabled = status;
        }
        void Stop()
        {
            UpdateButtonState(m.strStartSearch);

            barButtonItemStart.LargeGlyph = global::EmailExtractor.Properties.Resources.Start;

            EnableButtons(true);

            barStaticItemAccountState.Caption = "";
        }
        /// <summary>
        /// Resets every counter and countAutoSaving, so auto-save thresholds start again from the
        /// first multiple. Also rewrites the settings log and auto-save files.
        /// </summary>
        void ClearData()
        {
            number = 0;
            processedEmailsCount = 0;
            accountCount = 0;
            foundEmailsCount = 0;
            dtEmails.Rows.Clear();
            countAutoSaving = 1;
            TextFile.SaveToFile(files.SettingsLogFile, "pop3");
            TextFile.SaveToFile(files.AutoSavingFile, "");

            barEditItemFoundEmailsCount.EditValue = 0;
            barEditItemProcessedEmailsCount.EditValue = 0;
            barEditItemAccount.EditValue = 0;
            barStaticItemAccountState.Caption = "";
        }

        private void barButtonItemClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearData();
        }

        private void barButtonItemServers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                AccountDlg dlg = new AccountDlg();
                #region Add Account
                // A single handler serves Add, Edit and Remove, telling them apart by the clicked
                // item.
                if (e.Item == this.barButtonItemAddAccount)
                {
                    Account newAcc = new Account();

                    if (dlg.Open(newAcc) == DialogResult.OK)
                    {
                        m.Accounts.Add(newAcc);
                        dtServersList.Rows.Add(GetItem(newAcc));
                        // Focusing the new last row raises FocusedRowChanged, which makes the new
                        // account current and binds its (empty) email list.
                        rowIndex = dtServersList.Rows.Count - 1;
                        this.gridViewServers.FocusedRowHandle = rowIndex;
                    }
                }
                #endregion

                #region Edit Account
                else if (e.Item == this.barButtonItemEditAccount)
                {
                    if (dlg.Open(_currentAccount) == DialogResult.OK)
                    {
                        // Only the host and user cells are refreshed from the edited account; the
                        // Active cell is left as it was.
                        row["ServerName"] = _currentAccount.Host;
                        row["UserName"] = _currentAccount.User;

                        m.Accounts.Serialize();
                    }
                }
                #endregion

                #region Remove Account
                else if (e.Item == this.barButtonItemRemoveAccount)
                {
                    m.Accounts.Remove(_currentAccount);
                    m.Accounts.Serialize();


                    // Removing the row may move focus and raise FocusedRowChanged, which changes
                    // rowIndex. If rowIndex is unchanged, the handler is called by hand so row and
                    // _currentAccount stop pointing at the removed account.
                    int lastRowIndex = rowIndex;
                    dtServersList.Rows.Remove(row);

                    if (lastRowIndex == rowIndex)
                    {
                        gridViewServers_FocusedRowChanged(null, new FocusedRowChangedEventArgs(0, rowIndex));
                    }
                }
                #endregion
            }
            catch (Exception exc)
            {
                ExMgr.Alert(exc);
            }
        }

        private void gridViewServers_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // A negative handle means no data row is focused, for example after the last account
            // is removed, so there is no current account.
            rowIndex = e.FocusedRowHandle;
            if (rowIndex >= 0)
            {
                row = (gridViewServers.GetRow(rowIndex) as DataRowView).Row;
                this._currentAccount = row["AccountObject"] as Account;

                // While a scan runs the list keeps the rows it found, which auto-save counts.
                if (thread == null || !thread.IsAlive)
                    BindEmailsBox();

            }
            else
            {
                this._currentAccount = null;
            }
        }

        private void gridViewServers_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                if (e.RowHandle >= 0)
                {
                    // The row handle is used directly as a list index, which holds only while grid
                    // rows keep m.Accounts order; sorting is disabled on this view and its columns
                    // for that reason.
                    m.Accounts[e.RowHandle].Checked = Convert.ToBoolean(e.Value);
                    m.Accounts.Serialize();
                }
            }
            catch (Exception exc)
            {

                ExMgr.Alert(exc);
            }
        }
        /// <summary>
        /// Exports the focused account's stored EmailsList as address, display name and account
        /// user, not the rows currently shown in the grid.
        /// </summary>
        void Save(ExportType type)
        {
            ExportWizard wiz = new ExportWizard(EmailExtractor.m.columnsPOP3);
            ArrayList listEmails = new ArrayList();

            // With no account focused the list stays empty.
            for (int i = 0; _currentAccount != null && i < _currentAccount.EmailsList.Count; i++)
            {
                listEmails.Add(new string[] { _currentAccount.EmailsList[i].Address,
                               _currentAccount.EmailsList[i].DisplayName, _currentAccount.User });
            }
            wiz.Open(listEmails, SaveSource.EmailAccounts, type);
        }

        private void barButtonItemStop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ThreadSafeStop();

            if (thread != null)
            {
                // Abort is not allowed on a suspended thread, so a paused worker is resumed first.
                if ((thread.ThreadState & ThreadState.Suspended) == ThreadState.Suspended)
                {
                    this.thread.Resume();
                }

                thread.Abort();
            }
        }
        /// <summary>
        /// Marshals Stop to the UI thread; exceptions, such as those raised once the control is
        /// disposed, are ignored.
        /// </summary>
        public void ThreadSafeStop()
        {
            try
            {
                this.Invoke(new OnCompleted(Stop));
            }
            catch
            {

            }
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
        /// Disposes the designer-owned components, including the popup menu, before base cleanup.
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
        /// Designer layout: the Active column in the account grid is the only editable one, the
        /// Save button opens the Text/Excel popup, and Stop starts out disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pop3SearchBox));
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewEmails = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItemStart = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemText = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClear = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemProcessedEmailsCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItemFoundEmailsCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticItemAccountState = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemAccount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemAddAccount = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEditAccount = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRemoveAccount = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemStop = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.gridControlServers = new DevExpress.XtraGrid.GridControl();
            this.gridViewServers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEmails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewServers)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlMain
            // 
            this.panelControlMain.Controls.Add(this.gridControl);
            this.panelControlMain.Controls.Add(this.gridControlServers);
            this.panelControlMain.Controls.Add(this.ribbonStatusBar1);
            resources.ApplyResources(this.panelControlMain, "panelControlMain");
            this.panelControlMain.Name = "panelControlMain";
            // 
            // gridControl
            // 
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.MainView = this.gridViewEmails;
            this.gridControl.MenuManager = this.ribbonControl;
            this.gridControl.Name = "gridControl";
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEmails});
            // 
            // gridViewEmails
            // 
            this.gridViewEmails.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnNumber,
            this.gridColumnEmail,
            this.gridColumnName,
            this.gridColumnAccount});
            this.gridViewEmails.GridControl = this.gridControl;
            this.gridViewEmails.Name = "gridViewEmails";
            this.gridViewEmails.OptionsBehavior.Editable = false;
            this.gridViewEmails.OptionsCustomization.AllowFilter = false;
            this.gridViewEmails.OptionsView.ShowGroupPanel = false;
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
            // gridColumnAccount
            // 
            resources.ApplyResources(this.gridColumnAccount, "gridColumnAccount");
            this.gridColumnAccount.FieldName = "Account";
            this.gridColumnAccount.Name = "gridColumnAccount";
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
            this.barEditItemProcessedEmailsCount,
            this.barEditItemFoundEmailsCount,
            this.barStaticItemAccountState,
            this.barEditItemAccount,
            this.barStaticItem1,
            this.barButtonItemAddAccount,
            this.barButtonItemEditAccount,
            this.barButtonItemRemoveAccount,
            this.barButtonItemText,
            this.barButtonItemExcel,
            this.barButtonItemStop});
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.MaxItemId = 26;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit4,
            this.repositoryItemButtonEdit2,
            this.repositoryItemTextEdit5});
            this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl.StatusBar = this.ribbonStatusBar1;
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
            this.barButtonItemText.Id = 23;
            this.barButtonItemText.Name = "barButtonItemText";
            this.barButtonItemText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemText_ItemClick);
            // 
            // barButtonItemExcel
            // 
            resources.ApplyResources(this.barButtonItemExcel, "barButtonItemExcel");
            this.barButtonItemExcel.Id = 24;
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
            // barEditItemProcessedEmailsCount
            // 
            this.barEditItemProcessedEmailsCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barEditItemProcessedEmailsCount, "barEditItemProcessedEmailsCount");
            this.barEditItemProcessedEmailsCount.Edit = this.repositoryItemTextEdit2;
            this.barEditItemProcessedEmailsCount.EditValue = 0;
            this.barEditItemProcessedEmailsCount.Id = 7;
            this.barEditItemProcessedEmailsCount.Name = "barEditItemProcessedEmailsCount";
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
            this.barEditItemFoundEmailsCount.EditValue = 0;
            this.barEditItemFoundEmailsCount.Id = 8;
            this.barEditItemFoundEmailsCount.Name = "barEditItemFoundEmailsCount";
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit3.ReadOnly = true;
            // 
            // barStaticItemAccountState
            // 
            this.barStaticItemAccountState.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItemAccountState.Id = 15;
            this.barStaticItemAccountState.Name = "barStaticItemAccountState";
            this.barStaticItemAccountState.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItemAccount
            // 
            this.barEditItemAccount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItemAccount.Edit = this.repositoryItemTextEdit5;
            this.barEditItemAccount.EditValue = 0;
            this.barEditItemAccount.Id = 18;
            this.barEditItemAccount.Name = "barEditItemAccount";
            resources.ApplyResources(this.barEditItemAccount, "barEditItemAccount");
            // 
            // repositoryItemTextEdit5
            // 
            resources.ApplyResources(this.repositoryItemTextEdit5, "repositoryItemTextEdit5");
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 19;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItemAddAccount
            // 
            resources.ApplyResources(this.barButtonItemAddAccount, "barButtonItemAddAccount");
            this.barButtonItemAddAccount.Id = 20;
            this.barButtonItemAddAccount.LargeGlyph = global::EmailExtractor.Properties.Resources.New1;
            this.barButtonItemAddAccount.Name = "barButtonItemAddAccount";
            this.barButtonItemAddAccount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemServers_ItemClick);
            // 
            // barButtonItemEditAccount
            // 
            resources.ApplyResources(this.barButtonItemEditAccount, "barButtonItemEditAccount");
            this.barButtonItemEditAccount.Id = 21;
            this.barButtonItemEditAccount.LargeGlyph = global::EmailExtractor.Properties.Resources.Edit;
            this.barButtonItemEditAccount.Name = "barButtonItemEditAccount";
            this.barButtonItemEditAccount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemServers_ItemClick);
            // 
            // barButtonItemRemoveAccount
            // 
            resources.ApplyResources(this.barButtonItemRemoveAccount, "barButtonItemRemoveAccount");
            this.barButtonItemRemoveAccount.Id = 22;
            this.barButtonItemRemoveAccount.LargeGlyph = global::EmailExtractor.Properties.Resources.Delete1;
            this.barButtonItemRemoveAccount.Name = "barButtonItemRemoveAccount";
            this.barButtonItemRemoveAccount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemServers_ItemClick);
            // 
            // barButtonItemStop
            // 
            resources.ApplyResources(this.barButtonItemStop, "barButtonItemStop");
            this.barButtonItemStop.Enabled = false;
            this.barButtonItemStop.Id = 25;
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
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemAddAccount, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemEditAccount);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemRemoveAccount);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ReadOnly = true;
            // 
            // repositoryItemTextEdit4
            // 
            resources.ApplyResources(this.repositoryItemTextEdit4, "repositoryItemTextEdit4");
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // repositoryItemButtonEdit2
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit2, "repositoryItemButtonEdit2");
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemProcessedEmailsCount);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemFoundEmailsCount);
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItem1);
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItemAccountState);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemAccount);
            resources.ApplyResources(this.ribbonStatusBar1, "ribbonStatusBar1");
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl;
            // 
            // gridControlServers
            // 
            resources.ApplyResources(this.gridControlServers, "gridControlServers");
            this.gridControlServers.MainView = this.gridViewServers;
            this.gridControlServers.Name = "gridControlServers";
            this.gridControlServers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewServers});
            // 
            // gridViewServers
            // 
            this.gridViewServers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn7});
            this.gridViewServers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewServers.GridControl = this.gridControlServers;
            this.gridViewServers.Name = "gridViewServers";
            this.gridViewServers.OptionsCustomization.AllowFilter = false;
            this.gridViewServers.OptionsCustomization.AllowSort = false;
            this.gridViewServers.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewServers.OptionsView.ShowGroupPanel = false;
            this.gridViewServers.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewServers_FocusedRowChanged);
            this.gridViewServers.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewServers_CellValueChanging);
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "ServerName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "UserName";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn7
            // 
            resources.ApplyResources(this.gridColumn7, "gridColumn7");
            this.gridColumn7.FieldName = "Active";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.FixedWidth = true;
            // 
            // Pop3SearchBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlMain);
            this.Controls.Add(this.ribbonControl);
            this.Name = "Pop3SearchBox";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEmails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewServers)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
