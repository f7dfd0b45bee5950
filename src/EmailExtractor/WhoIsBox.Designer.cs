namespace EmailExtractor
{
    partial class WhoIsBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhoIsBox));
            this.gridColumnDomain = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribbonControlPC = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItemStart = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClear = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpFAQ = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpHome = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemState = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemHelpBuyNow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpRegistration = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemTest = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoadDomain = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClearDomain = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemFoundEmailsCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItemProcessedSiteCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemTotalSiteCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.popupMenuHelp = new DevExpress.XtraBars.PopupMenu(this.components);
            this.gridColumnServer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridViewWhoIs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnEmails = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRegistrant = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAdmin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTech = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBilling = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhones = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlWhoIs = new DevExpress.XtraGrid.GridControl();
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            this.panelControlMainTop = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.memoEditDomains = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControlPC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWhoIs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWhoIs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainTop)).BeginInit();
            this.panelControlMainTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDomains.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColumnDomain
            // 
            resources.ApplyResources(this.gridColumnDomain, "gridColumnDomain");
            this.gridColumnDomain.FieldName = "Domain";
            this.gridColumnDomain.Name = "gridColumnDomain";
            // 
            // ribbonControlPC
            // 
            resources.ApplyResources(this.ribbonControlPC, "ribbonControlPC");
            // 
            // 
            // 
            this.ribbonControlPC.ExpandCollapseItem.Id = 0;
            this.ribbonControlPC.ExpandCollapseItem.Name = "";
            this.ribbonControlPC.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControlPC.ExpandCollapseItem,
            this.barButtonItemStart,
            this.barButtonItemSave,
            this.barButtonItemClear,
            this.barButtonItemHelpHelp,
            this.barButtonItemHelpFAQ,
            this.barButtonItemHelpHome,
            this.barStaticItemState,
            this.barStaticItem2,
            this.barButtonItemHelpBuyNow,
            this.barButtonItemHelpRegistration,
            this.barButtonItemTest,
            this.barButtonItemLoadDomain,
            this.barButtonItemClearDomain,
            this.barEditItemFoundEmailsCount,
            this.barEditItemProcessedSiteCount,
            this.barStaticItem1,
            this.barEditItemTotalSiteCount});
            this.ribbonControlPC.MaxItemId = 33;
            this.ribbonControlPC.Name = "ribbonControlPC";
            this.ribbonControlPC.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonPageCategory1});
            this.ribbonControlPC.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControlPC.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit4,
            this.repositoryItemTextEdit5});
            this.ribbonControlPC.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControlPC.StatusBar = this.ribbonStatusBar1;
            this.ribbonControlPC.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Below;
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
            resources.ApplyResources(this.barButtonItemSave, "barButtonItemSave");
            this.barButtonItemSave.Id = 1;
            this.barButtonItemSave.LargeGlyph = global::EmailExtractor.Properties.Resources.Save;
            this.barButtonItemSave.Name = "barButtonItemSave";
            this.barButtonItemSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSave_ItemClick);
            // 
            // barButtonItemClear
            // 
            resources.ApplyResources(this.barButtonItemClear, "barButtonItemClear");
            this.barButtonItemClear.Id = 2;
            this.barButtonItemClear.LargeGlyph = global::EmailExtractor.Properties.Resources.Trash;
            this.barButtonItemClear.Name = "barButtonItemClear";
            this.barButtonItemClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClear_ItemClick);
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
            // barStaticItemState
            // 
            this.barStaticItemState.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItemState.Id = 17;
            this.barStaticItemState.Name = "barStaticItemState";
            this.barStaticItemState.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItem2, "barStaticItem2");
            this.barStaticItem2.Id = 18;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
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
            // barButtonItemTest
            // 
            resources.ApplyResources(this.barButtonItemTest, "barButtonItemTest");
            this.barButtonItemTest.Id = 23;
            this.barButtonItemTest.LargeGlyph = global::EmailExtractor.Properties.Resources.Ok;
            this.barButtonItemTest.Name = "barButtonItemTest";
            this.barButtonItemTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTest_ItemClick);
            // 
            // barButtonItemLoadDomain
            // 
            resources.ApplyResources(this.barButtonItemLoadDomain, "barButtonItemLoadDomain");
            this.barButtonItemLoadDomain.Id = 24;
            this.barButtonItemLoadDomain.LargeGlyph = global::EmailExtractor.Properties.Resources.Load;
            this.barButtonItemLoadDomain.Name = "barButtonItemLoadDomain";
            this.barButtonItemLoadDomain.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoadDomain_ItemClick);
            // 
            // barButtonItemClearDomain
            // 
            resources.ApplyResources(this.barButtonItemClearDomain, "barButtonItemClearDomain");
            this.barButtonItemClearDomain.Id = 25;
            this.barButtonItemClearDomain.LargeGlyph = global::EmailExtractor.Properties.Resources.SE;
            this.barButtonItemClearDomain.Name = "barButtonItemClearDomain";
            this.barButtonItemClearDomain.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClearDomain_ItemClick);
            // 
            // barEditItemFoundEmailsCount
            // 
            this.barEditItemFoundEmailsCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barEditItemFoundEmailsCount, "barEditItemFoundEmailsCount");
            this.barEditItemFoundEmailsCount.Edit = this.repositoryItemTextEdit2;
            this.barEditItemFoundEmailsCount.Id = 26;
            this.barEditItemFoundEmailsCount.Name = "barEditItemFoundEmailsCount";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.ReadOnly = true;
            // 
            // barEditItemProcessedSiteCount
            // 
            this.barEditItemProcessedSiteCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barEditItemProcessedSiteCount, "barEditItemProcessedSiteCount");
            this.barEditItemProcessedSiteCount.Edit = this.repositoryItemTextEdit4;
            this.barEditItemProcessedSiteCount.Id = 30;
            this.barEditItemProcessedSiteCount.Name = "barEditItemProcessedSiteCount";
            // 
            // repositoryItemTextEdit4
            // 
            resources.ApplyResources(this.repositoryItemTextEdit4, "repositoryItemTextEdit4");
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            this.repositoryItemTextEdit4.ReadOnly = true;
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 31;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItemTotalSiteCount
            // 
            this.barEditItemTotalSiteCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItemTotalSiteCount.Edit = this.repositoryItemTextEdit5;
            this.barEditItemTotalSiteCount.EditValue = 0;
            this.barEditItemTotalSiteCount.Id = 32;
            this.barEditItemTotalSiteCount.Name = "barEditItemTotalSiteCount";
            // 
            // repositoryItemTextEdit5
            // 
            resources.ApplyResources(this.repositoryItemTextEdit5, "repositoryItemTextEdit5");
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            this.repositoryItemTextEdit5.ReadOnly = true;
            // 
            // ribbonPageCategory1
            // 
            resources.ApplyResources(this.ribbonPageCategory1, "ribbonPageCategory1");
            this.ribbonPageCategory1.Name = "ribbonPageCategory1";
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
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSave);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemClear);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemTest, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemLoadDomain);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemClearDomain);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.AllowFocused = false;
            this.repositoryItemButtonEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemProcessedSiteCount, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItem1);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemTotalSiteCount);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemFoundEmailsCount);
            resources.ApplyResources(this.ribbonStatusBar1, "ribbonStatusBar1");
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControlPC;
            // 
            // popupMenuHelp
            // 
            this.popupMenuHelp.ItemLinks.Add(this.barButtonItemHelpHelp);
            this.popupMenuHelp.ItemLinks.Add(this.barButtonItemHelpHome);
            this.popupMenuHelp.ItemLinks.Add(this.barButtonItemHelpFAQ);
            this.popupMenuHelp.ItemLinks.Add(this.barButtonItemHelpBuyNow, true);
            this.popupMenuHelp.ItemLinks.Add(this.barButtonItemHelpRegistration);
            this.popupMenuHelp.Name = "popupMenuHelp";
            this.popupMenuHelp.Ribbon = this.ribbonControlPC;
            // 
            // gridColumnServer
            // 
            resources.ApplyResources(this.gridColumnServer, "gridColumnServer");
            this.gridColumnServer.FieldName = "Server";
            this.gridColumnServer.Name = "gridColumnServer";
            // 
            // gridViewWhoIs
            // 
            this.gridViewWhoIs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDomain,
            this.gridColumnServer,
            this.gridColumnEmails,
            this.gridColumnRegistrant,
            this.gridColumnAdmin,
            this.gridColumnTech,
            this.gridColumnBilling,
            this.gridColumnPhones});
            this.gridViewWhoIs.GridControl = this.gridControlWhoIs;
            this.gridViewWhoIs.Name = "gridViewWhoIs";
            this.gridViewWhoIs.OptionsBehavior.Editable = false;
            this.gridViewWhoIs.OptionsCustomization.AllowFilter = false;
            this.gridViewWhoIs.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnEmails
            // 
            resources.ApplyResources(this.gridColumnEmails, "gridColumnEmails");
            this.gridColumnEmails.FieldName = "Emails";
            this.gridColumnEmails.Name = "gridColumnEmails";
            // 
            // gridColumnRegistrant
            // 
            resources.ApplyResources(this.gridColumnRegistrant, "gridColumnRegistrant");
            this.gridColumnRegistrant.FieldName = "Registrant";
            this.gridColumnRegistrant.Name = "gridColumnRegistrant";
            // 
            // gridColumnAdmin
            // 
            resources.ApplyResources(this.gridColumnAdmin, "gridColumnAdmin");
            this.gridColumnAdmin.FieldName = "Admin";
            this.gridColumnAdmin.Name = "gridColumnAdmin";
            // 
            // gridColumnTech
            // 
            resources.ApplyResources(this.gridColumnTech, "gridColumnTech");
            this.gridColumnTech.FieldName = "Tech";
            this.gridColumnTech.Name = "gridColumnTech";
            // 
            // gridColumnBilling
            // 
            resources.ApplyResources(this.gridColumnBilling, "gridColumnBilling");
            this.gridColumnBilling.FieldName = "Billing";
            this.gridColumnBilling.Name = "gridColumnBilling";
            // 
            // gridColumnPhones
            // 
            resources.ApplyResources(this.gridColumnPhones, "gridColumnPhones");
            this.gridColumnPhones.FieldName = "Phones";
            this.gridColumnPhones.Name = "gridColumnPhones";
            // 
            // gridControlWhoIs
            // 
            resources.ApplyResources(this.gridControlWhoIs, "gridControlWhoIs");
            this.gridControlWhoIs.MainView = this.gridViewWhoIs;
            this.gridControlWhoIs.Name = "gridControlWhoIs";
            this.gridControlWhoIs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWhoIs});
            // 
            // panelControlMain
            // 
            this.panelControlMain.Controls.Add(this.gridControlWhoIs);
            this.panelControlMain.Controls.Add(this.ribbonStatusBar1);
            this.panelControlMain.Controls.Add(this.panelControlMainTop);
            resources.ApplyResources(this.panelControlMain, "panelControlMain");
            this.panelControlMain.Name = "panelControlMain";
            // 
            // panelControlMainTop
            // 
            this.panelControlMainTop.Controls.Add(this.labelControl1);
            this.panelControlMainTop.Controls.Add(this.memoEditDomains);
            resources.ApplyResources(this.panelControlMainTop, "panelControlMainTop");
            this.panelControlMainTop.Name = "panelControlMainTop";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // memoEditDomains
            // 
            resources.ApplyResources(this.memoEditDomains, "memoEditDomains");
            this.memoEditDomains.MenuManager = this.ribbonControlPC;
            this.memoEditDomains.Name = "memoEditDomains";
            // 
            // WhoIsBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonControlPC);
            this.Controls.Add(this.panelControlMain);
            this.Name = "WhoIsBox";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControlPC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWhoIs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWhoIs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainTop)).EndInit();
            this.panelControlMainTop.ResumeLayout(false);
            this.panelControlMainTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDomains.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDomain;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControlPC;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStart;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClear;
        private DevExpress.XtraBars.PopupMenu popupMenuHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpHome;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpFAQ;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpBuyNow;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpRegistration;
        private DevExpress.XtraBars.BarStaticItem barStaticItemState;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnServer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewWhoIs;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmails;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRegistrant;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAdmin;
        private DevExpress.XtraGrid.GridControl gridControlWhoIs;
        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private DevExpress.XtraEditors.PanelControl panelControlMainTop;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit memoEditDomains;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTech;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBilling;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhones;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTest;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLoadDomain;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClearDomain;
        private DevExpress.XtraBars.BarEditItem barEditItemFoundEmailsCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarEditItem barEditItemProcessedSiteCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarEditItem barEditItemTotalSiteCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
    }
}
