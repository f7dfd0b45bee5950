/*
 * Dialog of the account editor's Verify button. Open takes the account, StartTestPop3 signs in to
 * its POP3 server with the account's own host, port, SSL, user and password, records in
 * account.Ok whether the server took the user and password, and shows the outcome and the
 * server's reply; the caller then shows the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EmailExtractor;

namespace Network.POP3
{
	public class TestDlg : DialogBase
	{
		/// <summary>
		/// The reply POP3Engine.Signin gives for an empty mailbox, after the password was taken.
		/// </summary>
		private const string EmptyMailbox = "Empty Mailbox";

		private System.Windows.Forms.Label labelAccount;
		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.TextBox textBoxReply;
		private DevExpress.XtraEditors.PanelControl panelControlButtons;
		private DevExpress.XtraEditors.SimpleButton simpleButtonOk;

		/// <summary>
		/// The caller's own object: the test sets its Ok field.
		/// </summary>
		private EmailExtractor.Network.Account account;

		public TestDlg()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestDlg));
			this.labelAccount = new System.Windows.Forms.Label();
			this.labelResult = new System.Windows.Forms.Label();
			this.textBoxReply = new System.Windows.Forms.TextBox();
			this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
			this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
			this.panelControlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelAccount
			// 
			resources.ApplyResources(this.labelAccount, "labelAccount");
			this.labelAccount.Name = "labelAccount";
			// 
			// labelResult
			// 
			resources.ApplyResources(this.labelResult, "labelResult");
			this.labelResult.Name = "labelResult";
			// 
			// textBoxReply
			// 
			resources.ApplyResources(this.textBoxReply, "textBoxReply");
			this.textBoxReply.Name = "textBoxReply";
			this.textBoxReply.ReadOnly = true;
			this.textBoxReply.TabStop = false;
			// 
			// panelControlButtons
			// 
			this.panelControlButtons.Controls.Add(this.simpleButtonOk);
			resources.ApplyResources(this.panelControlButtons, "panelControlButtons");
			this.panelControlButtons.Name = "panelControlButtons";
			// 
			// simpleButtonOk
			// 
			resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
			this.simpleButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButtonOk.Name = "simpleButtonOk";
			// 
			// TestDlg
			// 
			this.AcceptButton = this.simpleButtonOk;
			this.CancelButton = this.simpleButtonOk;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelAccount);
			this.Controls.Add(this.labelResult);
			this.Controls.Add(this.textBoxReply);
			this.Controls.Add(this.panelControlButtons);
			this.Name = "TestDlg";
			((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
			this.panelControlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public void Open(EmailExtractor.Network.Account account)
		{
			this.account = account;

			labelAccount.Text = string.Format("{0}:{1}", account.Name, account.Port);
			labelResult.Text = string.Empty;
			textBoxReply.Text = string.Empty;
		}

		/// <summary>
		/// Runs on the calling thread before the dialog is shown. An empty mailbox makes Signin
		/// return false, but the account works, so it counts as Ok.
		/// </summary>
		public void StartTestPop3()
		{
			Cursor.Current = Cursors.WaitCursor;

			POP3Engine pop3 = new POP3Engine(account.User, account.Password, account.Host, account.Port, account.UseSSL);
			bool signIn = pop3.Signin();
			string reply = pop3.Pop3Reply.Message;
			account.Ok = signIn || reply == EmptyMailbox;

			// Ends the session; after a failed connection there is none, and Quit throws.
			try
			{
				pop3.Quit();
			}
			catch
			{
			}

			if (account.Ok)
			{
				labelResult.Text = "The account works.";
				textBoxReply.Text = "The server accepted the user name and password.\r\n"
					+ (signIn ? string.Format("Messages on the server: {0}", pop3.Messages.Count) : reply);
			}
			else
			{
				labelResult.Text = "The test failed. The server's reply:";
				textBoxReply.Text = reply;
			}

			Cursor.Current = Cursors.Default;
		}
	}
}
