/*
 * Stand-in for the DevExpress WinForms controls, written for this program: the forms, panels,
 * buttons and editors of DevExpress.XtraEditors. Each is the Windows Forms control it stands for,
 * so Text, Enabled, Visible, Dock, Location, Size, Click, TextChanged, KeyPress and the rest work
 * as in Windows Forms (also when ComponentResourceManager.ApplyResources sets them). Each editor
 * keeps its settings in Properties (a repository item) and shows them as they change; EditValue
 * is the edited value and EditValueChanged tells of its changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// Where the grid's embedded navigator shows its button texts.
	/// </summary>
	public enum NavigatorButtonsTextLocation
	{
		Center
	}

	public class XtraForm : Form
	{
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>
	/// A panel with a caption (its Text).
	/// </summary>
	public class GroupControl : GroupBox, ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class LabelControl : Label
	{
		public LabelControl()
		{
			// The label takes the size of its text, so a caption is never cut.
			AutoSize = true;
		}
	}

	public class SimpleButton : Button
	{
	}

	/// <summary>
	/// A one-line text editor. EditValue is its Text.
	/// </summary>
	public class TextEdit : TextBox
	{
		private readonly RepositoryItemTextEdit properties = new RepositoryItemTextEdit();

		public TextEdit()
		{
			properties.Changed += new EventHandler(OnPropertiesChanged);
		}

		public event EventHandler EditValueChanged;

		public RepositoryItemTextEdit Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The ribbon whose menus the editor would share; kept only.
		/// </summary>
		public object MenuManager { get; set; }

		public object EditValue
		{
			get { return Text; }
			set { Text = value == null ? string.Empty : Convert.ToString(value); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			ReadOnly = properties.ReadOnly;
			PasswordChar = properties.PasswordChar;
		}
	}

	/// <summary>
	/// A multi-line text editor with a vertical scroll bar; Enter starts a new line.
	/// </summary>
	public class MemoEdit : TextEdit
	{
		public MemoEdit()
		{
			Multiline = true;
			AcceptsReturn = true;
			ScrollBars = ScrollBars.Vertical;
		}
	}

	/// <summary>
	/// A check box. Its caption is Properties.Caption and its Text alike: setting either shows it.
	/// EditValue is Checked.
	/// </summary>
	public class CheckEdit : CheckBox
	{
		private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

		public CheckEdit()
		{
			properties.Changed += new EventHandler(OnPropertiesChanged);
		}

		public event EventHandler EditValueChanged;

		public RepositoryItemCheckEdit Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The ribbon whose menus the editor would share; kept only.
		/// </summary>
		public object MenuManager { get; set; }

		public object EditValue
		{
			get { return Checked; }
			set { Checked = value != null && Convert.ToBoolean(value); }
		}

		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				properties.SetCaptionFromEditor(base.Text);
			}
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			if (base.Text != properties.Caption)
				base.Text = properties.Caption;
			if (properties.AutoWidth)
				AutoSize = true;
			AutoCheck = !properties.ReadOnly;
		}
	}

	/// <summary>
	/// A numeric editor with spin buttons. Properties.MinValue and MaxValue bound Value (both 0:
	/// no bound); EditValue is Value.
	/// </summary>
	public class SpinEdit : NumericUpDown
	{
		private readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();

		public SpinEdit()
		{
			properties.Changed += new EventHandler(OnPropertiesChanged);
			OnPropertiesChanged(properties, EventArgs.Empty);
		}

		public event EventHandler EditValueChanged;

		public RepositoryItemSpinEdit Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The ribbon whose menus the editor would share; kept only.
		/// </summary>
		public object MenuManager { get; set; }

		/// <summary>
		/// A value outside the range is taken as the nearest bound.
		/// </summary>
		public new decimal Value
		{
			get { return base.Value; }
			set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
		}

		public object EditValue
		{
			get { return Value; }
			set { Value = value == null ? Minimum : Convert.ToDecimal(value); }
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			decimal min = properties.MinValue;
			decimal max = properties.MaxValue;
			if (min == 0 && max == 0)
			{
				min = int.MinValue;
				max = int.MaxValue;
			}
			if (max < min)
				max = min;
			// Widen first, so that neither bound is ever set across the other.
			Minimum = Math.Min(Minimum, min);
			Maximum = max;
			Minimum = min;
			ReadOnly = properties.ReadOnly;
		}
	}

	/// <summary>
	/// A drop-down list of Properties.Items; with TextEditStyles.DisableTextEditor the user can
	/// only pick an item. EditValue is the selected item, or the typed text.
	/// </summary>
	public class ComboBoxEdit : ComboBox
	{
		private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();

		public ComboBoxEdit()
		{
			properties.Changed += new EventHandler(OnPropertiesChanged);
		}

		public event EventHandler EditValueChanged;

		public RepositoryItemComboBox Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The ribbon whose menus the editor would share; kept only.
		/// </summary>
		public object MenuManager { get; set; }

		public object EditValue
		{
			get { return SelectedIndex >= 0 ? SelectedItem : Text; }
			set
			{
				int index = value == null ? -1 : Items.IndexOf(value);
				if (index >= 0 || DropDownStyle == ComboBoxStyle.DropDownList)
					SelectedIndex = index;
				else
					Text = Convert.ToString(value);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			// A pick from the list does not always change Text first, so tell of it here too.
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			ComboBoxStyle style = properties.TextEditStyle == TextEditStyles.DisableTextEditor
				? ComboBoxStyle.DropDownList
				: ComboBoxStyle.DropDown;
			if (DropDownStyle != style)
				DropDownStyle = style;

			if (!SameItems())
			{
				int index = SelectedIndex;
				BeginUpdate();
				Items.Clear();
				foreach (object item in properties.Items)
					Items.Add(item);
				EndUpdate();
				if (index >= 0 && index < Items.Count)
					SelectedIndex = index;
			}
		}

		private bool SameItems()
		{
			if (Items.Count != properties.Items.Count)
				return false;
			int i = 0;
			foreach (object item in properties.Items)
			{
				if (!Equals(Items[i++], item))
					return false;
			}
			return true;
		}
	}

	/// <summary>
	/// A group of radio buttons, one per item of Properties.Items, showing each item's
	/// Description. SelectedIndex is the checked one (-1: none); EditValue is its item's Value.
	/// SelectedIndex may be set before the items are added: it takes effect when they are.
	/// </summary>
	public class RadioGroup : Panel
	{
		private readonly RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
		private RadioButton[] buttons = new RadioButton[0];
		private int selectedIndex = -1;
		private object editValue;
		private bool updating;

		public RadioGroup()
		{
			properties.Changed += new EventHandler(OnPropertiesChanged);
		}

		public event EventHandler SelectedIndexChanged;

		public event EventHandler EditValueChanged;

		public RepositoryItemRadioGroup Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The ribbon whose menus the editor would share; kept only.
		/// </summary>
		public object MenuManager { get; set; }

		public int SelectedIndex
		{
			get { return selectedIndex < properties.Items.Count ? selectedIndex : -1; }
			set
			{
				if (value < -1)
					value = -1;
				int old = SelectedIndex;
				selectedIndex = value;
				if (SelectedIndex >= 0 || value == -1)
					editValue = null;
				ShowSelection();
				if (SelectedIndex != old)
					RaiseChanged();
			}
		}

		public object EditValue
		{
			get
			{
				int index = SelectedIndex;
				return index >= 0 ? properties.Items[index].Value : editValue;
			}
			set
			{
				int old = SelectedIndex;
				object oldValue = EditValue;
				int index = properties.Items.GetItemIndexByValue(value);
				selectedIndex = index;
				editValue = index >= 0 ? null : value;
				ShowSelection();
				if (SelectedIndex != old || !Equals(oldValue, EditValue))
					RaiseChanged();
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			LayoutButtons();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			foreach (RadioButton button in buttons)
				button.Enabled = Enabled;
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			int old = SelectedIndex;
			if (buttons.Length != properties.Items.Count)
			{
				SuspendLayout();
				foreach (RadioButton button in buttons)
				{
					Controls.Remove(button);
					button.Dispose();
				}
				buttons = new RadioButton[properties.Items.Count];
				for (int i = 0; i < buttons.Length; i++)
				{
					RadioButton button = new RadioButton();
					button.Tag = i;
					button.Enabled = Enabled;
					button.AutoCheck = !properties.ReadOnly;
					button.CheckedChanged += new EventHandler(OnButtonCheckedChanged);
					buttons[i] = button;
					Controls.Add(button);
				}
				ResumeLayout(false);
			}
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Text = properties.Items[i].Description;
				buttons[i].AutoCheck = !properties.ReadOnly;
			}
			// A value given before the items existed selects its item now.
			if (SelectedIndex < 0 && editValue != null)
			{
				int index = properties.Items.GetItemIndexByValue(editValue);
				if (index >= 0)
				{
					selectedIndex = index;
					editValue = null;
				}
			}
			LayoutButtons();
			ShowSelection();
			if (SelectedIndex != old)
				RaiseChanged();
		}

		private void LayoutButtons()
		{
			int count = buttons.Length;
			if (count == 0)
				return;
			Rectangle area = DisplayRectangle;
			int columns = properties.Columns;
			if (columns <= 0)
			{
				// One column when every item gets a line of text, else one row.
				columns = area.Height >= count * (Font.Height + 4) ? 1 : count;
			}
			columns = Math.Min(columns, count);
			int rows = (count + columns - 1) / columns;
			int width = Math.Max(1, area.Width / columns);
			int height = Math.Max(1, area.Height / rows);
			for (int i = 0; i < count; i++)
			{
				int row = i / columns;
				int column = i % columns;
				buttons[i].SetBounds(area.X + column * width + 2, area.Y + row * height, width - 4, height);
			}
		}

		private void ShowSelection()
		{
			updating = true;
			try
			{
				int index = SelectedIndex;
				for (int i = 0; i < buttons.Length; i++)
					buttons[i].Checked = i == index;
			}
			finally
			{
				updating = false;
			}
		}

		private void OnButtonCheckedChanged(object sender, EventArgs e)
		{
			RadioButton button = (RadioButton)sender;
			if (updating || !button.Checked)
				return;
			int index = (int)button.Tag;
			if (index != SelectedIndex)
			{
				selectedIndex = index;
				editValue = null;
				ShowSelection();
				RaiseChanged();
			}
		}

		private void RaiseChanged()
		{
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A progress bar. Position is the value shown, kept within Properties.Minimum and Maximum.
	/// </summary>
	public class ProgressBarControl : ProgressBar
	{
		private readonly RepositoryItemProgressBar properties = new RepositoryItemProgressBar();

		public ProgressBarControl()
		{
			properties.Changed += new EventHandler(OnPropertiesChanged);
		}

		public event EventHandler EditValueChanged;

		public RepositoryItemProgressBar Properties
		{
			get { return properties; }
		}

		public int Position
		{
			get { return Value; }
			set
			{
				int position = Math.Max(Minimum, Math.Min(Maximum, value));
				if (position == Value)
					return;
				Value = position;
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public object EditValue
		{
			get { return Position; }
			set { Position = value == null ? Minimum : Convert.ToInt32(value); }
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			int min = properties.Minimum;
			int max = Math.Max(min, properties.Maximum);
			// Widen first, so that neither bound is ever set across the other.
			Minimum = Math.Min(Minimum, min);
			Maximum = max;
			Minimum = min;
		}
	}
}

namespace DevExpress.XtraEditors.Container
{
	/// <summary>
	/// The program names this namespace only in a using line; this keeps the namespace in the
	/// assembly.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
