/*
 * Edits the application's shared settings object. On load, the editors are filled from
 * m.Settings, with the three exclusion lists joined into one entry per line. On save, every
 * editor is written back, the exclusion memos are split into arrays with regexLine, and the
 * numbers are parsed. Saving may also test the active proxies before persisting the settings and
 * closing with OK. Cancel writes nothing back, because its button only sets the dialog result.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EmailExtractor
{
	public class SettingsDlg : XtraForm
	{
		private IContainer components = null;

		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;

		private DevExpress.XtraTab.XtraTabPage xtraTabPageGeneral;

		private TextEdit textEditPageLength;

		private CheckEdit checkboxSearchWebsite;

		private LabelControl labelControl2;

		private LabelControl labelControl1;

		private TextEdit textEditEmailRegex;

		private CheckEdit checkBoxAdvancedSearch;

		private CheckEdit checkBoxSearchWhoIS;

		private DevExpress.XtraTab.XtraTabPage xtraTabPageProxy;

		private DevExpress.XtraTab.XtraTabPage xtraTabPageFilter;

		private MemoEdit memoEditExcludedUrls;

		private MemoEdit memoEditExcludedDomains;
		
		private MemoEdit memoEditExcludedNames;
		
		private Label label3;

		private Label label2;

		private Label label1;

		private PanelControl panelControl1;

		private SimpleButton simpleButtonCancel;

		private SimpleButton simpleButtonSave;
        
		private Controls.ProxyBox proxyBox;
		
		private TextEdit textEditAutoSaveNumber;
		
		private CheckEdit checkEditAutosave;
		
		private GroupControl groupControl1;
		
		private CheckEdit checkEditEmail;
        
		private CheckEdit checkEditSkype;
		
		private CheckEdit checkEditPhone;
        
		private LabelControl labelControl4;
        
		private TextEdit textEditPhoneRegex;
        
		private LabelControl labelControl3;
      
		private TextEdit textEditSkypeRegex;
		
		private PanelControl panelControl2;
		
		private CheckEdit checkEditUseProxy;
		
		private GroupControl groupControlAdv;
		
		private TextEdit textEditCustomRegex;
		
		private LabelControl labelControl5;
		
		private CheckEdit checkEditCustomItem;

        /// <summary>
        /// Matches runs of three or more characters other than spaces, line breaks, commas and
        /// semicolons, so "my-site.example\r\nab" yields only "my-site.example": an entry is kept
        /// as typed, and shorter runs are dropped.
        /// </summary>
        private Regex regexLine = new Regex(@"[^\s,;]{3,}",
                                                           RegexOptions.IgnoreCase | RegexOptions.Compiled);

		public SettingsDlg()
		{
			InitializeComponent();
            // These two options are hidden, but load and save still carry their stored values
            // through unchanged.
            checkBoxSearchWhoIS.Visible = false;
            checkboxSearchWebsite.Visible = false;
		}
		
		private void SettingsForm_Load(object sender, EventArgs e)
		{
			memoEditExcludedNames.Text = GetString(m.Settings.ExcludeNames);
			memoEditExcludedDomains.Text = GetString(m.Settings.ExcludeDomains);
			memoEditExcludedUrls.Text = GetString(m.Settings.ExcludeUrls);
			checkBoxAdvancedSearch.Checked = m.Settings.MagicRequests;
			checkBoxSearchWhoIS.Checked = m.Settings.SearchWhoIS;
			checkboxSearchWebsite.Checked = m.Settings.SearchWebsite;
			textEditEmailRegex.Text = m.Settings.RegularEmail;
			textEditPhoneRegex.Text = m.Settings.RegularPhoneNumber;
			textEditSkypeRegex.Text = m.Settings.RegularSkype;
			textEditCustomRegex.Text = m.Settings.RegularCustom;
			textEditPageLength.Text = Convert.ToString(m.Settings.MaxContentLength);
			checkEditAutosave.Checked = m.Settings.isAutoSave;
			// Trial registrations can see the autosave flag but cannot change it.
			checkEditAutosave.Enabled = !m.Registration.IsTrial;
			textEditAutoSaveNumber.Text = Convert.ToString(m.Settings.autoSaveNumber);
		    checkEditEmail.Checked = m.Settings.parseEmails;
		    checkEditPhone.Checked = m.Settings.parsePhones;
		    checkEditSkype.Checked = m.Settings.parseSkype;
            checkEditCustomItem.Checked = m.Settings.parseCustomItem;

		    checkEditUseProxy.Checked = m.Settings.useProxy;			
		    proxyBox.Enabled = checkEditUseProxy.Checked;

			// Gives the Save button initial focus instead of the first editor.
			simpleButtonSave.Select();
			
			// Bound last, so the proxy list shows the stored proxies whether or not the use-proxy
			// box enabled it.
			proxyBox.Bind(m.Settings.proxyList);
		}

		/// <summary>
		/// Null gives an empty string; otherwise each item ends with CRLF, so ["a","b"] becomes
		/// "a\r\nb\r\n", which GetArray splits back into the same items.
		/// </summary>
		private string GetString(string[] list)
		{
		    if (list == null)
			{
				return "";
			}
			StringBuilder sb = new StringBuilder();

			foreach (string item in list)
			{
				sb.Append(item + "\r\n");
			}

			return sb.ToString();
		}
		
		/// <summary>
		/// Empty text gives an empty array. The result is null only when matching throws, after the
		/// error is shown through ExMgr.Alert.
		/// </summary>
		private string[] GetArray(string str)
		{
		    string[] res = null;
		    try
                {
                    ArrayList resultArray = new ArrayList();

                    for (Match nextMatch = regexLine.Match(str); nextMatch.Success; nextMatch = nextMatch.NextMatch())
                    {
                        // Group 0 holds the whole match, so this is the matched token itself.
                        resultArray.Add(nextMatch.Groups[0].Captures[0].Value);
                    }
                res = (string[])resultArray.ToArray(typeof (string));
                }
            catch (Exception e)
            {
                ExMgr.Alert(e);
            }
            return res;
		}

		/// <summary>
		/// Copies every editor back to m.Settings before calling Save, so anything the proxy
		/// test changes is persisted as well.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			m.Settings.ExcludeNames = GetArray(memoEditExcludedNames.Text);
			m.Settings.ExcludeDomains = GetArray(memoEditExcludedDomains.Text);
			m.Settings.ExcludeUrls = GetArray(memoEditExcludedUrls.Text);
			m.Settings.MagicRequests = checkBoxAdvancedSearch.Checked;
			m.Settings.SearchWhoIS = checkBoxSearchWhoIS.Checked;
			m.Settings.SearchWebsite = checkboxSearchWebsite.Checked;
			m.Settings.RegularEmail = textEditEmailRegex.Text;
			m.Settings.RegularPhoneNumber = textEditPhoneRegex.Text;
			m.Settings.RegularSkype = textEditSkypeRegex.Text;
			m.Settings.RegularCustom = textEditCustomRegex.Text;
			m.Settings.useProxy = checkEditUseProxy.Checked;
			
			try
			{
				// Text that is not a valid Int32, such as "abc" or "99999999999", leaves the
				// previous MaxContentLength in place.
				m.Settings.MaxContentLength = Convert.ToInt32(textEditPageLength.Text);
			} 
			catch
			{

			}
			m.Settings.isAutoSave = checkEditAutosave.Checked;
			try
			{
				// Same rule as the page length: input that fails to parse keeps the old autosave
				// count.
				m.Settings.autoSaveNumber = Convert.ToInt32(textEditAutoSaveNumber.Text);
			} 
			catch{}
            m.Settings.parseEmails = checkEditEmail.Checked;
            m.Settings.parsePhones = checkEditPhone.Checked;
            m.Settings.parseSkype = checkEditSkype.Checked;
            m.Settings.parseCustomItem = checkEditCustomItem.Checked;
			
            // The proxy test runs only when proxies are enabled and at least one proxy is active.
            if (m.Settings.useProxy)
            {
                var activeProxyList = proxyBox.proxyList.GetActiveProxy();
                if (activeProxyList.Count > 0)
                {
                    proxyBox.TestProxyList(false);
                }
            }

			m.Settings.Save();
			// Setting DialogResult closes the modal dialog and reports OK to the caller.
			DialogResult = DialogResult.OK;
		}
		
		/// <summary>
		/// Keeps the autosave count editor enabled only while autosave is checked.
		/// </summary>
		private void checkEditAutosave_CheckedChanged(object sender, EventArgs e)
		{
			textEditAutoSaveNumber.Enabled = checkEditAutosave.Checked;
		}
		
		/// <summary>
		/// Keeps the proxy list editable only while proxy use is checked.
		/// </summary>
		private void checkEditUseProxy_CheckedChanged(object sender, EventArgs e)
		{
			proxyBox.Enabled = checkEditUseProxy.Checked;
		}
		
		protected override void Dispose(bool disposing)
		{
		    if (disposing && components != null)
		    {
		        components.Dispose();
		    }
		    base.Dispose(disposing);
		}


		/// <summary>
		/// Layout and text come from the form's resources. The code wires Load, the Save click and
		/// both CheckedChanged handlers, and gives Cancel a DialogResult so it closes without
		/// saving.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsDlg));
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
			this.groupControlAdv = new DevExpress.XtraEditors.GroupControl();
			this.textEditCustomRegex = new DevExpress.XtraEditors.TextEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.textEditEmailRegex = new DevExpress.XtraEditors.TextEdit();
			this.textEditPhoneRegex = new DevExpress.XtraEditors.TextEdit();
			this.textEditPageLength = new DevExpress.XtraEditors.TextEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.textEditSkypeRegex = new DevExpress.XtraEditors.TextEdit();
			this.checkboxSearchWebsite = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.checkBoxAdvancedSearch = new DevExpress.XtraEditors.CheckEdit();
			this.checkBoxSearchWhoIS = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditEmail = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditCustomItem = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditSkype = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditPhone = new DevExpress.XtraEditors.CheckEdit();
			this.textEditAutoSaveNumber = new DevExpress.XtraEditors.TextEdit();
			this.checkEditAutosave = new DevExpress.XtraEditors.CheckEdit();
			this.xtraTabPageFilter = new DevExpress.XtraTab.XtraTabPage();
			this.memoEditExcludedUrls = new DevExpress.XtraEditors.MemoEdit();
			this.memoEditExcludedDomains = new DevExpress.XtraEditors.MemoEdit();
			this.memoEditExcludedNames = new DevExpress.XtraEditors.MemoEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.xtraTabPageProxy = new DevExpress.XtraTab.XtraTabPage();
			this.proxyBox = new EmailExtractor.Controls.ProxyBox();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.checkEditUseProxy = new DevExpress.XtraEditors.CheckEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPageGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlAdv)).BeginInit();
			this.groupControlAdv.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditCustomRegex.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditEmailRegex.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPhoneRegex.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPageLength.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSkypeRegex.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkboxSearchWebsite.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxAdvancedSearch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxSearchWhoIS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditEmail.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCustomItem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSkype.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPhone.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAutoSaveNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAutosave.Properties)).BeginInit();
			this.xtraTabPageFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEditExcludedUrls.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditExcludedDomains.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditExcludedNames.Properties)).BeginInit();
			this.xtraTabPageProxy.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseProxy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPageGeneral;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGeneral,
            this.xtraTabPageFilter,
            this.xtraTabPageProxy});
			this.xtraTabPageGeneral.Controls.Add(this.groupControlAdv);
			this.xtraTabPageGeneral.Controls.Add(this.groupControl1);
			this.xtraTabPageGeneral.Controls.Add(this.textEditAutoSaveNumber);
			this.xtraTabPageGeneral.Controls.Add(this.checkEditAutosave);
			this.xtraTabPageGeneral.Name = "xtraTabPageGeneral";
			resources.ApplyResources(this.xtraTabPageGeneral, "xtraTabPageGeneral");
			this.groupControlAdv.Controls.Add(this.textEditCustomRegex);
			this.groupControlAdv.Controls.Add(this.labelControl5);
			this.groupControlAdv.Controls.Add(this.labelControl1);
			this.groupControlAdv.Controls.Add(this.labelControl4);
			this.groupControlAdv.Controls.Add(this.textEditEmailRegex);
			this.groupControlAdv.Controls.Add(this.textEditPhoneRegex);
			this.groupControlAdv.Controls.Add(this.textEditPageLength);
			this.groupControlAdv.Controls.Add(this.labelControl2);
			this.groupControlAdv.Controls.Add(this.textEditSkypeRegex);
			this.groupControlAdv.Controls.Add(this.checkboxSearchWebsite);
			this.groupControlAdv.Controls.Add(this.labelControl3);
			this.groupControlAdv.Controls.Add(this.checkBoxAdvancedSearch);
			this.groupControlAdv.Controls.Add(this.checkBoxSearchWhoIS);
			resources.ApplyResources(this.groupControlAdv, "groupControlAdv");
			this.groupControlAdv.Name = "groupControlAdv";
			resources.ApplyResources(this.textEditCustomRegex, "textEditCustomRegex");
			this.textEditCustomRegex.Name = "textEditCustomRegex";
			resources.ApplyResources(this.labelControl5, "labelControl5");
			this.labelControl5.Name = "labelControl5";
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Name = "labelControl4";
			resources.ApplyResources(this.textEditEmailRegex, "textEditEmailRegex");
			this.textEditEmailRegex.Name = "textEditEmailRegex";
			resources.ApplyResources(this.textEditPhoneRegex, "textEditPhoneRegex");
			this.textEditPhoneRegex.Name = "textEditPhoneRegex";
			resources.ApplyResources(this.textEditPageLength, "textEditPageLength");
			this.textEditPageLength.Name = "textEditPageLength";
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Name = "labelControl2";
			resources.ApplyResources(this.textEditSkypeRegex, "textEditSkypeRegex");
			this.textEditSkypeRegex.Name = "textEditSkypeRegex";
			resources.ApplyResources(this.checkboxSearchWebsite, "checkboxSearchWebsite");
			this.checkboxSearchWebsite.Name = "checkboxSearchWebsite";
			this.checkboxSearchWebsite.Properties.Caption = resources.GetString("checkboxSearchWebsite.Properties.Caption");
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Name = "labelControl3";
			resources.ApplyResources(this.checkBoxAdvancedSearch, "checkBoxAdvancedSearch");
			this.checkBoxAdvancedSearch.Name = "checkBoxAdvancedSearch";
			this.checkBoxAdvancedSearch.Properties.Caption = resources.GetString("checkBoxAdvancedSearch.Properties.Caption");
			resources.ApplyResources(this.checkBoxSearchWhoIS, "checkBoxSearchWhoIS");
			this.checkBoxSearchWhoIS.Name = "checkBoxSearchWhoIS";
			this.checkBoxSearchWhoIS.Properties.Caption = resources.GetString("checkBoxSearchWhoIS.Properties.Caption");
			this.groupControl1.Controls.Add(this.checkEditEmail);
			this.groupControl1.Controls.Add(this.checkEditCustomItem);
			this.groupControl1.Controls.Add(this.checkEditSkype);
			this.groupControl1.Controls.Add(this.checkEditPhone);
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.Name = "groupControl1";
			resources.ApplyResources(this.checkEditEmail, "checkEditEmail");
			this.checkEditEmail.Name = "checkEditEmail";
			this.checkEditEmail.Properties.AutoWidth = true;
			this.checkEditEmail.Properties.Caption = resources.GetString("checkEditEmail.Properties.Caption");
			resources.ApplyResources(this.checkEditCustomItem, "checkEditCustomItem");
			this.checkEditCustomItem.Name = "checkEditCustomItem";
			this.checkEditCustomItem.Properties.AutoWidth = true;
			this.checkEditCustomItem.Properties.Caption = resources.GetString("checkEditCustomItem.Properties.Caption");
			resources.ApplyResources(this.checkEditSkype, "checkEditSkype");
			this.checkEditSkype.Name = "checkEditSkype";
			this.checkEditSkype.Properties.AutoWidth = true;
			this.checkEditSkype.Properties.Caption = resources.GetString("checkEditSkype.Properties.Caption");
			resources.ApplyResources(this.checkEditPhone, "checkEditPhone");
			this.checkEditPhone.Name = "checkEditPhone";
			this.checkEditPhone.Properties.AutoWidth = true;
			this.checkEditPhone.Properties.Caption = resources.GetString("checkEditPhone.Properties.Caption");
			resources.ApplyResources(this.textEditAutoSaveNumber, "textEditAutoSaveNumber");
			this.textEditAutoSaveNumber.Name = "textEditAutoSaveNumber";
			resources.ApplyResources(this.checkEditAutosave, "checkEditAutosave");
			this.checkEditAutosave.Name = "checkEditAutosave";
			this.checkEditAutosave.Properties.AutoWidth = true;
			this.checkEditAutosave.Properties.Caption = resources.GetString("checkEditAutosave.Properties.Caption");
			this.checkEditAutosave.CheckedChanged += new System.EventHandler(this.checkEditAutosave_CheckedChanged);
			this.xtraTabPageFilter.Controls.Add(this.memoEditExcludedUrls);
			this.xtraTabPageFilter.Controls.Add(this.memoEditExcludedDomains);
			this.xtraTabPageFilter.Controls.Add(this.memoEditExcludedNames);
			this.xtraTabPageFilter.Controls.Add(this.label3);
			this.xtraTabPageFilter.Controls.Add(this.label2);
			this.xtraTabPageFilter.Controls.Add(this.label1);
			this.xtraTabPageFilter.Name = "xtraTabPageFilter";
			resources.ApplyResources(this.xtraTabPageFilter, "xtraTabPageFilter");
			resources.ApplyResources(this.memoEditExcludedUrls, "memoEditExcludedUrls");
			this.memoEditExcludedUrls.Name = "memoEditExcludedUrls";
			resources.ApplyResources(this.memoEditExcludedDomains, "memoEditExcludedDomains");
			this.memoEditExcludedDomains.Name = "memoEditExcludedDomains";
			resources.ApplyResources(this.memoEditExcludedNames, "memoEditExcludedNames");
			this.memoEditExcludedNames.Name = "memoEditExcludedNames";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.xtraTabPageProxy.Controls.Add(this.proxyBox);
			this.xtraTabPageProxy.Controls.Add(this.panelControl2);
			this.xtraTabPageProxy.Name = "xtraTabPageProxy";
			resources.ApplyResources(this.xtraTabPageProxy, "xtraTabPageProxy");
			resources.ApplyResources(this.proxyBox, "proxyBox");
			this.proxyBox.Name = "proxyBox";
			this.panelControl2.Controls.Add(this.checkEditUseProxy);
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.Name = "panelControl2";
			resources.ApplyResources(this.checkEditUseProxy, "checkEditUseProxy");
			this.checkEditUseProxy.Name = "checkEditUseProxy";
			this.checkEditUseProxy.Properties.Caption = resources.GetString("checkEditUseProxy.Properties.Caption");
			this.checkEditUseProxy.CheckedChanged += new System.EventHandler(this.checkEditUseProxy_CheckedChanged);
			this.panelControl1.Controls.Add(this.simpleButtonCancel);
			this.panelControl1.Controls.Add(this.simpleButtonSave);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			resources.ApplyResources(this.simpleButtonSave, "simpleButtonSave");
			this.simpleButtonSave.Name = "simpleButtonSave";
			this.simpleButtonSave.Click += new System.EventHandler(this.buttonSave_Click);
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SettingsDlg";
			this.Load += new System.EventHandler(this.SettingsForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPageGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControlAdv)).EndInit();
			this.groupControlAdv.ResumeLayout(false);
			this.groupControlAdv.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditCustomRegex.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditEmailRegex.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPhoneRegex.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPageLength.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSkypeRegex.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkboxSearchWebsite.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxAdvancedSearch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxSearchWhoIS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditEmail.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCustomItem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSkype.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPhone.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAutoSaveNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAutosave.Properties)).EndInit();
			this.xtraTabPageFilter.ResumeLayout(false);
			this.xtraTabPageFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEditExcludedUrls.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditExcludedDomains.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditExcludedNames.Properties)).EndInit();
			this.xtraTabPageProxy.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseProxy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

	}
}
