/*
 * Stand-in for the DevExpress WinForms bar and ribbon controls (DevExpress.XtraBars and
 * DevExpress.XtraBars.Ribbon), written for this program from the calls its files make.
 * RibbonControl shows the item links of the selected page's groups as a row of large buttons (with
 * page tabs above when headers are shown), RibbonStatusBar is a StatusStrip showing its static
 * captions and edit values, and PopupMenu becomes a drop-down menu of its item links. Captions,
 * glyphs, enabled states and edit values follow changes made at run time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs
	{
		private readonly BarItem item;

		public ItemClickEventArgs(BarItem item)
		{
			this.item = item;
		}

		public BarItem Item
		{
			get { return item; }
		}
	}

	public enum BarButtonStyle
	{
		Default,
		DropDown
	}

	public enum BarItemLinkAlignment
	{
		Default,
		Left,
		Right
	}

	public enum BarStaticItemSize
	{
		None,
		Spring
	}

	/// <summary>
	/// An item shown by the links that point at it. Changes to what it shows raise Changed, which
	/// the ribbon and the status bar use to refresh their buttons and labels.
	/// </summary>
	public class BarItem : NotifyingComponent
	{
		private string caption = "";
		private bool enabled = true;
		private Image glyph;
		private Image largeGlyph;

		public event ItemClickEventHandler ItemClick;

		public int Id { get; set; }

		public string Name { get; set; }

		public BarItemLinkAlignment Alignment { get; set; }

		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value ?? "";
				OnChanged();
			}
		}

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				OnChanged();
			}
		}

		public Image Glyph
		{
			get { return glyph; }
			set
			{
				glyph = value;
				OnChanged();
			}
		}

		public Image LargeGlyph
		{
			get { return largeGlyph; }
			set
			{
				largeGlyph = value;
				OnChanged();
			}
		}

		internal void PerformClick()
		{
			if (enabled)
			{
				ItemClick?.Invoke(this, new ItemClickEventArgs(this));
			}
		}
	}

	public class BarButtonItem : BarItem
	{
		public BarButtonStyle ButtonStyle { get; set; }

		/// <summary>
		/// With a DropDown style, a click anywhere on the button opens the drop-down instead of
		/// raising ItemClick.
		/// </summary>
		public bool ActAsDropDown { get; set; }

		public PopupMenu DropDownControl { get; set; }
	}

	public class BarStaticItem : BarItem
	{
		private AppearanceObject appearance = new AppearanceObject();

		public BarStaticItemSize AutoSize { get; set; }

		public StringAlignment TextAlignment { get; set; }

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}
	}

	public class BarEditItem : BarItem
	{
		private object editValue;
		private int width = 60;

		public RepositoryItem Edit { get; set; }

		/// <summary>
		/// Width of the box showing the value.
		/// </summary>
		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		public object EditValue
		{
			get { return editValue; }
			set
			{
				editValue = value;
				OnChanged();
			}
		}
	}

	public class BarItemLink
	{
		private readonly BarItem item;
		private readonly bool beginGroup;

		internal BarItemLink(BarItem item, bool beginGroup)
		{
			this.item = item;
			this.beginGroup = beginGroup;
		}

		public BarItem Item
		{
			get { return item; }
		}

		/// <summary>
		/// A separator is drawn before this link.
		/// </summary>
		public bool BeginGroup
		{
			get { return beginGroup; }
		}
	}

	public class BarItemLinkCollection : NotifyingCollection<BarItemLink>
	{
		public BarItemLink Add(BarItem item)
		{
			return Add(item, false);
		}

		public BarItemLink Add(BarItem item, bool beginGroup)
		{
			BarItemLink link = new BarItemLink(item, beginGroup);
			Add(link);
			return link;
		}
	}

	/// <summary>
	/// A menu of item links; a drop-down button whose DropDownControl it is shows these links as
	/// menu items, and clicking one raises that item's ItemClick.
	/// </summary>
	public class PopupMenu : Component, ISupportInitialize
	{
		private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

		public PopupMenu()
		{
		}

		public PopupMenu(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		public string Name { get; set; }

		public RibbonControl Ribbon { get; set; }

		public BarItemLinkCollection ItemLinks
		{
			get { return itemLinks; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Fills a drop-down with a menu item for each link, read at the moment the menu opens so
		/// that captions and enabled states are current.
		/// </summary>
		internal void FillDropDown(ToolStripItemCollection items)
		{
			items.Clear();
			foreach (BarItemLink link in itemLinks)
			{
				if (link.BeginGroup && items.Count > 0)
				{
					items.Add(new ToolStripSeparator());
				}
				BarItemLink current = link;
				ToolStripMenuItem menuItem = new ToolStripMenuItem(link.Item.Caption, link.Item.Glyph ?? link.Item.LargeGlyph);
				menuItem.Enabled = link.Item.Enabled;
				menuItem.Click += delegate { current.Item.PerformClick(); };
				items.Add(menuItem);
			}
		}
	}
}

namespace DevExpress.XtraBars.Ribbon
{
	public enum ShowPageHeadersMode
	{
		Default,
		Show,
		Hide
	}

	public enum RibbonQuickAccessToolbarLocation
	{
		Default,
		Below,
		Hidden
	}

	public class RibbonBarItems : NotifyingCollection<BarItem>
	{
	}

	public class RibbonPageCategory : Component
	{
		public string Name { get; set; }

		public string Caption { get; set; }
	}

	public class RibbonPageCategoryCollection : NotifyingCollection<RibbonPageCategory>
	{
	}

	public class RibbonPageGroup : NotifyingComponent
	{
		private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

		public RibbonPageGroup()
		{
			itemLinks.Changed += delegate { OnChanged(); };
		}

		public string Name { get; set; }

		public string Caption { get; set; }

		public BarItemLinkCollection ItemLinks
		{
			get { return itemLinks; }
		}
	}

	public class RibbonPageGroupCollection : NotifyingCollection<RibbonPageGroup>
	{
	}

	public class RibbonPage : NotifyingComponent
	{
		private readonly RibbonPageGroupCollection groups = new RibbonPageGroupCollection();
		private string caption = "";

		public RibbonPage()
		{
			groups.Changed += delegate { OnChanged(); };
		}

		public string Name { get; set; }

		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value ?? "";
				OnChanged();
			}
		}

		public RibbonPageGroupCollection Groups
		{
			get { return groups; }
		}
	}

	public class RibbonPageCollection : NotifyingCollection<RibbonPage>
	{
	}

	/// <summary>
	/// The bar items a bar shows. A change to one of them is handed to the bar's show callback,
	/// on the thread that owns the bar.
	/// </summary>
	internal sealed class ShownItems
	{
		private readonly Control bar;
		private readonly Action<BarItem> show;
		private readonly List<BarItem> items = new List<BarItem>();

		internal ShownItems(Control bar, Action<BarItem> show)
		{
			this.bar = bar;
			this.show = show;
		}

		internal void Add(BarItem item)
		{
			if (!items.Contains(item))
			{
				items.Add(item);
				item.Changed += Item_Changed;
			}
		}

		internal void Clear()
		{
			foreach (BarItem item in items)
			{
				item.Changed -= Item_Changed;
			}
			items.Clear();
		}

		private void Item_Changed(object sender, EventArgs e)
		{
			if (bar.InvokeRequired)
			{
				bar.BeginInvoke(new EventHandler(Item_Changed), sender, e);
				return;
			}
			show((BarItem)sender);
		}
	}

	/// <summary>
	/// Docked at the top: a strip of page tabs (shown as ShowPageHeadersMode asks; by default when
	/// there is more than one page) over a row of large buttons for the selected page's groups,
	/// one per item link, groups and BeginGroup links parted by separators. Its height follows its
	/// content.
	/// </summary>
	public class RibbonControl : Control, ISupportInitialize
	{
		private static readonly Size GlyphSize = new Size(32, 32);

		private readonly RibbonBarItems items = new RibbonBarItems();
		private readonly RibbonPageCategoryCollection pageCategories = new RibbonPageCategoryCollection();
		private readonly RibbonPageCollection pages = new RibbonPageCollection();
		private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
		private readonly BarButtonItem expandCollapseItem = new BarButtonItem();
		private readonly ToolStrip headerStrip = new ToolStrip();
		private readonly FlowLayoutPanel itemPanel = new FlowLayoutPanel();
		private readonly ShownItems shownItems;
		private readonly Dictionary<Image, Image> scaledGlyphs = new Dictionary<Image, Image>();
		private ShowPageHeadersMode showPageHeadersMode;
		private RibbonPage selectedPage;
		private bool headersShown;
		private int initCount;

		public RibbonControl()
		{
			shownItems = new ShownItems(this, ShowChangedItem);
			headerStrip.GripStyle = ToolStripGripStyle.Hidden;
			headerStrip.Dock = DockStyle.Top;
			itemPanel.Dock = DockStyle.Top;
			itemPanel.WrapContents = false;
			itemPanel.Padding = new Padding(2);
			Controls.Add(itemPanel);
			Controls.Add(headerStrip);
			Dock = DockStyle.Top;
			pages.Changed += delegate { RebuildIfReady(); };
			Rebuild();
		}

		public BarItem ExpandCollapseItem
		{
			get { return expandCollapseItem; }
		}

		public RibbonBarItems Items
		{
			get { return items; }
		}

		public int MaxItemId { get; set; }

		public RibbonPageCategoryCollection PageCategories
		{
			get { return pageCategories; }
		}

		public RibbonPageCollection Pages
		{
			get { return pages; }
		}

		public RepositoryItemCollection RepositoryItems
		{
			get { return repositoryItems; }
		}

		public ShowPageHeadersMode ShowPageHeadersMode
		{
			get { return showPageHeadersMode; }
			set
			{
				showPageHeadersMode = value;
				RebuildIfReady();
			}
		}

		public RibbonStatusBar StatusBar { get; set; }

		public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if (initCount > 0)
			{
				initCount--;
			}
			RebuildIfReady();
		}

		private void RebuildIfReady()
		{
			if (initCount == 0)
			{
				Rebuild();
			}
		}

		private bool HeadersVisible
		{
			get
			{
				if (showPageHeadersMode == ShowPageHeadersMode.Hide)
				{
					return false;
				}
				return showPageHeadersMode == ShowPageHeadersMode.Show ? pages.Count > 0 : pages.Count > 1;
			}
		}

		private void Rebuild()
		{
			if (selectedPage == null || !pages.Contains(selectedPage))
			{
				selectedPage = pages.Count > 0 ? pages[0] : null;
			}

			headerStrip.Items.Clear();
			foreach (RibbonPage page in pages)
			{
				RibbonPage current = page;
				ToolStripButton header = new ToolStripButton(page.Caption);
				header.Checked = page == selectedPage;
				header.Click += delegate
				{
					selectedPage = current;
					Rebuild();
				};
				headerStrip.Items.Add(header);
			}
			headersShown = HeadersVisible;
			headerStrip.Visible = headersShown;

			shownItems.Clear();
			itemPanel.SuspendLayout();
			while (itemPanel.Controls.Count > 0)
			{
				itemPanel.Controls[0].Dispose();
			}
			if (selectedPage != null)
			{
				foreach (RibbonPageGroup group in selectedPage.Groups)
				{
					bool firstInGroup = true;
					foreach (BarItemLink link in group.ItemLinks)
					{
						if (itemPanel.Controls.Count > 0 && (firstInGroup || link.BeginGroup))
						{
							Label separator = new Label();
							separator.BorderStyle = BorderStyle.Fixed3D;
							separator.Size = new Size(2, GlyphSize.Height + 20);
							separator.Margin = new Padding(4, 3, 4, 3);
							itemPanel.Controls.Add(separator);
						}
						firstInGroup = false;
						AddButtons(link);
						shownItems.Add(link.Item);
					}
				}
			}
			itemPanel.ResumeLayout();
			FitHeight();
		}

		/// <summary>
		/// A large button for the link. A drop-down button (BarButtonStyle.DropDown) opens its
		/// DropDownControl's menu: on a click anywhere when ActAsDropDown, otherwise from an arrow
		/// button beside it while the button itself raises ItemClick.
		/// </summary>
		private void AddButtons(BarItemLink link)
		{
			BarButtonItem barButton = link.Item as BarButtonItem;
			bool dropDown = barButton != null && barButton.ButtonStyle == BarButtonStyle.DropDown;

			Button button = new Button();
			button.Tag = link;
			button.FlatStyle = FlatStyle.Flat;
			button.FlatAppearance.BorderSize = 0;
			button.TextImageRelation = TextImageRelation.ImageAboveText;
			button.UseMnemonic = false;
			button.AutoSize = true;
			button.MinimumSize = new Size(GlyphSize.Width + 16, 0);
			button.Margin = new Padding(1);
			itemPanel.Controls.Add(button);
			ShowItem(button, link.Item);

			if (dropDown && barButton.ActAsDropDown)
			{
				button.Click += delegate { ShowDropDown(barButton, button); };
				return;
			}
			button.Click += delegate { link.Item.PerformClick(); };
			if (dropDown)
			{
				Button arrow = new Button();
				arrow.FlatStyle = FlatStyle.Flat;
				arrow.FlatAppearance.BorderSize = 0;
				arrow.Text = "\u25BE";
				arrow.Size = new Size(16, GlyphSize.Height + 20);
				arrow.Margin = new Padding(0, 1, 1, 1);
				arrow.Click += delegate { ShowDropDown(barButton, button); };
				itemPanel.Controls.Add(arrow);
			}
		}

		private void ShowDropDown(BarButtonItem barButton, Button button)
		{
			if (barButton.DropDownControl == null || !barButton.Enabled)
			{
				return;
			}
			ContextMenuStrip menu = new ContextMenuStrip();
			barButton.DropDownControl.FillDropDown(menu.Items);
			menu.Closed += delegate { BeginInvoke(new MethodInvoker(menu.Dispose)); };
			menu.Show(button, new Point(0, button.Height));
		}

		private void ShowItem(Button button, BarItem item)
		{
			BarButtonItem barButton = item as BarButtonItem;
			bool arrow = barButton != null && barButton.ButtonStyle == BarButtonStyle.DropDown && barButton.ActAsDropDown;
			button.Text = arrow ? item.Caption + " \u25BE" : item.Caption;
			button.Image = Scaled(item.LargeGlyph ?? item.Glyph);
			button.Enabled = item.Enabled;
		}

		/// <summary>
		/// The glyph at the ribbon's button size, kept so each image is scaled once.
		/// </summary>
		private Image Scaled(Image glyph)
		{
			if (glyph == null || glyph.Size == GlyphSize)
			{
				return glyph;
			}
			Image scaled;
			if (!scaledGlyphs.TryGetValue(glyph, out scaled))
			{
				scaled = new Bitmap(glyph, GlyphSize);
				scaledGlyphs[glyph] = scaled;
			}
			return scaled;
		}

		private void ShowChangedItem(BarItem item)
		{
			foreach (Control control in itemPanel.Controls)
			{
				BarItemLink link = control.Tag as BarItemLink;
				if (link != null && link.Item == item)
				{
					ShowItem((Button)control, link.Item);
				}
			}
			FitHeight();
		}

		private int ContentHeight
		{
			get
			{
				int height = itemPanel.GetPreferredSize(Size.Empty).Height;
				// Not headerStrip.Visible: that reads false until the form is shown.
				if (headersShown)
				{
					height += headerStrip.GetPreferredSize(Size.Empty).Height;
				}
				return height;
			}
		}

		private void FitHeight()
		{
			itemPanel.Height = itemPanel.GetPreferredSize(Size.Empty).Height;
			if (Height != ContentHeight)
			{
				Height = ContentHeight;
			}
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			base.SetBoundsCore(x, y, width, ContentHeight, specified);
		}

		protected override Size DefaultSize
		{
			get { return new Size(400, 80); }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				shownItems.Clear();
				foreach (Image scaled in scaledGlyphs.Values)
				{
					scaled.Dispose();
				}
				scaledGlyphs.Clear();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Docked at the bottom: the left-aligned links first, then the right-aligned ones, a
	/// BarStaticItem showing its Caption and a BarEditItem its Caption and EditValue. A
	/// BarStaticItemSize.Spring item takes the free width; without one, an empty spring keeps the
	/// right-aligned links at the right edge.
	/// </summary>
	public class RibbonStatusBar : StatusStrip
	{
		private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
		private readonly ShownItems shownItems;

		public RibbonStatusBar()
		{
			shownItems = new ShownItems(this, ShowItem);
			SizingGrip = false;
			itemLinks.Changed += delegate { Rebuild(); };
		}

		public BarItemLinkCollection ItemLinks
		{
			get { return itemLinks; }
		}

		public RibbonControl Ribbon { get; set; }

		private void Rebuild()
		{
			shownItems.Clear();
			Items.Clear();

			List<BarItemLink> left = new List<BarItemLink>();
			List<BarItemLink> right = new List<BarItemLink>();
			bool hasSpring = false;
			foreach (BarItemLink link in itemLinks)
			{
				if (link.Item.Alignment == BarItemLinkAlignment.Right)
				{
					right.Add(link);
				}
				else
				{
					left.Add(link);
					BarStaticItem staticItem = link.Item as BarStaticItem;
					if (staticItem != null && staticItem.AutoSize == BarStaticItemSize.Spring)
					{
						hasSpring = true;
					}
				}
			}
			foreach (BarItemLink link in left)
			{
				AddLink(link);
			}
			if (!hasSpring)
			{
				ToolStripStatusLabel spring = new ToolStripStatusLabel();
				spring.Spring = true;
				Items.Add(spring);
			}
			foreach (BarItemLink link in right)
			{
				AddLink(link);
			}
		}

		private void AddLink(BarItemLink link)
		{
			if (link.BeginGroup && Items.Count > 0)
			{
				Items.Add(new ToolStripSeparator());
			}

			ToolStripStatusLabel caption = new ToolStripStatusLabel();
			caption.Tag = link;
			BarStaticItem staticItem = link.Item as BarStaticItem;
			if (staticItem != null && staticItem.AutoSize == BarStaticItemSize.Spring && link.Item.Alignment != BarItemLinkAlignment.Right)
			{
				caption.Spring = true;
				caption.TextAlign = ContentAlignment.MiddleLeft;
			}
			Items.Add(caption);

			if (link.Item is BarEditItem)
			{
				ToolStripStatusLabel value = new ToolStripStatusLabel();
				value.Tag = new EditValueTag(link);
				value.BorderSides = ToolStripStatusLabelBorderSides.All;
				value.BorderStyle = Border3DStyle.SunkenOuter;
				value.AutoSize = false;
				value.Width = ((BarEditItem)link.Item).Width;
				Items.Add(value);
			}

			shownItems.Add(link.Item);
			ShowItem(link.Item);
		}

		/// <summary>
		/// Marks the label that shows a BarEditItem's value rather than its caption.
		/// </summary>
		private class EditValueTag
		{
			public readonly BarItemLink Link;

			public EditValueTag(BarItemLink link)
			{
				Link = link;
			}
		}

		private void ShowItem(BarItem item)
		{
			foreach (ToolStripItem stripItem in Items)
			{
				ToolStripStatusLabel label = stripItem as ToolStripStatusLabel;
				if (label == null)
				{
					continue;
				}
				BarItemLink link = label.Tag as BarItemLink;
				EditValueTag valueTag = label.Tag as EditValueTag;
				if (link != null && link.Item == item)
				{
					label.Text = item.Caption;
					label.Image = item.Glyph;
					label.Visible = label.Spring || !string.IsNullOrEmpty(item.Caption) || item.Glyph != null;
				}
				else if (valueTag != null && valueTag.Link.Item == item)
				{
					object value = ((BarEditItem)item).EditValue;
					label.Text = value != null ? value.ToString() : "";
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				shownItems.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
