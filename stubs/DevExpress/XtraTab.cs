/*
 * Stand-in for the DevExpress WinForms controls, written for this program: the tab control of
 * DevExpress.XtraTab, built on the Windows Forms TabControl and TabPage (TabPages, Text of a page
 * and the rest work as there).
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
	public class XtraTabPage : TabPage
	{
	}

	public class XtraTabControl : TabControl, ISupportInitialize
	{
		private XtraTabPage pendingPage;

		/// <summary>
		/// The page shown. A page set before it is added to TabPages is shown once it is added.
		/// </summary>
		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set
			{
				if (value != null && !TabPages.Contains(value))
				{
					pendingPage = value;
					return;
				}
				pendingPage = null;
				SelectedTab = value;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (pendingPage != null && e.Control == pendingPage)
			{
				pendingPage = null;
				SelectedTab = (TabPage)e.Control;
			}
		}
	}
}
