/*
 * Stand-in for the DevExpress WinForms controls, written for this program: the DevExpress.Utils,
 * DevExpress.Utils.Menu and DevExpress.Data parts its screens name. Only the types and members the
 * program's files use are here. Appearance settings are plain stored values: they change nothing a
 * job needs. NotifyingComponent and NotifyingCollection are the stand-in's own: the bar items,
 * ribbon pages, grid columns and editor settings, and the collections holding them, tell the
 * controls showing them of their changes through these.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
	/// <summary>
	/// Three-state option (grid column sorting, null input of a spin editor, navigator tooltips).
	/// </summary>
	public enum DefaultBoolean
	{
		True,
		False,
		Default
	}

	/// <summary>
	/// Icon kind of a tooltip (set on the grid's embedded navigator from the resources).
	/// </summary>
	public enum ToolTipIconType
	{
		None
	}

	/// <summary>
	/// Which of an appearance's values are in use.
	/// </summary>
	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }

		public bool UseBorderColor { get; set; }
	}

	/// <summary>
	/// Colours and image of an element (editors' Properties.Appearance*, bar items, grid).
	/// </summary>
	public class AppearanceObject
	{
		private readonly AppearanceOptions options = new AppearanceOptions();

		public AppearanceOptions Options
		{
			get { return options; }
		}

		public Color BackColor { get; set; }

		public Color BorderColor { get; set; }

		public LinearGradientMode GradientMode { get; set; }

		public Image Image { get; set; }
	}

	/// <summary>
	/// A component that raises Changed when something it shows changes, so that the control
	/// showing it can show it again.
	/// </summary>
	public class NotifyingComponent : Component
	{
		internal event EventHandler Changed;

		internal void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A list that raises Changed when items are added, removed, replaced or cleared, and when an
	/// item it holds that is a NotifyingComponent changes.
	/// </summary>
	public class NotifyingCollection<T> : Collection<T>
	{
		internal event EventHandler Changed;

		/// <summary>
		/// Adds the items in order and raises Changed once for them all.
		/// </summary>
		public void AddRange(T[] items)
		{
			foreach (T item in items)
			{
				Items.Add(item);
				Watch(item, true);
			}
			OnChanged();
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			Watch(item, true);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			Watch(this[index], false);
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void SetItem(int index, T item)
		{
			Watch(this[index], false);
			base.SetItem(index, item);
			Watch(item, true);
			OnChanged();
		}

		protected override void ClearItems()
		{
			foreach (T item in this)
			{
				Watch(item, false);
			}
			base.ClearItems();
			OnChanged();
		}

		private void Watch(T item, bool watch)
		{
			NotifyingComponent component = item as NotifyingComponent;
			if (component == null)
			{
				return;
			}
			if (watch)
			{
				component.Changed += Item_Changed;
			}
			else
			{
				component.Changed -= Item_Changed;
			}
		}

		private void Item_Changed(object sender, EventArgs e)
		{
			OnChanged();
		}

		private void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace DevExpress.Utils.Menu
{
	/// <summary>
	/// The program names this namespace only in a using line; this keeps the namespace in the
	/// assembly.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace DevExpress.Data
{
	/// <summary>
	/// The program names this namespace only in a using line; this keeps the namespace in the
	/// assembly.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
