/*
 * Stand-in for the DevExpress WinForms controls, written for this program: the DevExpress.Utils,
 * DevExpress.Utils.Menu and DevExpress.Data parts its screens name. Only the types and members the
 * program's files use are here. Appearance settings are plain stored values: they change nothing a
 * job needs.
 */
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
