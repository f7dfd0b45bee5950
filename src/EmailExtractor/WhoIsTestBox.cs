/*
 * Looks up a domain's registration record and turns it into rows of contact data. Both buttons
 * trim the domain text and call WhoIs.Lookup. The default button uses the server picked in the
 * combo box. The other button first queries with an empty server, reads the server named after
 * "Whois Server:", and queries that one. Each Add_Email call appends one row to dtWhoIsEmails,
 * which backs the grid, and the raw text goes to the memo with line ends widened to CRLF.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace EmailExtractor
{
	public class WhoIsTestBox : UserControl
	{
		/// <summary>
		/// These serve as grid field names, data table column names and the labels passed to
		/// WhoIs.LookupExactEmails, so changing one changes all three.
		/// </summary>
		public const string registrant = "Registrant";
		public const string admin = "Admin";
		public const string tech = "Tech";
		public const string billing = "Billing";

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.TextEdit textEditDomain;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSearchByDefault;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditWhoIsServers;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.MemoEdit memoEditResult;
		private DevExpress.XtraGrid.GridControl gridControlEmails;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewWhoIs;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDomain;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnServer;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmails;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnRegistrant;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAdmin;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTech;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBilling;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhones;
		

		private WhoIs wi;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(WhoIsTestBox));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSearchByDefault = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditWhoIsServers = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditDomain = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.memoEditResult = new DevExpress.XtraEditors.MemoEdit();
            this.gridControlEmails = new DevExpress.XtraGrid.GridControl();
            this.gridViewWhoIs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDomain = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnServer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEmails = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRegistrant = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAdmin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTech = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBilling = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhones = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWhoIsServers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEmails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWhoIs)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButtonSearch);
            this.panelControl1.Controls.Add(this.simpleButtonSearchByDefault);
            this.panelControl1.Controls.Add(this.comboBoxEditWhoIsServers);
            this.panelControl1.Controls.Add(this.textEditDomain);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleButtonSearch
            // 
            resources.ApplyResources(this.simpleButtonSearch, "simpleButtonSearch");
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // simpleButtonSearchByDefault
            // 
            resources.ApplyResources(this.simpleButtonSearchByDefault, "simpleButtonSearchByDefault");
            this.simpleButtonSearchByDefault.Name = "simpleButtonSearchByDefault";
            this.simpleButtonSearchByDefault.Click += new System.EventHandler(this.simpleButtonSearchByDefault_Click);
            // 
            // comboBoxEditWhoIsServers
            // 
            resources.ApplyResources(this.comboBoxEditWhoIsServers, "comboBoxEditWhoIsServers");
            this.comboBoxEditWhoIsServers.Name = "comboBoxEditWhoIsServers";
            this.comboBoxEditWhoIsServers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditWhoIsServers.Properties.Buttons"))))});
            this.comboBoxEditWhoIsServers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // textEditDomain
            // 
            resources.ApplyResources(this.textEditDomain, "textEditDomain");
            this.textEditDomain.Name = "textEditDomain";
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
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.memoEditResult);
            this.panelControl2.Controls.Add(this.gridControlEmails);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // memoEditResult
            // 
            resources.ApplyResources(this.memoEditResult, "memoEditResult");
            this.memoEditResult.Name = "memoEditResult";
            // 
            // gridControlEmails
            // 
            resources.ApplyResources(this.gridControlEmails, "gridControlEmails");
            this.gridControlEmails.MainView = this.gridViewWhoIs;
            this.gridControlEmails.Name = "gridControlEmails";
            this.gridControlEmails.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWhoIs});
            this.gridViewWhoIs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDomain,
            this.gridColumnServer,
            this.gridColumnEmails,
            this.gridColumnRegistrant,
            this.gridColumnAdmin,
            this.gridColumnTech,
            this.gridColumnBilling,
            this.gridColumnPhones});
            this.gridViewWhoIs.GridControl = this.gridControlEmails;
            this.gridViewWhoIs.Name = "gridViewWhoIs";
            this.gridViewWhoIs.OptionsBehavior.Editable = false;
            this.gridViewWhoIs.OptionsCustomization.AllowFilter = false;
            this.gridViewWhoIs.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnDomain
            // 
            resources.ApplyResources(this.gridColumnDomain, "gridColumnDomain");
            this.gridColumnDomain.FieldName = "Domain";
            this.gridColumnDomain.Name = "gridColumnDomain";
            // 
            // gridColumnServer
            // 
            resources.ApplyResources(this.gridColumnServer, "gridColumnServer");
            this.gridColumnServer.FieldName = "Server";
            this.gridColumnServer.Name = "gridColumnServer";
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
            this.gridColumnRegistrant.FieldName = WhoIsTestBox.registrant;
            this.gridColumnRegistrant.Name = "gridColumnRegistrant";
            // 
            // gridColumnAdmin
            // 
            resources.ApplyResources(this.gridColumnAdmin, "gridColumnAdmin");
            this.gridColumnAdmin.FieldName = WhoIsTestBox.admin;
            this.gridColumnAdmin.Name = "gridColumnAdmin";
            // 
            // gridColumnTech
            // 
            resources.ApplyResources(this.gridColumnTech, "gridColumnTech");
            this.gridColumnTech.FieldName = WhoIsTestBox.tech;
            this.gridColumnTech.Name = "gridColumnTech";
            // 
            // gridColumnBilling
            // 
            resources.ApplyResources(this.gridColumnBilling, "gridColumnBilling");
            this.gridColumnBilling.FieldName = WhoIsTestBox.billing;
            this.gridColumnBilling.Name = "gridColumnBilling";
            // 
            // gridColumnPhones
            // 
            resources.ApplyResources(this.gridColumnPhones, "gridColumnPhones");
            this.gridColumnPhones.FieldName = "Phones";
            this.gridColumnPhones.Name = "gridColumnPhones";
            // 
            // WhoIsTestBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "WhoIsTestBox";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWhoIsServers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEmails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWhoIs)).EndInit();
            this.ResumeLayout(false);

        }

		/// <summary>
		/// Each Add_Email call resets these to empty and then fills them again.
		/// </summary>
		public string reg_email = String.Empty;
		public string admin_email = String.Empty;
		public string tech_email = String.Empty;
		public string billing_email = String.Empty;
		public string contact_emails = String.Empty;
		public string contact_phones = String.Empty;

		/// <summary>
		/// One row is added per completed lookup and no rows are removed, so earlier results stay
		/// in the grid.
		/// </summary>
		private DataTable dtWhoIsEmails = new DataTable();

		public WhoIsTestBox()
		{
			// Add_Email fills these columns by position, so the order here must match its object
			// array.
			dtWhoIsEmails.Columns.Add("Domain", System.Type.GetType("System.String"));
			dtWhoIsEmails.Columns.Add("Server", System.Type.GetType("System.String"));
			dtWhoIsEmails.Columns.Add("Emails", System.Type.GetType("System.String"));
			dtWhoIsEmails.Columns.Add(WhoIsTestBox.registrant, System.Type.GetType("System.String"));
			dtWhoIsEmails.Columns.Add(WhoIsTestBox.admin, System.Type.GetType("System.String"));
			dtWhoIsEmails.Columns.Add(WhoIsTestBox.tech, System.Type.GetType("System.String"));
			dtWhoIsEmails.Columns.Add(WhoIsTestBox.billing, System.Type.GetType("System.String"));
			dtWhoIsEmails.Columns.Add("Phones", System.Type.GetType("System.String"));

			InitializeComponent();
		}

		public void Init()
		{
			for (int i = 0; i < WhoIs.whoisServers.Count; i++) {
				// Only the third element of each server entry is listed, and Init must run before
				// the combo box has any items.
				comboBoxEditWhoIsServers.Properties.Items.Add(((string[])WhoIs.whoisServers[i])[2]);
			}
		}

		private void simpleButtonSearchByDefault_Click(Object sender, EventArgs e)
		{
			wi = new WhoIs();
			try {
				string whoisServer = comboBoxEditWhoIsServers.Text;
				string domain = textEditDomain.Text.Trim();
				// The handler is attached before Lookup, so a completion event raised during that
				// call reaches OnLookupComplete.
				wi.LookupComplete += new WhoIs.WhoisEventHandler(OnLookupComplete);
				wi.Lookup(domain, whoisServer);
				memoEditResult.Text = wi.result.Replace("\r\n", "\n").Replace("\n", "\r\n");
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}

		private void simpleButtonSearch_Click(Object sender, EventArgs e)
		{
			String whoisString = String.Empty;
			try {
				// This local hides the field wi.
				WhoIs wi = new WhoIs();
				wi.Lookup(textEditDomain.Text.Trim(), "");
				whoisString = wi.result;
				string whoisServer = "";
				// For example, with "Whois Server: abc\n" in the text, ind points at the label, 13
				// skips its length, and the trimmed text up to the next newline gives "abc".
				int ind = whoisString.IndexOf("Whois Server:");
				if (ind >= 0) {
					int ind2 = whoisString.IndexOf("\n", ind);
					whoisServer = whoisString.Substring(ind + 13, ind2 - ind - 13).Trim();
				}
				// Only the second lookup has the handler, so only the referred server's record
				// becomes a row.
				wi.LookupComplete += new WhoIs.WhoisEventHandler(OnLookupComplete);
				wi.Lookup(textEditDomain.Text.Trim(), whoisServer);
				// For servers in m.specialWhoIsSrv, the last URL in the record is downloaded and
				// that page is passed to Add_Email. OnLookupComplete skips these servers, so no
				// second row is added.
				if (m.specialWhoIsSrv.Contains(whoisServer)) {
					Uri checkUrl = new Uri(UrlTools.FindLastUrl(wi.result));
					Downloader dl = new Downloader();
					string htm_source = dl.DownloadHTML(checkUrl, new WebSettings("", false, ""));
					if (htm_source != null) {
						Add_Email(htm_source, whoisServer, wi.Domain);
					}
				}
				// The memo shows the first record, a separator, then the referred record.
				whoisString += "\r\n-------------------------------------------------------------------------\r\n";
				whoisString += wi.result;
				memoEditResult.Text = whoisString.Replace("\r\n", "\n").Replace("\n", "\r\n");
			} catch (Exception ex) {				
				MessageBox.Show(ex.Message);
			}
		}
		private void OnLookupComplete(object sender, WhoIs.WhoisEventArgs e)
		{
			if (!m.specialWhoIsSrv.Contains(e.WhoisServer)) {
				Add_Email(e.WhoisInfo, e.WhoisServer, e.Domain);
			}
		}

		private void Add_Email(string info, string whoisServer, string domain)
		{			
			reg_email = String.Empty;
			admin_email = String.Empty;
			tech_email = String.Empty;
			billing_email = String.Empty;
			contact_emails = String.Empty;
			contact_phones = String.Empty;
			// The general email and phone lists are taken only outside m.specialWhoIsSrv, while
			// the four role emails are always looked up.
			if (!m.specialWhoIsSrv.Contains(whoisServer)) {
				contact_emails = WhoIs.LookupEmails(info);
				contact_phones = WhoIs.LookupPhones(info);
			}
			reg_email = WhoIs.LookupExactEmails(info, WhoIsTestBox.registrant);
			admin_email = WhoIs.LookupExactEmails(info, WhoIsTestBox.admin);
			tech_email = WhoIs.LookupExactEmails(info, WhoIsTestBox.tech);
			billing_email = WhoIs.LookupExactEmails(info, WhoIsTestBox.billing);
			
			try {				
				dtWhoIsEmails.Rows.Add(new object[] { domain, whoisServer, contact_emails, reg_email, admin_email, tech_email, billing_email, contact_phones });
			} catch (Exception ex) {
			}
			// Rebinding the view and calling Application.DoEvents let the grid repaint while the
			// click handler is still running.
			gridControlEmails.DataSource = dtWhoIsEmails.DefaultView;
			gridControlEmails.Update();
			Application.DoEvents();

		}
	}
}
