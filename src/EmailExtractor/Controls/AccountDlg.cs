/*
 * Modal dialog that edits one account through an embedded AccountBox. Open loads the account into
 * the box and shows the dialog. The OK button, whose DialogResult is OK, writes the box back
 * through Save before the dialog closes. Cancel closes the dialog without calling Save.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EmailExtractor.Controls
{
	public class AccountDlg : System.Windows.Forms.Form
	{
		public AccountBox accountBox;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private System.ComponentModel.Container components = null;

		private EmailExtractor.Network.Account account;

		public AccountDlg()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountDlg));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.accountBox = new EmailExtractor.Controls.AccountBox();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.simpleButton2);
			this.panelControl1.Controls.Add(this.simpleButton1);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// simpleButton2
			// 
			resources.ApplyResources(this.simpleButton2, "simpleButton2");
			this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// simpleButton1
			// 
			resources.ApplyResources(this.simpleButton1, "simpleButton1");
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton1.Name = "simpleButton1";
			// 
			// accountBox
			// 
			resources.ApplyResources(this.accountBox, "accountBox");
			this.accountBox.Name = "accountBox";
			// 
			// AccountDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.accountBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AccountDlg";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public DialogResult Open(EmailExtractor.Network.Account account)
		{
			this.account = account;

			accountBox.Open(account);

			return base.ShowDialog();
		}

		/// <summary>
		/// This is the only place Save is called, so closing the dialog any other way skips it.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (!accountBox.Save())
				DialogResult = DialogResult.None;
		}
	}
}
