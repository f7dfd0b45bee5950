namespace EmailExtractor
{
    partial class SearchEngineBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchEngineBox));
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItemStart = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemText = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClear = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSE = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpFAQ = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpHome = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemFoundUrlCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonItemHelpBuyNow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpRegistration = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSkins = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemState = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemFoundEmailsCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonItemLoadKw = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClearKw = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemParsedUrlsCount = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonItemRegister = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemStop = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            this.gridControlSE = new DevExpress.XtraGrid.GridControl();
            this.gridViewSE = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSource = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDepth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControlMainTop = new DevExpress.XtraEditors.PanelControl();
            this.comboBoxEditParsePageCount = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditUniqueDomains = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditDepth = new DevExpress.XtraEditors.SpinEdit();
            this.radioGroupScan = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.memoEditKeywords = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainTop)).BeginInit();
            this.panelControlMainTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditParsePageCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUniqueDomains.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDepth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupScan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditKeywords.Properties)).BeginInit();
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
            this.barButtonItemSE,
            this.barButtonItemSettings,
            this.barButtonItemHelp,
            this.barButtonItemHelpHelp,
            this.barButtonItemHelpFAQ,
            this.barButtonItemHelpHome,
            this.barEditItemFoundUrlCount,
            this.barButtonItemHelpBuyNow,
            this.barButtonItemHelpRegistration,
            this.barButtonItemSkins,
            this.barStaticItemState,
            this.barEditItemFoundEmailsCount,
            this.barButtonItemLoadKw,
            this.barButtonItemClearKw,
            this.barEditItemParsedUrlsCount,
            this.barButtonItemRegister,
            this.barButtonItemText,
            this.barButtonItemExcel,
            this.barButtonItemStop});
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.MaxItemId = 37;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonPageCategory1});
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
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
            this.barButtonItemText.Id = 33;
            this.barButtonItemText.Name = "barButtonItemText";
            this.barButtonItemText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemText_ItemClick);
            // 
            // barButtonItemExcel
            // 
            resources.ApplyResources(this.barButtonItemExcel, "barButtonItemExcel");
            this.barButtonItemExcel.Id = 34;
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
            // barButtonItemSE
            // 
            resources.ApplyResources(this.barButtonItemSE, "barButtonItemSE");
            this.barButtonItemSE.Id = 3;
            this.barButtonItemSE.LargeGlyph = global::EmailExtractor.Properties.Resources.se2;
            this.barButtonItemSE.Name = "barButtonItemSE";
            this.barButtonItemSE.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSE_ItemClick);
            // 
            // barButtonItemSettings
            // 
            resources.ApplyResources(this.barButtonItemSettings, "barButtonItemSettings");
            this.barButtonItemSettings.Id = 4;
            this.barButtonItemSettings.LargeGlyph = global::EmailExtractor.Properties.Resources.Settings;
            this.barButtonItemSettings.Name = "barButtonItemSettings";
            this.barButtonItemSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSettings_ItemClick);
            // 
            // barButtonItemHelp
            // 
            this.barButtonItemHelp.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemHelp, "barButtonItemHelp");
            this.barButtonItemHelp.Id = 5;
            this.barButtonItemHelp.LargeGlyph = global::EmailExtractor.Properties.Resources.Help;
            this.barButtonItemHelp.Name = "barButtonItemHelp";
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
            // barEditItemFoundUrlCount
            // 
            this.barEditItemFoundUrlCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barEditItemFoundUrlCount, "barEditItemFoundUrlCount");
            this.barEditItemFoundUrlCount.Edit = this.repositoryItemTextEdit1;
            this.barEditItemFoundUrlCount.EditValue = "0";
            this.barEditItemFoundUrlCount.Id = 20;
            this.barEditItemFoundUrlCount.Name = "barEditItemFoundUrlCount";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.ReadOnly = true;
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
            // barButtonItemSkins
            // 
            this.barButtonItemSkins.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemSkins, "barButtonItemSkins");
            this.barButtonItemSkins.Id = 24;
            this.barButtonItemSkins.LargeGlyph = global::EmailExtractor.Properties.Resources.Skins;
            this.barButtonItemSkins.Name = "barButtonItemSkins";
            // 
            // barStaticItemState
            // 
            this.barStaticItemState.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItemState.Id = 25;
            this.barStaticItemState.Name = "barStaticItemState";
            this.barStaticItemState.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItemFoundEmailsCount
            // 
            this.barEditItemFoundEmailsCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barEditItemFoundEmailsCount, "barEditItemFoundEmailsCount");
            this.barEditItemFoundEmailsCount.Edit = this.repositoryItemTextEdit2;
            this.barEditItemFoundEmailsCount.EditValue = 0;
            this.barEditItemFoundEmailsCount.Id = 28;
            this.barEditItemFoundEmailsCount.Name = "barEditItemFoundEmailsCount";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Mask.EditMask = resources.GetString("repositoryItemTextEdit2.Mask.EditMask");
            this.repositoryItemTextEdit2.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit2.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.SaveLiteral")));
            this.repositoryItemTextEdit2.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.ReadOnly = true;
            // 
            // barButtonItemLoadKw
            // 
            resources.ApplyResources(this.barButtonItemLoadKw, "barButtonItemLoadKw");
            this.barButtonItemLoadKw.Id = 29;
            this.barButtonItemLoadKw.LargeGlyph = global::EmailExtractor.Properties.Resources.Load;
            this.barButtonItemLoadKw.Name = "barButtonItemLoadKw";
            this.barButtonItemLoadKw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoadKw_ItemClick);
            // 
            // barButtonItemClearKw
            // 
            resources.ApplyResources(this.barButtonItemClearKw, "barButtonItemClearKw");
            this.barButtonItemClearKw.Id = 30;
            this.barButtonItemClearKw.LargeGlyph = global::EmailExtractor.Properties.Resources.SE;
            this.barButtonItemClearKw.Name = "barButtonItemClearKw";
            this.barButtonItemClearKw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClearKw_ItemClick);
            // 
            // barEditItemParsedUrlsCount
            // 
            this.barEditItemParsedUrlsCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barEditItemParsedUrlsCount, "barEditItemParsedUrlsCount");
            this.barEditItemParsedUrlsCount.Edit = this.repositoryItemTextEdit3;
            this.barEditItemParsedUrlsCount.EditValue = 0;
            this.barEditItemParsedUrlsCount.Id = 31;
            this.barEditItemParsedUrlsCount.Name = "barEditItemParsedUrlsCount";
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Mask.EditMask = resources.GetString("repositoryItemTextEdit3.Mask.EditMask");
            this.repositoryItemTextEdit3.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit3.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.SaveLiteral")));
            this.repositoryItemTextEdit3.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit3.ReadOnly = true;
            // 
            // barButtonItemRegister
            // 
            resources.ApplyResources(this.barButtonItemRegister, "barButtonItemRegister");
            this.barButtonItemRegister.Id = 32;
            this.barButtonItemRegister.LargeGlyph = global::EmailExtractor.Properties.Resources.Help;
            this.barButtonItemRegister.Name = "barButtonItemRegister";
            this.barButtonItemRegister.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRegister_ItemClick);
            // 
            // barButtonItemStop
            // 
            resources.ApplyResources(this.barButtonItemStop, "barButtonItemStop");
            this.barButtonItemStop.Enabled = false;
            this.barButtonItemStop.Id = 36;
            this.barButtonItemStop.LargeGlyph = global::EmailExtractor.Properties.Resources.Stop;
            this.barButtonItemStop.Name = "barButtonItemStop";
            this.barButtonItemStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemStop_ItemClick);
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
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemStop);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSave, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemClear);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemLoadKw, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemClearKw);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSE, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemRegister);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSettings, true);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Mask.EditMask = resources.GetString("repositoryItemButtonEdit1.Mask.EditMask");
            this.repositoryItemButtonEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemButtonEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemButtonEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemButtonEdit1.Mask.SaveLiteral")));
            this.repositoryItemButtonEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemButtonEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItemState);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemFoundUrlCount);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemParsedUrlsCount);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItemFoundEmailsCount);
            resources.ApplyResources(this.ribbonStatusBar1, "ribbonStatusBar1");
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl;
            // 
            // panelControlMain
            // 
            this.panelControlMain.Controls.Add(this.gridControlSE);
            this.panelControlMain.Controls.Add(this.ribbonStatusBar1);
            this.panelControlMain.Controls.Add(this.panelControlMainTop);
            resources.ApplyResources(this.panelControlMain, "panelControlMain");
            this.panelControlMain.Name = "panelControlMain";
            // 
            // gridControlSE
            // 
            resources.ApplyResources(this.gridControlSE, "gridControlSE");
            this.gridControlSE.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlSE.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlSE.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlSE.EmbeddedNavigator.Anchor")));
            this.gridControlSE.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlSE.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlSE.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlSE.EmbeddedNavigator.ImeMode")));
            this.gridControlSE.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlSE.EmbeddedNavigator.TextLocation")));
            this.gridControlSE.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlSE.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlSE.MainView = this.gridViewSE;
            this.gridControlSE.Name = "gridControlSE";
            this.gridControlSE.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSE});
            // 
            // gridViewSE
            // 
            this.gridViewSE.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnNumber,
            this.gridColumnItem,
            this.gridColumnSource,
            this.gridColumnDepth,
            this.gridColumnSE});
            this.gridViewSE.GridControl = this.gridControlSE;
            this.gridViewSE.Name = "gridViewSE";
            this.gridViewSE.OptionsBehavior.Editable = false;
            this.gridViewSE.OptionsCustomization.AllowFilter = false;
            this.gridViewSE.OptionsCustomization.AllowSort = false;
            this.gridViewSE.OptionsView.ShowGroupPanel = false;
            this.gridViewSE.DoubleClick += new System.EventHandler(this.gridViewSE_DoubleClick);
            // 
            // gridColumnNumber
            // 
            resources.ApplyResources(this.gridColumnNumber, "gridColumnNumber");
            this.gridColumnNumber.FieldName = "Number";
            this.gridColumnNumber.Name = "gridColumnNumber";
            // 
            // gridColumnItem
            // 
            resources.ApplyResources(this.gridColumnItem, "gridColumnItem");
            this.gridColumnItem.FieldName = "Item";
            this.gridColumnItem.Name = "gridColumnItem";
            this.gridColumnItem.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gridColumnSource
            // 
            resources.ApplyResources(this.gridColumnSource, "gridColumnSource");
            this.gridColumnSource.FieldName = "Source";
            this.gridColumnSource.Name = "gridColumnSource";
            // 
            // gridColumnDepth
            // 
            resources.ApplyResources(this.gridColumnDepth, "gridColumnDepth");
            this.gridColumnDepth.FieldName = "Depth";
            this.gridColumnDepth.Name = "gridColumnDepth";
            // 
            // gridColumnSE
            // 
            resources.ApplyResources(this.gridColumnSE, "gridColumnSE");
            this.gridColumnSE.FieldName = "SearchEngine";
            this.gridColumnSE.Name = "gridColumnSE";
            // 
            // panelControlMainTop
            // 
            this.panelControlMainTop.Controls.Add(this.comboBoxEditParsePageCount);
            this.panelControlMainTop.Controls.Add(this.checkEditUniqueDomains);
            this.panelControlMainTop.Controls.Add(this.spinEditDepth);
            this.panelControlMainTop.Controls.Add(this.radioGroupScan);
            this.panelControlMainTop.Controls.Add(this.labelControl2);
            this.panelControlMainTop.Controls.Add(this.labelControl1);
            this.panelControlMainTop.Controls.Add(this.memoEditKeywords);
            resources.ApplyResources(this.panelControlMainTop, "panelControlMainTop");
            this.panelControlMainTop.Name = "panelControlMainTop";
            // 
            // comboBoxEditParsePageCount
            // 
            resources.ApplyResources(this.comboBoxEditParsePageCount, "comboBoxEditParsePageCount");
            this.comboBoxEditParsePageCount.Name = "comboBoxEditParsePageCount";
            this.comboBoxEditParsePageCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditParsePageCount.Properties.Buttons"))))});
            this.comboBoxEditParsePageCount.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditParsePageCount.Properties.Items"),
            resources.GetString("comboBoxEditParsePageCount.Properties.Items1"),
            resources.GetString("comboBoxEditParsePageCount.Properties.Items2"),
            resources.GetString("comboBoxEditParsePageCount.Properties.Items3"),
            resources.GetString("comboBoxEditParsePageCount.Properties.Items4"),
            resources.GetString("comboBoxEditParsePageCount.Properties.Items5"),
            resources.GetString("comboBoxEditParsePageCount.Properties.Items6"),
            resources.GetString("comboBoxEditParsePageCount.Properties.Items7"),
            resources.GetString("comboBoxEditParsePageCount.Properties.Items8"),
            resources.GetString("comboBoxEditParsePageCount.Properties.Items9")});
            this.comboBoxEditParsePageCount.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditParsePageCount_SelectedIndexChanged);
            // 
            // checkEditUniqueDomains
            // 
            resources.ApplyResources(this.checkEditUniqueDomains, "checkEditUniqueDomains");
            this.checkEditUniqueDomains.Name = "checkEditUniqueDomains";
            this.checkEditUniqueDomains.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditUniqueDomains.Properties.Appearance.BackColor")));
            this.checkEditUniqueDomains.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditUniqueDomains.Properties.Caption = resources.GetString("checkEditUniqueDomains.Properties.Caption");
            // 
            // spinEditDepth
            // 
            resources.ApplyResources(this.spinEditDepth, "spinEditDepth");
            this.spinEditDepth.MenuManager = this.ribbonControl;
            this.spinEditDepth.Name = "spinEditDepth";
            this.spinEditDepth.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.spinEditDepth.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditDepth.Properties.AutoHeight")));
            this.spinEditDepth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditDepth.Properties.IsFloatValue = false;
            this.spinEditDepth.Properties.Mask.EditMask = resources.GetString("spinEditDepth.Properties.Mask.EditMask");
            this.spinEditDepth.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditDepth.Properties.Mask.IgnoreMaskBlank")));
            this.spinEditDepth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditDepth.Properties.Mask.MaskType")));
            this.spinEditDepth.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditDepth.Properties.Mask.SaveLiteral")));
            this.spinEditDepth.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditDepth.Properties.Mask.ShowPlaceHolders")));
            this.spinEditDepth.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditDepth.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinEditDepth.Properties.NullValuePrompt = resources.GetString("spinEditDepth.Properties.NullValuePrompt");
            // 
            // radioGroupScan
            // 
            resources.ApplyResources(this.radioGroupScan, "radioGroupScan");
            this.radioGroupScan.MenuManager = this.ribbonControl;
            this.radioGroupScan.Name = "radioGroupScan";
            this.radioGroupScan.Properties.Columns = 2;
            this.radioGroupScan.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupScan.Properties.Items"), resources.GetString("radioGroupScan.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupScan.Properties.Items2"), resources.GetString("radioGroupScan.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupScan.Properties.Items4"), resources.GetString("radioGroupScan.Properties.Items5"))});
            this.radioGroupScan.SelectedIndexChanged += new System.EventHandler(this.radioGroupScan_SelectedIndexChanged);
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
            // memoEditKeywords
            // 
            resources.ApplyResources(this.memoEditKeywords, "memoEditKeywords");
            this.memoEditKeywords.MenuManager = this.ribbonControl;
            this.memoEditKeywords.Name = "memoEditKeywords";
            this.memoEditKeywords.Properties.NullValuePrompt = resources.GetString("memoEditKeywords.Properties.NullValuePrompt");
            // 
            // SearchEngineBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlMain);
            this.Controls.Add(this.ribbonControl);
            this.Name = "SearchEngineBox";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainTop)).EndInit();
            this.panelControlMainTop.ResumeLayout(false);
            this.panelControlMainTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditParsePageCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUniqueDomains.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDepth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupScan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditKeywords.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStart;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClear;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSE;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelp;
        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private DevExpress.XtraGrid.GridControl gridControlSE;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSE;
        private DevExpress.XtraEditors.PanelControl panelControlMainTop;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.RadioGroup radioGroupScan;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpFAQ;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpHome;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnItem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSource;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDepth;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSE;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItemFoundUrlCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpBuyNow;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelpRegistration;
        public DevExpress.XtraEditors.MemoEdit memoEditKeywords;
        public DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSkins;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarStaticItem barStaticItemState;
        private DevExpress.XtraBars.BarEditItem barEditItemFoundEmailsCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.SpinEdit spinEditDepth;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLoadKw;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClearKw;
        private DevExpress.XtraBars.BarEditItem barEditItemParsedUrlsCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        public DevExpress.XtraBars.BarButtonItem barButtonItemRegister;
        private DevExpress.XtraBars.BarButtonItem barButtonItemText;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExcel;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStop;
        private DevExpress.XtraEditors.CheckEdit checkEditUniqueDomains;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditParsePageCount;
    }
}
