/*
 * Editor for one incoming-mail account. Open copies an Account's fields into the controls, Save
 * validates them and copies them back, and Verify saves and then runs a POP3 test dialog on the
 * same object before updating the status icon. The account field is the shared state, so Open must
 * be called before Save, Verify or RefreshView, which all dereference it.
 */
using EmailExtractor.Network;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace EmailExtractor.Controls
{
	/// <summary>
	/// Summary description for AccountBox.
	/// </summary>
	public class AccountBox : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private CheckEdit checkBoxLeaveMessagesOnServer;
		private DevExpress.XtraEditors.SimpleButton buttonVerify;
		private DevExpress.XtraEditors.TextEdit textBoxPassword;
		private DevExpress.XtraEditors.TextEdit textBoxUser;
		private DevExpress.XtraEditors.TextEdit textBoxHost;
		private DevExpress.XtraEditors.SpinEdit textBoxPort;
		private DevExpress.XtraEditors.CheckEdit checkBoxSSL;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Edited in place: Save writes straight into this object, so the caller sees the changes
		/// without any copy.
		/// </summary>
		public EmailExtractor.Network.Account account;
        private System.Windows.Forms.Label labelStatusImg;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private DevExpress.XtraEditors.RadioGroup radioGroupScanOptions;

		public AccountBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountBox));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelStatusImg = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList();
            this.labelStatus = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxLeaveMessagesOnServer = new DevExpress.XtraEditors.CheckEdit();
            this.buttonVerify = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxPassword = new DevExpress.XtraEditors.TextEdit();
            this.textBoxUser = new DevExpress.XtraEditors.TextEdit();
            this.textBoxHost = new DevExpress.XtraEditors.TextEdit();
            this.textBoxPort = new DevExpress.XtraEditors.SpinEdit();
            this.checkBoxSSL = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.radioGroupScanOptions = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxLeaveMessagesOnServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSSL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupScanOptions.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelStatusImg
            // 
            resources.ApplyResources(this.labelStatusImg, "labelStatusImg");
            this.labelStatusImg.ImageList = this.imageList;
            this.labelStatusImg.Name = "labelStatusImg";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxLeaveMessagesOnServer
            // 
            resources.ApplyResources(this.checkBoxLeaveMessagesOnServer, "checkBoxLeaveMessagesOnServer");
            this.checkBoxLeaveMessagesOnServer.Name = "checkBoxLeaveMessagesOnServer";
            this.checkBoxLeaveMessagesOnServer.Properties.Caption = resources.GetString("checkBoxLeaveMessagesOnServer.Properties.Caption");
            // 
            // buttonVerify
            // 
            resources.ApplyResources(this.buttonVerify, "buttonVerify");
            this.buttonVerify.Name = "buttonVerify";
            this.buttonVerify.Click += new System.EventHandler(this.buttonVerify_Click);
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Properties.PasswordChar = '*';
            // 
            // textBoxUser
            // 
            resources.ApplyResources(this.textBoxUser, "textBoxUser");
            this.textBoxUser.Name = "textBoxUser";
            // 
            // textBoxHost
            // 
            resources.ApplyResources(this.textBoxHost, "textBoxHost");
            this.textBoxHost.Name = "textBoxHost";
            // 
            // textBoxPort
            // 
            resources.ApplyResources(this.textBoxPort, "textBoxPort");
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textBoxPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.textBoxPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBoxSSL
            // 
            resources.ApplyResources(this.checkBoxSSL, "checkBoxSSL");
            this.checkBoxSSL.Name = "checkBoxSSL";
            this.checkBoxSSL.Properties.Caption = resources.GetString("checkBoxSSL.Properties.Caption");
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.radioGroupScanOptions);
            this.panelControl.Controls.Add(this.textBoxUser);
            this.panelControl.Controls.Add(this.textBoxPort);
            this.panelControl.Controls.Add(this.label3);
            this.panelControl.Controls.Add(this.textBoxHost);
            this.panelControl.Controls.Add(this.label4);
            this.panelControl.Controls.Add(this.label2);
            this.panelControl.Controls.Add(this.textBoxPassword);
            this.panelControl.Controls.Add(this.label1);
            this.panelControl.Controls.Add(this.buttonVerify);
            this.panelControl.Controls.Add(this.labelStatus);
            this.panelControl.Controls.Add(this.checkBoxSSL);
            this.panelControl.Controls.Add(this.labelStatusImg);
            this.panelControl.Controls.Add(this.checkBoxLeaveMessagesOnServer);
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.Name = "panelControl";
            // 
            // radioGroupScanOptions
            // 
            resources.ApplyResources(this.radioGroupScanOptions, "radioGroupScanOptions");
            this.radioGroupScanOptions.Name = "radioGroupScanOptions";
            this.radioGroupScanOptions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupScanOptions.Properties.Items"), resources.GetString("radioGroupScanOptions.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupScanOptions.Properties.Items2"), resources.GetString("radioGroupScanOptions.Properties.Items3"))});
            // 
            // AccountBox
            // 
            this.Controls.Add(this.panelControl);
            this.Name = "AccountBox";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxLeaveMessagesOnServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSSL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupScanOptions.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		public void Open(Account account)
		{
			this.account = account;

			textBoxHost.Text = account.Host;
			textBoxUser.Text = account.User;
			textBoxPassword.Text = account.Password;

			// default port
			textBoxPort.Value = account.Port>0 ? account.Port : 110;
            
			// settings
			checkBoxSSL.Checked = account.UseSSL;
			checkBoxLeaveMessagesOnServer.Checked = account.LeaveMessagesOnServer;
            // Index 1 of the radio group means ScanTotal is true and index 0 means false; Save
            // uses the same mapping in reverse.
            radioGroupScanOptions.SelectedIndex = account.ScanTotal ? 1 : 0;

			// refresh the view
			RefreshView();
		}


		// save the account
		public bool Save()
		{
			// Host and user must be non-empty, but the password may be empty. A rejected Save
			// returns before any field is written, so the account is left unchanged.
			if(textBoxHost.Text.Length == 0)
			{
                Dialogs.Information("Please enter the address of an incoming mail server");
				return false;
			}

			if(textBoxUser.Text.Length == 0)
			{
                Dialogs.Information("Please enter the user name of your account");
				return false;
			}

			account.Host = textBoxHost.Text;
			account.User = textBoxUser.Text;
			account.Password = textBoxPassword.Text;
			// The spin editor is limited to the range 1 to 65535, so the cast to int always yields
			// a valid port number.
			account.Port = (int)textBoxPort.Value;
			account.UseSSL = checkBoxSSL.Checked;
			account.LeaveMessagesOnServer = checkBoxLeaveMessagesOnServer.Checked;
            account.ScanTotal = radioGroupScanOptions.SelectedIndex == 1;

			return true;
		}


		private void RefreshView()
		{
            // Image 0 marks a working account and image 1 a failed one. Ok is read from the
            // account, which the test dialog may have changed.
            if (account.Ok)
                labelStatusImg.ImageIndex = 0;
            else
                labelStatusImg.ImageIndex = 1;

		}


		private void buttonVerify_Click(object sender, System.EventArgs e)
		{
			Verify();
		}


		// verify
		public void Verify()
		{
			// The test must use the values now on screen, so they are saved into the account
			// first. If validation fails, no test runs.
			if(!Save())
				return;


			// can't overwrite account as it will overwrite all properties
			// such as when user is copying an existing account
			global::Network.POP3.TestDlg dialog = new global::Network.POP3.TestDlg();
			// The dialog receives the same account object, not a copy. StartTestPop3 is called
			// before the modal ShowDialog.
			dialog.Open(account);
			dialog.StartTestPop3();
			dialog.ShowDialog(this);
			dialog.Dispose();

			// refresh the view
			RefreshView();
		}
	}
}
