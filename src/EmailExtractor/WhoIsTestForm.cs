/*
 * Dialog of the WHOIS tool's Test button. It holds one WhoIsTestBox, which fills it, and fills
 * the box's server list when it is created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EmailExtractor
{
	public class WhoIsTestForm : DialogBase
	{
		private EmailExtractor.WhoIsTestBox whoIsTestBox;

		public WhoIsTestForm()
		{
			InitializeComponent();

			whoIsTestBox.Init();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhoIsTestForm));
			this.whoIsTestBox = new EmailExtractor.WhoIsTestBox();
			this.SuspendLayout();
			// 
			// whoIsTestBox
			// 
			resources.ApplyResources(this.whoIsTestBox, "whoIsTestBox");
			this.whoIsTestBox.Name = "whoIsTestBox";
			// 
			// WhoIsTestForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.whoIsTestBox);
			this.Name = "WhoIsTestForm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
