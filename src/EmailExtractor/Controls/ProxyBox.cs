/*
 * Proxy page of the settings dialog. Bind shows the settings' own proxy list, one row per proxy
 * with its address, port, whether it is used and the last test result. The editors below the
 * list show the selected proxy and write every change straight into it, so the settings dialog
 * reads the edited list from proxyList without a save step. TestProxyList loads
 * m.urlVerified through each active proxy, shows the result in its row and takes a proxy that
 * fails out of use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace EmailExtractor.Controls
{
	public class ProxyBox : System.Windows.Forms.UserControl
	{
		private const int ColumnAddress = 0;
		private const int ColumnPort = 1;
		private const int ColumnActive = 2;
		private const int ColumnTest = 3;

		private System.Windows.Forms.ListView listViewProxies;
		private System.Windows.Forms.ColumnHeader columnHeaderAddress;
		private System.Windows.Forms.ColumnHeader columnHeaderPort;
		private System.Windows.Forms.ColumnHeader columnHeaderActive;
		private System.Windows.Forms.ColumnHeader columnHeaderTest;
		private DevExpress.XtraEditors.PanelControl panelControlEdit;
		private System.Windows.Forms.Label labelAddress;
		private DevExpress.XtraEditors.TextEdit textEditAddress;
		private System.Windows.Forms.Label labelPort;
		private DevExpress.XtraEditors.SpinEdit spinEditPort;
		private DevExpress.XtraEditors.CheckEdit checkEditActive;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRemove;
		private DevExpress.XtraEditors.SimpleButton simpleButtonTest;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The list given to Bind, edited in place; each row's Tag is its Proxy.
		/// </summary>
		public ProxyList proxyList;

		/// <summary>
		/// Set while the editors are filled from code, so their change events write nothing back.
		/// </summary>
		private bool showing;

		public ProxyBox()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyBox));
			this.listViewProxies = new System.Windows.Forms.ListView();
			this.columnHeaderAddress = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPort = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderActive = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTest = new System.Windows.Forms.ColumnHeader();
			this.panelControlEdit = new DevExpress.XtraEditors.PanelControl();
			this.labelAddress = new System.Windows.Forms.Label();
			this.textEditAddress = new DevExpress.XtraEditors.TextEdit();
			this.labelPort = new System.Windows.Forms.Label();
			this.spinEditPort = new DevExpress.XtraEditors.SpinEdit();
			this.checkEditActive = new DevExpress.XtraEditors.CheckEdit();
			this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonTest = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panelControlEdit)).BeginInit();
			this.panelControlEdit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditAddress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditPort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// listViewProxies
			// 
			this.listViewProxies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderAddress,
			this.columnHeaderPort,
			this.columnHeaderActive,
			this.columnHeaderTest});
			resources.ApplyResources(this.listViewProxies, "listViewProxies");
			this.listViewProxies.FullRowSelect = true;
			this.listViewProxies.HideSelection = false;
			this.listViewProxies.MultiSelect = false;
			this.listViewProxies.Name = "listViewProxies";
			this.listViewProxies.UseCompatibleStateImageBehavior = false;
			this.listViewProxies.View = System.Windows.Forms.View.Details;
			this.listViewProxies.SelectedIndexChanged += new System.EventHandler(this.listViewProxies_SelectedIndexChanged);
			// 
			// columnHeaderAddress
			// 
			resources.ApplyResources(this.columnHeaderAddress, "columnHeaderAddress");
			// 
			// columnHeaderPort
			// 
			resources.ApplyResources(this.columnHeaderPort, "columnHeaderPort");
			// 
			// columnHeaderActive
			// 
			resources.ApplyResources(this.columnHeaderActive, "columnHeaderActive");
			// 
			// columnHeaderTest
			// 
			resources.ApplyResources(this.columnHeaderTest, "columnHeaderTest");
			// 
			// panelControlEdit
			// 
			this.panelControlEdit.Controls.Add(this.labelAddress);
			this.panelControlEdit.Controls.Add(this.textEditAddress);
			this.panelControlEdit.Controls.Add(this.labelPort);
			this.panelControlEdit.Controls.Add(this.spinEditPort);
			this.panelControlEdit.Controls.Add(this.checkEditActive);
			this.panelControlEdit.Controls.Add(this.simpleButtonAdd);
			this.panelControlEdit.Controls.Add(this.simpleButtonRemove);
			this.panelControlEdit.Controls.Add(this.simpleButtonTest);
			resources.ApplyResources(this.panelControlEdit, "panelControlEdit");
			this.panelControlEdit.Name = "panelControlEdit";
			// 
			// labelAddress
			// 
			resources.ApplyResources(this.labelAddress, "labelAddress");
			this.labelAddress.Name = "labelAddress";
			// 
			// textEditAddress
			// 
			resources.ApplyResources(this.textEditAddress, "textEditAddress");
			this.textEditAddress.Name = "textEditAddress";
			this.textEditAddress.EditValueChanged += new System.EventHandler(this.editor_EditValueChanged);
			// 
			// labelPort
			// 
			resources.ApplyResources(this.labelPort, "labelPort");
			this.labelPort.Name = "labelPort";
			// 
			// spinEditPort
			// 
			resources.ApplyResources(this.spinEditPort, "spinEditPort");
			this.spinEditPort.Name = "spinEditPort";
			this.spinEditPort.Properties.MaxValue = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.spinEditPort.Properties.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.spinEditPort.EditValueChanged += new System.EventHandler(this.editor_EditValueChanged);
			// 
			// checkEditActive
			// 
			resources.ApplyResources(this.checkEditActive, "checkEditActive");
			this.checkEditActive.Name = "checkEditActive";
			this.checkEditActive.Properties.Caption = resources.GetString("checkEditActive.Properties.Caption");
			this.checkEditActive.EditValueChanged += new System.EventHandler(this.editor_EditValueChanged);
			// 
			// simpleButtonAdd
			// 
			resources.ApplyResources(this.simpleButtonAdd, "simpleButtonAdd");
			this.simpleButtonAdd.Name = "simpleButtonAdd";
			this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
			// 
			// simpleButtonRemove
			// 
			resources.ApplyResources(this.simpleButtonRemove, "simpleButtonRemove");
			this.simpleButtonRemove.Name = "simpleButtonRemove";
			this.simpleButtonRemove.Click += new System.EventHandler(this.simpleButtonRemove_Click);
			// 
			// simpleButtonTest
			// 
			resources.ApplyResources(this.simpleButtonTest, "simpleButtonTest");
			this.simpleButtonTest.Name = "simpleButtonTest";
			this.simpleButtonTest.Click += new System.EventHandler(this.simpleButtonTest_Click);
			// 
			// ProxyBox
			// 
			this.Controls.Add(this.listViewProxies);
			this.Controls.Add(this.panelControlEdit);
			this.Name = "ProxyBox";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.panelControlEdit)).EndInit();
			this.panelControlEdit.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditAddress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditPort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void Bind(ProxyList proxyList)
		{
			this.proxyList = proxyList;

			listViewProxies.Items.Clear();
			foreach (Proxy proxy in proxyList.Proxies)
			{
				listViewProxies.Items.Add(CreateItem(proxy));
			}

			if (listViewProxies.Items.Count > 0)
				listViewProxies.Items[0].Selected = true;
			ShowProxy(SelectedItem);
		}

		/// <summary>
		/// Tests each active proxy by loading m.urlVerified through it, one after the other on this
		/// thread, and shows the result in its row. A proxy that fails is taken out of use, so the
		/// settings keep only working proxies active. With showResult the number of working
		/// proxies is also shown in a message.
		/// </summary>
		public void TestProxyList(bool showResult)
		{
			Cursor.Current = Cursors.WaitCursor;

			List<Proxy> activeProxies = proxyList.GetActiveProxy();
			int workingCount = 0;
			for (int i = 0; i < activeProxies.Count; i++)
			{
				ListViewItem item = FindItem(activeProxies[i]);
				if (item != null)
				{
					item.SubItems[ColumnTest].Text = "Testing...";
					listViewProxies.Refresh();
				}

				bool ok;
				try
				{
					ok = Downloader.IsProxyOk(proxyList.GetProxy(activeProxies, i));
				}
				catch (UriFormatException)
				{
					// An address that makes no URI, such as an empty one.
					ok = false;
				}

				if (ok)
					workingCount++;
				else
					activeProxies[i].Active = false;

				if (item != null)
				{
					RefreshItem(item);
					item.SubItems[ColumnTest].Text = ok ? "OK" : "Failed, taken out of use";
				}
			}
			ShowProxy(SelectedItem);

			Cursor.Current = Cursors.Default;

			if (showResult)
				Dialogs.Information(string.Format("{0} of {1} active proxies work.", workingCount, activeProxies.Count));
		}

		private ListViewItem SelectedItem
		{
			get { return listViewProxies.SelectedItems.Count > 0 ? listViewProxies.SelectedItems[0] : null; }
		}

		private ListViewItem CreateItem(Proxy proxy)
		{
			ListViewItem item = new ListViewItem(new string[] { "", "", "", "" });
			item.Tag = proxy;
			RefreshItem(item);
			return item;
		}

		private ListViewItem FindItem(Proxy proxy)
		{
			foreach (ListViewItem item in listViewProxies.Items)
			{
				if (item.Tag == proxy)
					return item;
			}
			return null;
		}

		private void RefreshItem(ListViewItem item)
		{
			Proxy proxy = (Proxy)item.Tag;
			item.SubItems[ColumnAddress].Text = proxy.Address;
			item.SubItems[ColumnPort].Text = proxy.Port.ToString();
			item.SubItems[ColumnActive].Text = proxy.Active ? "Yes" : "No";
		}

		/// <summary>
		/// Fills the editors from the row's proxy; null empties and disables them.
		/// </summary>
		private void ShowProxy(ListViewItem item)
		{
			Proxy proxy = item != null ? (Proxy)item.Tag : null;
			bool selected = proxy != null;

			showing = true;
			textEditAddress.Text = selected ? proxy.Address : "";
			spinEditPort.Value = selected && proxy.Port > 0 ? proxy.Port : 1;
			checkEditActive.Checked = selected && proxy.Active;
			showing = false;

			textEditAddress.Enabled = selected;
			spinEditPort.Enabled = selected;
			checkEditActive.Enabled = selected;
			simpleButtonRemove.Enabled = selected;
		}

		private void listViewProxies_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowProxy(SelectedItem);
		}

		/// <summary>
		/// Writes the editors into the selected proxy; its last test result no longer holds.
		/// </summary>
		private void editor_EditValueChanged(object sender, EventArgs e)
		{
			ListViewItem item = SelectedItem;
			if (showing || item == null)
				return;

			Proxy proxy = (Proxy)item.Tag;
			proxy.Address = textEditAddress.Text.Trim();
			proxy.Port = (int)spinEditPort.Value;
			proxy.Active = checkEditActive.Checked;

			RefreshItem(item);
			item.SubItems[ColumnTest].Text = "";
		}

		/// <summary>
		/// Adds an active proxy with an empty address and selects it for the address to be typed.
		/// </summary>
		private void simpleButtonAdd_Click(object sender, EventArgs e)
		{
			Proxy proxy = new Proxy();
			proxy.Address = "";
			proxy.Port = 8080;
			proxy.Active = true;
			proxyList.Proxies.Add(proxy);

			ListViewItem item = CreateItem(proxy);
			listViewProxies.Items.Add(item);
			listViewProxies.SelectedItems.Clear();
			item.Selected = true;
			item.EnsureVisible();
			ShowProxy(item);
			textEditAddress.Focus();
		}

		private void simpleButtonRemove_Click(object sender, EventArgs e)
		{
			ListViewItem item = SelectedItem;
			if (item == null)
				return;

			int index = item.Index;
			proxyList.Proxies.Remove((Proxy)item.Tag);
			listViewProxies.Items.Remove(item);

			if (index >= listViewProxies.Items.Count)
				index = listViewProxies.Items.Count - 1;
			if (index >= 0)
				listViewProxies.Items[index].Selected = true;
			ShowProxy(SelectedItem);
		}

		private void simpleButtonTest_Click(object sender, EventArgs e)
		{
			TestProxyList(true);
		}
	}
}
