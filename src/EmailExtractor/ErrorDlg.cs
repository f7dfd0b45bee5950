/*
 * Modal error dialog. Open puts the message into a read-only text box, keeps the exception and
 * shows the form modally. The bug-report button then passes the message text and the exception's
 * string form to the static handlerSendBugReport delegate, if one has been assigned.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EmailExtractor
{
	/// <summary>
	/// диалог об ошибке
	/// </summary>
	public class ErrorDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOk;
		protected internal System.Windows.Forms.TextBox textBoxMessage;
		private System.Windows.Forms.Button buttonException;
		/// <summary>
		/// Set only by Open and read by the bug-report click. If it is null, ex.ToString() throws,
		/// the empty catch hides the error, and nothing is sent.
		/// </summary>
		private System.Exception ex;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label label4;
        private Button buttonSendBugReport;
        private ToolTip toolTip;
        private IContainer components;
        /// <summary>
        /// Static, so one assignment serves every dialog instance. While it is null, the bug-report
        /// button does nothing.
        /// </summary>
        public static delegateSendBugReport handlerSendBugReport;
		
		// конструктор
		public ErrorDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDlg));
            this.buttonOk = new System.Windows.Forms.Button();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.buttonException = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.buttonSendBugReport = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = false;
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxMessage, "textBoxMessage");
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.TabStop = false;
            // 
            // buttonException
            // 
            resources.ApplyResources(this.buttonException, "buttonException");
            this.buttonException.BackColor = System.Drawing.SystemColors.Control;
            this.buttonException.Name = "buttonException";
            this.buttonException.UseVisualStyleBackColor = false;
            this.buttonException.Click += new System.EventHandler(this.buttonException_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ImageList = this.imageList;
            this.label4.Name = "label4";
            // 
            // buttonSendBugReport
            // 
            this.buttonSendBugReport.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.buttonSendBugReport, "buttonSendBugReport");
            this.buttonSendBugReport.Name = "buttonSendBugReport";
            this.toolTip.SetToolTip(this.buttonSendBugReport, resources.GetString("buttonSendBugReport.ToolTip"));
            this.buttonSendBugReport.UseVisualStyleBackColor = false;
            this.buttonSendBugReport.Click += new System.EventHandler(this.buttonSendBugReport_Click);
            // 
            // ErrorDlg
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonSendBugReport);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonException);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDlg";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		// показать диалог
		public void Open(string msg, System.Exception e)
		{
			try
			{
				textBoxMessage.Text =   msg;
				ex = e;

				// ShowDialog blocks until the user closes the form. Any exception raised from here
				// on is swallowed by the empty catch below.
				ShowDialog();
				Close();
			} 
			catch 
			{

			}
		}

		private void buttonException_Click(object sender, System.EventArgs e)
		{
			ErrorDescriptionDlg.Instance.Open(ex.ToString());
		}

        private void buttonSendBugReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (handlerSendBugReport != null)
                    handlerSendBugReport(textBoxMessage.Text, ex.ToString());
            }
            catch { }
        }

    }
}
