/*
 * Edits the list of search engines. Bind takes a copy of the list, so the live list stays as it
 * is until the caller takes SearchEngines after OK. The engines are listed by name on the left;
 * the editors on the right show the selected engine, and what is typed there is written back to
 * it when another engine is selected or OK is pressed. Links and words are edited one per line.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EmailExtractor.Properties;

namespace EmailExtractor
{
    public class SearchEnginesDlg : DialogBase
    {
        private System.Windows.Forms.ListBox listBoxEngines;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemove;
        private System.Windows.Forms.Label labelName;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private System.Windows.Forms.Label labelCountry;
        private DevExpress.XtraEditors.TextEdit textEditCountry;
        private System.Windows.Forms.Label labelResultsPerPage;
        private DevExpress.XtraEditors.SpinEdit spinEditResultsPerPage;
        private DevExpress.XtraEditors.CheckEdit checkEditActive;
        private DevExpress.XtraEditors.CheckEdit checkEditGood;
        private System.Windows.Forms.Label labelLinks;
        private DevExpress.XtraEditors.MemoEdit memoEditLinks;
        private System.Windows.Forms.Label labelExcludeWords;
        private DevExpress.XtraEditors.MemoEdit memoEditExcludeWords;
        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;

        /// <summary>
        /// The copy being edited; listBoxEngines holds their names in the same order.
        /// </summary>
        private SearchEngines engines = new SearchEngines();

        /// <summary>
        /// The engine shown in the editors, or null when none is selected.
        /// </summary>
        private SearchEngine current;

        /// <summary>
        /// Set while the list box is filled or renamed from code, so its selection event does not
        /// store the editors.
        /// </summary>
        private bool updatingList;

        public SearchEnginesDlg()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchEnginesDlg));
            this.listBoxEngines = new System.Windows.Forms.ListBox();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.labelName = new System.Windows.Forms.Label();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.labelCountry = new System.Windows.Forms.Label();
            this.textEditCountry = new DevExpress.XtraEditors.TextEdit();
            this.labelResultsPerPage = new System.Windows.Forms.Label();
            this.spinEditResultsPerPage = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditActive = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditGood = new DevExpress.XtraEditors.CheckEdit();
            this.labelLinks = new System.Windows.Forms.Label();
            this.memoEditLinks = new DevExpress.XtraEditors.MemoEdit();
            this.labelExcludeWords = new System.Windows.Forms.Label();
            this.memoEditExcludeWords = new DevExpress.XtraEditors.MemoEdit();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditResultsPerPage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGood.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditLinks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditExcludeWords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxEngines
            // 
            resources.ApplyResources(this.listBoxEngines, "listBoxEngines");
            this.listBoxEngines.Name = "listBoxEngines";
            this.listBoxEngines.SelectedIndexChanged += new System.EventHandler(this.listBoxEngines_SelectedIndexChanged);
            // 
            // simpleButtonAdd
            // 
            resources.ApplyResources(this.simpleButtonAdd, "simpleButtonAdd");
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // simpleButtonRemove
            // 
            resources.ApplyResources(this.simpleButtonRemove, "simpleButtonRemove");
            this.simpleButtonRemove.Name = "simpleButtonRemove";
            this.simpleButtonRemove.Click += new System.EventHandler(this.simpleButtonRemove_Click);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textEditName
            // 
            resources.ApplyResources(this.textEditName, "textEditName");
            this.textEditName.Name = "textEditName";
            // 
            // labelCountry
            // 
            resources.ApplyResources(this.labelCountry, "labelCountry");
            this.labelCountry.Name = "labelCountry";
            // 
            // textEditCountry
            // 
            resources.ApplyResources(this.textEditCountry, "textEditCountry");
            this.textEditCountry.Name = "textEditCountry";
            // 
            // labelResultsPerPage
            // 
            resources.ApplyResources(this.labelResultsPerPage, "labelResultsPerPage");
            this.labelResultsPerPage.Name = "labelResultsPerPage";
            // 
            // spinEditResultsPerPage
            // 
            resources.ApplyResources(this.spinEditResultsPerPage, "spinEditResultsPerPage");
            this.spinEditResultsPerPage.Name = "spinEditResultsPerPage";
            // SearchEngineParser divides 100 by this number.
            this.spinEditResultsPerPage.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditResultsPerPage.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkEditActive
            // 
            resources.ApplyResources(this.checkEditActive, "checkEditActive");
            this.checkEditActive.Name = "checkEditActive";
            this.checkEditActive.Properties.Caption = resources.GetString("checkEditActive.Properties.Caption");
            // 
            // checkEditGood
            // 
            resources.ApplyResources(this.checkEditGood, "checkEditGood");
            this.checkEditGood.Name = "checkEditGood";
            this.checkEditGood.Properties.Caption = resources.GetString("checkEditGood.Properties.Caption");
            // 
            // labelLinks
            // 
            resources.ApplyResources(this.labelLinks, "labelLinks");
            this.labelLinks.Name = "labelLinks";
            // 
            // memoEditLinks
            // 
            resources.ApplyResources(this.memoEditLinks, "memoEditLinks");
            this.memoEditLinks.Name = "memoEditLinks";
            // 
            // labelExcludeWords
            // 
            resources.ApplyResources(this.labelExcludeWords, "labelExcludeWords");
            this.labelExcludeWords.Name = "labelExcludeWords";
            // 
            // memoEditExcludeWords
            // 
            resources.ApplyResources(this.memoEditExcludeWords, "memoEditExcludeWords");
            this.memoEditExcludeWords.Name = "memoEditExcludeWords";
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.simpleButtonOk);
            this.panelControlButtons.Controls.Add(this.simpleButtonCancel);
            resources.ApplyResources(this.panelControlButtons, "panelControlButtons");
            this.panelControlButtons.Name = "panelControlButtons";
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            this.simpleButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            // 
            // SearchEnginesDlg
            // 
            this.AcceptButton = this.simpleButtonOk;
            this.CancelButton = this.simpleButtonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listBoxEngines);
            this.Controls.Add(this.simpleButtonAdd);
            this.Controls.Add(this.simpleButtonRemove);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textEditName);
            this.Controls.Add(this.labelCountry);
            this.Controls.Add(this.textEditCountry);
            this.Controls.Add(this.labelResultsPerPage);
            this.Controls.Add(this.spinEditResultsPerPage);
            this.Controls.Add(this.checkEditActive);
            this.Controls.Add(this.checkEditGood);
            this.Controls.Add(this.labelLinks);
            this.Controls.Add(this.memoEditLinks);
            this.Controls.Add(this.labelExcludeWords);
            this.Controls.Add(this.memoEditExcludeWords);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "SearchEnginesDlg";
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditResultsPerPage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGood.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditLinks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditExcludeWords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The edited copy; the caller takes it after OK.
        /// </summary>
        public SearchEngines SearchEngines
        {
            get { return engines; }
        }

        public void Bind(SearchEngines searchEngines)
        {
            #region
            engines = searchEngines.Clone();
            current = null;

            updatingList = true;
            listBoxEngines.Items.Clear();
            foreach (SearchEngine engine in engines)
            {
                listBoxEngines.Items.Add(engine.Name);
            }
            updatingList = false;

            if (listBoxEngines.Items.Count > 0)
                listBoxEngines.SelectedIndex = 0;
            else
                ShowEngine(null);
            #endregion
        }

        /// <summary>
        /// Fills the editors from the engine; null empties and disables them.
        /// </summary>
        private void ShowEngine(SearchEngine engine)
        {
            #region
            current = engine;
            bool selected = engine != null;

            textEditName.Text = selected ? engine.Name : "";
            textEditCountry.Text = selected ? engine.Country : "";
            spinEditResultsPerPage.Value = selected && engine.ResultsPerPage > 0 ? engine.ResultsPerPage : 100;
            checkEditActive.Checked = selected && engine.Active;
            checkEditGood.Checked = selected && engine.Good;
            memoEditLinks.Text = selected ? GetLines(engine.Links) : "";
            memoEditExcludeWords.Text = selected ? GetLines(engine.ExcludeWords) : "";

            textEditName.Enabled = selected;
            textEditCountry.Enabled = selected;
            spinEditResultsPerPage.Enabled = selected;
            checkEditActive.Enabled = selected;
            checkEditGood.Enabled = selected;
            memoEditLinks.Enabled = selected;
            memoEditExcludeWords.Enabled = selected;
            simpleButtonRemove.Enabled = selected;
            #endregion
        }

        /// <summary>
        /// Writes the editors back to the engine they show and renames its list entry.
        /// </summary>
        private void StoreEngine()
        {
            #region
            if (current == null)
                return;

            current.Name = textEditName.Text.Trim();
            current.Country = textEditCountry.Text.Trim();
            current.ResultsPerPage = (int)spinEditResultsPerPage.Value;
            current.Active = checkEditActive.Checked;
            current.Good = checkEditGood.Checked;
            current.Links = GetList(memoEditLinks.Text);
            current.ExcludeWords = GetList(memoEditExcludeWords.Text);

            int index = engines.IndexOf(current);
            if (index >= 0 && (string)listBoxEngines.Items[index] != current.Name)
            {
                int selectedIndex = listBoxEngines.SelectedIndex;
                updatingList = true;
                listBoxEngines.Items[index] = current.Name;
                listBoxEngines.SelectedIndex = selectedIndex;
                updatingList = false;
            }
            #endregion
        }

        private static string GetLines(ArrayList list)
        {
            string[] lines = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                lines[i] = list[i].ToString();
            }
            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// One item per non-empty line.
        /// </summary>
        private static ArrayList GetList(string text)
        {
            return new ArrayList(text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
        }

        private void listBoxEngines_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region
            if (updatingList)
                return;

            StoreEngine();

            int index = listBoxEngines.SelectedIndex;
            ShowEngine(index >= 0 ? engines[index] : null);
            #endregion
        }

        /// <summary>
        /// A new engine starts inactive, so it is not searched before its links are filled in.
        /// </summary>
        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            #region
            StoreEngine();

            SearchEngine engine = new SearchEngine();
            engine.Name = messages.Search_Engine;
            engine.Country = "";
            engines.Add(engine);

            updatingList = true;
            listBoxEngines.Items.Add(engine.Name);
            listBoxEngines.SelectedIndex = engines.Count - 1;
            updatingList = false;

            ShowEngine(engine);
            textEditName.Focus();
            #endregion
        }

        private void simpleButtonRemove_Click(object sender, EventArgs e)
        {
            #region
            int index = listBoxEngines.SelectedIndex;
            if (index < 0)
                return;

            updatingList = true;
            engines.RemoveAt(index);
            listBoxEngines.Items.RemoveAt(index);
            if (index >= listBoxEngines.Items.Count)
                index = listBoxEngines.Items.Count - 1;
            listBoxEngines.SelectedIndex = index;
            updatingList = false;

            ShowEngine(index >= 0 ? engines[index] : null);
            #endregion
        }

        /// <summary>
        /// Runs before the button's DialogResult closes the dialog.
        /// </summary>
        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            StoreEngine();
        }
    }
}
