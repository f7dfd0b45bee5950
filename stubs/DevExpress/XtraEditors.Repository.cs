/*
 * Stand-in for the DevExpress WinForms controls, written for this program: the editor settings
 * (DevExpress.XtraEditors.Repository), their helper types (DevExpress.XtraEditors.Controls) and
 * masks (DevExpress.XtraEditors.Mask). An editor's Properties object is one of these repository
 * items; the editor applies what it shows (caption, items, range, read-only, password char) as
 * soon as it changes. Masks, borders and appearances are plain stored values.
 */
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// Settings shared by every editor; a bar edit item or a ribbon keeps them on their own.
	/// </summary>
	public class RepositoryItem : NotifyingComponent, ISupportInitialize
	{
		private readonly AppearanceObject appearance = new AppearanceObject();
		private readonly AppearanceObject appearanceDisabled = new AppearanceObject();
		private readonly AppearanceObject appearanceFocused = new AppearanceObject();
		private readonly AppearanceObject appearanceReadOnly = new AppearanceObject();
		private bool readOnly;
		private string name = string.Empty;

		public RepositoryItem()
		{
			AutoHeight = true;
			AllowFocused = true;
		}

		public string Name
		{
			get { return name; }
			set { name = value ?? string.Empty; }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set
			{
				readOnly = value;
				OnChanged();
			}
		}

		public bool AutoHeight { get; set; }

		public bool AllowFocused { get; set; }

		public string AccessibleName { get; set; }

		public string AccessibleDescription { get; set; }

		public BorderStyles BorderStyle { get; set; }

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}

		public AppearanceObject AppearanceDisabled
		{
			get { return appearanceDisabled; }
		}

		public AppearanceObject AppearanceFocused
		{
			get { return appearanceFocused; }
		}

		public AppearanceObject AppearanceReadOnly
		{
			get { return appearanceReadOnly; }
		}

		// Changes apply at once, so initialization needs no deferral.
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>
	/// Settings of a text editor (TextEdit, MemoEdit, and bar edit items showing a value).
	/// </summary>
	public class RepositoryItemTextEdit : RepositoryItem
	{
		private readonly MaskProperties mask = new MaskProperties();
		private char passwordChar;

		public MaskProperties Mask
		{
			get { return mask; }
		}

		/// <summary>
		/// Character shown in place of each typed one; '\0' shows the text.
		/// </summary>
		public char PasswordChar
		{
			get { return passwordChar; }
			set
			{
				passwordChar = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Hint for an empty editor; kept only.
		/// </summary>
		public string NullValuePrompt { get; set; }

		public DefaultBoolean AllowNullInput { get; set; }
	}

	/// <summary>
	/// Settings of a text editor with buttons beside the text.
	/// </summary>
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private readonly EditorButtonCollection buttons = new EditorButtonCollection();
		private TextEditStyles textEditStyle = TextEditStyles.Standard;

		public EditorButtonCollection Buttons
		{
			get { return buttons; }
		}

		/// <summary>
		/// DisableTextEditor lets the user only pick, not type.
		/// </summary>
		public TextEditStyles TextEditStyle
		{
			get { return textEditStyle; }
			set
			{
				textEditStyle = value;
				OnChanged();
			}
		}
	}

	/// <summary>
	/// Settings of a drop-down list editor: the items it offers.
	/// </summary>
	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		private readonly ComboBoxItemCollection items;

		public RepositoryItemComboBox()
		{
			items = new ComboBoxItemCollection();
			items.Changed += delegate { OnChanged(); };
		}

		public ComboBoxItemCollection Items
		{
			get { return items; }
		}
	}

	/// <summary>
	/// Settings of a numeric spin editor. A range of 0 to 0 means no range.
	/// </summary>
	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private decimal minValue;
		private decimal maxValue;

		public RepositoryItemSpinEdit()
		{
			IsFloatValue = true;
		}

		public decimal MinValue
		{
			get { return minValue; }
			set
			{
				minValue = value;
				OnChanged();
			}
		}

		public decimal MaxValue
		{
			get { return maxValue; }
			set
			{
				maxValue = value;
				OnChanged();
			}
		}

		public bool IsFloatValue { get; set; }
	}

	/// <summary>
	/// Settings of a check box editor: its caption.
	/// </summary>
	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string caption = string.Empty;
		private bool autoWidth;

		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value ?? string.Empty;
				OnChanged();
			}
		}

		/// <summary>
		/// The editor takes the width its caption needs.
		/// </summary>
		public bool AutoWidth
		{
			get { return autoWidth; }
			set
			{
				autoWidth = value;
				OnChanged();
			}
		}

		public string DisplayValueChecked { get; set; }

		public string DisplayValueUnchecked { get; set; }

		public string DisplayValueGrayed { get; set; }

		// The editor's Text is its caption too; it keeps this in step without a round trip.
		internal void SetCaptionFromEditor(string text)
		{
			caption = text ?? string.Empty;
		}
	}

	/// <summary>
	/// Settings of a radio group: its items and how many columns they are laid out in (0: one
	/// column when the height allows, else one row).
	/// </summary>
	public class RepositoryItemRadioGroup : RepositoryItem
	{
		private readonly RadioGroupItemCollection items;
		private int columns;

		public RepositoryItemRadioGroup()
		{
			items = new RadioGroupItemCollection();
			items.Changed += delegate { OnChanged(); };
		}

		public RadioGroupItemCollection Items
		{
			get { return items; }
		}

		public int Columns
		{
			get { return columns; }
			set
			{
				columns = value;
				OnChanged();
			}
		}
	}

	/// <summary>
	/// Settings of a progress bar: its range.
	/// </summary>
	public class RepositoryItemProgressBar : RepositoryItem
	{
		private int minimum;
		private int maximum = 100;

		public int Minimum
		{
			get { return minimum; }
			set
			{
				minimum = value;
				OnChanged();
			}
		}

		public int Maximum
		{
			get { return maximum; }
			set
			{
				maximum = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Whether the position would be written on the bar; kept only.
		/// </summary>
		public bool ShowTitle { get; set; }
	}

	/// <summary>
	/// The repository items a ribbon or grid keeps.
	/// </summary>
	public class RepositoryItemCollection : NotifyingCollection<RepositoryItem>
	{
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles
	{
		Default,
		NoBorder
	}

	public enum TextEditStyles
	{
		Standard,
		DisableTextEditor
	}

	/// <summary>
	/// Kind of an editor button: Ellipsis opens something, Combo drops a list down.
	/// </summary>
	public enum ButtonPredefines
	{
		Ellipsis,
		Combo
	}

	/// <summary>
	/// A button of a button editor (the drop-down of a combo box, the spin buttons of a spin
	/// editor, the ellipsis of a button edit).
	/// </summary>
	public class EditorButton
	{
		public EditorButton()
			: this(ButtonPredefines.Ellipsis)
		{
		}

		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
		}

		public ButtonPredefines Kind { get; set; }
	}

	public class EditorButtonCollection : NotifyingCollection<EditorButton>
	{
	}

	/// <summary>
	/// The items of a combo box editor; the editor lists them as they change.
	/// </summary>
	public class ComboBoxItemCollection : NotifyingCollection<object>
	{
		internal ComboBoxItemCollection()
		{
		}
	}

	/// <summary>
	/// One choice of a radio group: the value it stands for and the text shown beside it.
	/// </summary>
	public class RadioGroupItem
	{
		public RadioGroupItem(object value, string description)
		{
			Value = value;
			Description = description;
		}

		public object Value { get; set; }

		public string Description { get; set; }
	}

	/// <summary>
	/// The items of a radio group; the group shows a radio button for each as they change.
	/// </summary>
	public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem>
	{
		internal RadioGroupItemCollection()
		{
		}

		/// <summary>
		/// Index of the first item whose Value equals value, or -1.
		/// </summary>
		internal int GetItemIndexByValue(object value)
		{
			for (int i = 0; i < Count; i++)
			{
				if (Equals(this[i].Value, value))
					return i;
			}
			return -1;
		}
	}
}

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType
	{
		None,
		Numeric
	}

	/// <summary>
	/// Input mask of a text editor. Stored only: the program reads the values it gets back.
	/// </summary>
	public class MaskProperties
	{
		public MaskType MaskType { get; set; }

		public string EditMask { get; set; }

		public bool IgnoreMaskBlank { get; set; }

		public bool SaveLiteral { get; set; }

		public bool ShowPlaceHolders { get; set; }
	}
}
