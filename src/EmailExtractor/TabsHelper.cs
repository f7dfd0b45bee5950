/*
 * Moves every control from each page of a TabControl onto one Panel and hides the TabControl, so
 * pages are switched by toggling the visibility of their controls. Init records each page's
 * controls and caption in two arrays that share the tab order. ShowTab(int) makes the chosen
 * page's controls visible and hides those of the page shown before. ShowTab(string) finds a page
 * by its caption and then calls ShowTab(int).
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;

namespace EmailExtractor
{
	public partial class WizardBase
	{
	public class TabsHelper
	{
		/// <summary>
		/// Index of the page now shown. It starts at -1, so the first ShowTab call never returns
		/// early, and prevTab becomes -1, which skips the hide loop.
		/// </summary>
		public int curTab = -1;
		public int prevTab = -2;
		public string curTabName = null;

		/// <summary>
		/// pageControls[i] holds the controls that were on page i, and names[i] holds that page's caption.
		/// </summary>
		private Control[][] pageControls;
		private string[] names;

		private TabControl tabControl;
		private Panel panel;

		public TabsHelper(Form form, TabControl tabControl, Panel panel)
		{
			this.tabControl = tabControl;
			this.panel = panel;

			if (form != null)
			{
				form.Height -= 18 + 3;
				form.Width -= 6;
			}

			tabControl.Visible = false;

			Init();
		}
		private void Init()
		{
			int i = 0;
			int j;

			// Create arrays for keeping track of tabpage hierarchy

			pageControls = new Control[tabControl.TabCount][];
			names = new string[tabControl.TabCount];
			TabPage tp;

			// Use the IEnumerator interface:

			IEnumerator ie = tabControl.TabPages.GetEnumerator();
			while (ie.MoveNext())
			{

				// Cast Current from type Object, for instance...
				tp = (TabPage)ie.Current;

				names[i] = tp.Text;
				pageControls[i] = new Control[tp.Controls.Count];

				j = 0;
				foreach (Control c in tp.Controls)
				{
					pageControls[i][j] = c;
					j++; // Count of controls on a TabPage
				}
				i++; // Count of TabPages
			}

			// Controls are collected first and moved in a second pass. Adding a control to the
			// panel removes it from its tab page, which would change the collection being
			// enumerated.
			for (i = 0; i < pageControls.Length; i++)
			{
				for (j = 0; j < pageControls[i].Length; j++)
				{
					try
					{
						panel.Controls.Add(pageControls[i][j]);
						pageControls[i][j].Visible = false;
					}
					catch (Exception ex)
					{
						ExMgr.Alert(ex);
					}
				}
			}
		}

		public void ShowTab(int i)
		{
			if (i == curTab) return;

			prevTab = curTab;
			curTab = i;

			panel.SuspendLayout();

			// An index outside the page range throws here. The string overload catches that
			// exception, but a direct call to this overload does not.
			for (int j = 0; j < pageControls[i].Length; j++)
			{
				pageControls[i][j].Visible = true;
				if (pageControls[i][j]is Label) pageControls[i][j].SendToBack(); // Problem Keeping the Label Backward
			}

			if (prevTab >= 0)
			{
				for (int j = 0; j < pageControls[prevTab].Length; j++)
				{
					pageControls[prevTab][j].Visible = false;
				}
			}
			panel.ResumeLayout();
		}
		public void ShowTab(string name)
		{
			try
			{
				curTabName = name;

				// If two pages have the same caption, the first match wins. If no caption matches,
				// curTabName still changes but the visible controls stay the same.
				for (int i = 0; i < pageControls.Length; i++)
				{
					if (names[i] == name)
					{
						ShowTab(i);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				ExMgr.Error(ex);
			}
		}
	}
}
}
