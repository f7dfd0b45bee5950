/*
 * Shows an error text in a read-only box on a modal, topmost dialog. Callers use the shared
 * Instance and Open. The OK button's DialogResult ends ShowDialog, and ShowDialog does not dispose
 * the form when it closes, so Instance can be opened again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EmailExtractor
{
	public class ErrorDescriptionDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxErrorDescription;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button buttonOk;
		private System.ComponentModel.IContainer components;

		public static ErrorDescriptionDlg Instance = new ErrorDescriptionDlg();

		public ErrorDescriptionDlg()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDescriptionDlg));
			this.textBoxErrorDescription = new System.Windows.Forms.TextBox();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxErrorDescription
			// 
			resources.ApplyResources(this.textBoxErrorDescription, "textBoxErrorDescription");
			this.textBoxErrorDescription.Name = "textBoxErrorDescription";
			this.textBoxErrorDescription.ReadOnly = true;
			this.textBoxErrorDescription.TabStop = false;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// ErrorDescriptionDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.textBoxErrorDescription);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorDescriptionDlg";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Blocks the caller until the user presses OK.
		/// </summary>
		public void Open(string ErrorDescription)
		{
			this.textBoxErrorDescription.Text = ErrorDescription;
			this.ShowDialog();
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}
	}
}
