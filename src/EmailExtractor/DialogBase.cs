/*
 * Base XtraForm for dialogs. The constructor applies the shared settings: a fixed border, no
 * minimize or maximize box, centered on screen, and hidden from the taskbar. Disposing the form
 * also disposes its component container when one exists.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace EmailExtractor
{
	public class DialogBase : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DialogBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DialogBase";
			this.ResumeLayout(false);

		}
		#endregion

		public DialogBase()
		{
			InitializeComponent();
		}
	}
}
