/*
 * Stand-in for the DevExpress WinForms grid (DevExpress.XtraGrid and its Columns, Views and
 * ViewInfo namespaces), written for this program from the calls its files make. GridControl hosts
 * a DataGridView bound to DataSource (a DataView or DataTable), so the rows follow the table as
 * rows are added, changed and removed; its MainView GridView lays out the GridColumns (FieldName,
 * Caption, Visible, VisibleIndex), tracks the focused row and raises the view's events. Row handles
 * are the indexes of the rows as shown. Appearance, option and navigator settings the jobs do not
 * rest on are kept as plain properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
	public class ViewRepositoryCollection : NotifyingCollection<BaseView>
	{
	}

	/// <summary>
	/// Settings of the grid's navigator bar, which this stand-in does not draw.
	/// </summary>
	public class GridControlNavigator
	{
		public DefaultBoolean AllowHtmlTextInToolTip { get; set; }

		public AnchorStyles Anchor { get; set; }

		public ImageLayout BackgroundImageLayout { get; set; }

		public ImeMode ImeMode { get; set; }

		public NavigatorButtonsTextLocation TextLocation { get; set; }

		public ToolTipIconType ToolTipIconType { get; set; }
	}

	/// <summary>
	/// A DataGridView filling the control shows MainView's columns over the rows of DataSource.
	/// The DataGridView fills the client area, so points in this control's client coordinates are
	/// points in the DataGridView's too (GridView.CalcHitInfo relies on it).
	/// </summary>
	public class GridControl : UserControl, ISupportInitialize
	{
		private readonly DataGridView grid = new DataGridView();
		private readonly ViewRepositoryCollection viewCollection = new ViewRepositoryCollection();
		private readonly GridControlNavigator embeddedNavigator = new GridControlNavigator();
		private object dataSource;
		private IBindingList boundList;
		private BaseView mainView;
		private int initCount;

		public GridControl()
		{
			grid.Dock = DockStyle.Fill;
			grid.AutoGenerateColumns = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.RowHeadersVisible = false;
			grid.MultiSelect = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.BackgroundColor = SystemColors.Window;
			Controls.Add(grid);
		}

		internal DataGridView Grid
		{
			get { return grid; }
		}

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				if (boundList != null)
				{
					boundList.ListChanged -= BoundList_ListChanged;
				}
				dataSource = value;
				grid.DataSource = value;
				IListSource listSource = value as IListSource;
				boundList = (listSource != null ? listSource.GetList() : value) as IBindingList;
				if (boundList != null)
				{
					boundList.ListChanged += BoundList_ListChanged;
				}
				RefreshView();
			}
		}

		public BaseView MainView
		{
			get { return mainView; }
			set
			{
				mainView = value;
				if (mainView != null)
				{
					mainView.GridControl = this;
				}
				RefreshView();
			}
		}

		public ViewRepositoryCollection ViewCollection
		{
			get { return viewCollection; }
		}

		public GridControlNavigator EmbeddedNavigator
		{
			get { return embeddedNavigator; }
		}

		public object MenuManager { get; set; }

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
			RefreshView();
		}

		internal void RefreshView()
		{
			if (initCount == 0 && mainView != null)
			{
				mainView.Refresh();
			}
		}

		private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (mainView != null)
			{
				mainView.CheckFocusedRow();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && boundList != null)
			{
				boundList.ListChanged -= BoundList_ListChanged;
				boundList = null;
			}
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		private readonly GridColumn column;
		private bool allowEdit = true;
		private DefaultBoolean allowSort = DefaultBoolean.Default;
		private bool fixedWidth;

		internal OptionsColumn(GridColumn column)
		{
			this.column = column;
		}

		public bool AllowEdit
		{
			get { return allowEdit; }
			set
			{
				allowEdit = value;
				column.OnChanged();
			}
		}

		/// <summary>
		/// Default follows the view's OptionsCustomization.AllowSort.
		/// </summary>
		public DefaultBoolean AllowSort
		{
			get { return allowSort; }
			set
			{
				allowSort = value;
				column.OnChanged();
			}
		}

		/// <summary>
		/// The column keeps its width instead of sharing the grid's width with the others.
		/// </summary>
		public bool FixedWidth
		{
			get { return fixedWidth; }
			set
			{
				fixedWidth = value;
				column.OnChanged();
			}
		}
	}

	public class GridColumn : NotifyingComponent
	{
		private readonly OptionsColumn optionsColumn;
		private string fieldName = "";
		private string caption;
		private bool visible = true;
		private int visibleIndex = -1;
		private int width = 75;

		public GridColumn()
		{
			optionsColumn = new OptionsColumn(this);
		}

		public string Name { get; set; }

		public string FieldName
		{
			get { return fieldName; }
			set
			{
				fieldName = value ?? "";
				OnChanged();
			}
		}

		/// <summary>
		/// The header text; the FieldName when none is set.
		/// </summary>
		public string Caption
		{
			get { return caption ?? fieldName; }
			set
			{
				caption = value;
				OnChanged();
			}
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				OnChanged();
			}
		}

		/// <summary>
		/// The place among the shown columns; a negative index hides the column. Columns shown
		/// with no index set follow the indexed ones in the order they were added.
		/// </summary>
		public int VisibleIndex
		{
			get { return visible ? visibleIndex : -1; }
			set
			{
				visibleIndex = value;
				visible = value >= 0;
				OnChanged();
			}
		}

		/// <summary>
		/// The column's share of the grid's width, or its width when OptionsColumn.FixedWidth is on.
		/// </summary>
		public int Width
		{
			get { return width; }
			set
			{
				width = value;
				OnChanged();
			}
		}

		internal int SortIndex
		{
			get { return visibleIndex >= 0 ? visibleIndex : int.MaxValue; }
		}

		public OptionsColumn OptionsColumn
		{
			get { return optionsColumn; }
		}
	}

	public class GridColumnCollection : NotifyingCollection<GridColumn>
	{
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		private readonly int prevFocusedRowHandle;
		private readonly int focusedRowHandle;

		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			this.prevFocusedRowHandle = prevFocusedRowHandle;
			this.focusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle
		{
			get { return prevFocusedRowHandle; }
		}

		public int FocusedRowHandle
		{
			get { return focusedRowHandle; }
		}
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class CellValueChangedEventArgs : EventArgs
	{
		private readonly int rowHandle;
		private readonly object value;

		public CellValueChangedEventArgs(int rowHandle, object value)
		{
			this.rowHandle = rowHandle;
			this.value = value;
		}

		public int RowHandle
		{
			get { return rowHandle; }
		}

		public object Value
		{
			get { return value; }
		}
	}

	/// <summary>
	/// A view shown by a GridControl.
	/// </summary>
	public abstract class BaseView : Component, ISupportInitialize
	{
		private GridControl gridControl;
		private int initCount;

		public event EventHandler DoubleClick;

		public string Name { get; set; }

		public GridControl GridControl
		{
			get { return gridControl; }
			set
			{
				if (gridControl == value)
				{
					return;
				}
				if (gridControl != null)
				{
					Detach(gridControl.Grid);
				}
				gridControl = value;
				if (gridControl != null)
				{
					Attach(gridControl.Grid);
					Refresh();
				}
			}
		}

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
			Refresh();
		}

		protected bool IsInitializing
		{
			get { return initCount > 0; }
		}

		protected virtual void Attach(DataGridView grid)
		{
			grid.MouseDoubleClick += Grid_MouseDoubleClick;
		}

		protected virtual void Detach(DataGridView grid)
		{
			grid.MouseDoubleClick -= Grid_MouseDoubleClick;
		}

		private void Grid_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			DoubleClick?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Lays the grid out again from the view's settings.
		/// </summary>
		internal abstract void Refresh();

		/// <summary>
		/// Called after the data source's rows change.
		/// </summary>
		internal abstract void CheckFocusedRow();
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum DrawFocusRectStyle
	{
		Default,
		RowFocus
	}

	public class GridOptionsBehavior
	{
		private readonly GridView view;
		private bool editable = true;

		internal GridOptionsBehavior(GridView view)
		{
			this.view = view;
		}

		public bool Editable
		{
			get { return editable; }
			set
			{
				editable = value;
				view.Refresh();
			}
		}
	}

	public class GridOptionsCustomization
	{
		private readonly GridView view;
		private bool allowSort = true;

		internal GridOptionsCustomization(GridView view)
		{
			this.view = view;
		}

		public bool AllowFilter { get; set; }

		public bool AllowSort
		{
			get { return allowSort; }
			set
			{
				allowSort = value;
				view.Refresh();
			}
		}
	}

	public class GridOptionsView
	{
		public bool ShowGroupPanel { get; set; }
	}

	public class GridOptionsSelection
	{
		public bool EnableAppearanceFocusedCell { get; set; }
	}

	/// <summary>
	/// Shows its columns as the grid's columns, bound by FieldName; a check box column for a bool
	/// field. Cells are edited only when OptionsBehavior.Editable and the column's AllowEdit are
	/// both on. The focused row is the DataGridView's current row; when rows appear and none is
	/// focused, the first is focused.
	/// </summary>
	public class GridView : BaseView
	{
		internal const int InvalidRowHandle = int.MinValue;

		private readonly GridColumnCollection columns = new GridColumnCollection();
		private readonly GridOptionsBehavior optionsBehavior;
		private readonly GridOptionsCustomization optionsCustomization;
		private readonly GridOptionsView optionsView = new GridOptionsView();
		private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
		private int focusedRowHandle = InvalidRowHandle;
		private bool checkingFocus;

		public event FocusedRowChangedEventHandler FocusedRowChanged;

		public event CellValueChangedEventHandler CellValueChanging;

		public GridView()
		{
			optionsBehavior = new GridOptionsBehavior(this);
			optionsCustomization = new GridOptionsCustomization(this);
			columns.Changed += delegate { Refresh(); };
		}

		public GridColumnCollection Columns
		{
			get { return columns; }
		}

		public GridOptionsBehavior OptionsBehavior
		{
			get { return optionsBehavior; }
		}

		public GridOptionsCustomization OptionsCustomization
		{
			get { return optionsCustomization; }
		}

		public GridOptionsView OptionsView
		{
			get { return optionsView; }
		}

		public GridOptionsSelection OptionsSelection
		{
			get { return optionsSelection; }
		}

		public DrawFocusRectStyle FocusRectStyle { get; set; }

		private DataGridView Grid
		{
			get { return GridControl != null ? GridControl.Grid : null; }
		}

		public int FocusedRowHandle
		{
			get
			{
				DataGridView grid = Grid;
				if (grid == null || grid.CurrentCell == null)
				{
					return InvalidRowHandle;
				}
				return grid.CurrentCell.RowIndex;
			}
			set
			{
				DataGridView grid = Grid;
				if (grid == null || value < 0 || value >= grid.Rows.Count)
				{
					return;
				}
				DataGridViewCell cell = FirstVisibleCell(grid.Rows[value]);
				if (cell != null)
				{
					grid.CurrentCell = cell;
				}
				RaiseFocusedRowChanged();
			}
		}

		/// <summary>
		/// The row object of the data source shown at that handle (a DataRowView for a DataView or
		/// DataTable), or null.
		/// </summary>
		public object GetRow(int rowHandle)
		{
			DataGridView grid = Grid;
			if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
			{
				return null;
			}
			return grid.Rows[rowHandle].DataBoundItem;
		}

		/// <summary>
		/// What lies under a point given in the GridControl's client coordinates.
		/// </summary>
		public GridHitInfo CalcHitInfo(Point pt)
		{
			DataGridView grid = Grid;
			if (grid == null)
			{
				return new GridHitInfo(false, false, InvalidRowHandle);
			}
			DataGridView.HitTestInfo hit = grid.HitTest(pt.X, pt.Y);
			bool inRowCell = hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0;
			bool inRow = hit.RowIndex >= 0 && (inRowCell || hit.Type == DataGridViewHitTestType.RowHeader);
			return new GridHitInfo(inRow, inRowCell, inRow ? hit.RowIndex : InvalidRowHandle);
		}

		protected override void Attach(DataGridView grid)
		{
			base.Attach(grid);
			grid.CurrentCellChanged += Grid_CurrentCellChanged;
			grid.CurrentCellDirtyStateChanged += Grid_CurrentCellDirtyStateChanged;
			grid.CellContentClick += Grid_CellContentClick;
			grid.CellBeginEdit += Grid_CellBeginEdit;
			grid.CellEndEdit += Grid_CellEndEdit;
			grid.CellValueChanged += Grid_CellValueChanged;
			grid.DataBindingComplete += Grid_DataBindingComplete;
		}

		protected override void Detach(DataGridView grid)
		{
			base.Detach(grid);
			grid.CurrentCellChanged -= Grid_CurrentCellChanged;
			grid.CurrentCellDirtyStateChanged -= Grid_CurrentCellDirtyStateChanged;
			grid.CellContentClick -= Grid_CellContentClick;
			grid.CellBeginEdit -= Grid_CellBeginEdit;
			grid.CellEndEdit -= Grid_CellEndEdit;
			grid.CellValueChanged -= Grid_CellValueChanged;
			grid.DataBindingComplete -= Grid_DataBindingComplete;
		}

		internal override void Refresh()
		{
			DataGridView grid = Grid;
			if (grid == null || IsInitializing || GridControl.MainView != this)
			{
				return;
			}

			List<GridColumn> shown = new List<GridColumn>();
			foreach (GridColumn column in columns)
			{
				if (column.Visible)
				{
					shown.Add(column);
				}
			}
			// A stable sort by VisibleIndex: columns without one keep the order they were added in.
			List<GridColumn> ordered = new List<GridColumn>(shown);
			ordered.Sort(delegate(GridColumn a, GridColumn b)
			{
				int byIndex = a.SortIndex.CompareTo(b.SortIndex);
				return byIndex != 0 ? byIndex : shown.IndexOf(a).CompareTo(shown.IndexOf(b));
			});

			DataTable table = FindTable(GridControl.DataSource);
			// The focus is checked once the columns are back, not while the grid drops them.
			checkingFocus = true;
			try
			{
				BuildColumns(grid, ordered, table);
			}
			finally
			{
				checkingFocus = false;
			}
			grid.ReadOnly = !optionsBehavior.Editable;
			CheckFocusedRow();
		}

		private void BuildColumns(DataGridView grid, List<GridColumn> ordered, DataTable table)
		{
			grid.Columns.Clear();
			foreach (GridColumn column in ordered)
			{
				DataGridViewColumn gridColumn;
				if (table != null && table.Columns.Contains(column.FieldName) && table.Columns[column.FieldName].DataType == typeof(bool))
				{
					gridColumn = new DataGridViewCheckBoxColumn();
				}
				else
				{
					gridColumn = new DataGridViewTextBoxColumn();
				}
				gridColumn.Name = column.FieldName;
				gridColumn.DataPropertyName = column.FieldName;
				gridColumn.HeaderText = column.Caption;
				gridColumn.ReadOnly = !optionsBehavior.Editable || !column.OptionsColumn.AllowEdit;
				bool sortable = column.OptionsColumn.AllowSort == DefaultBoolean.Default
					? optionsCustomization.AllowSort
					: column.OptionsColumn.AllowSort == DefaultBoolean.True;
				gridColumn.SortMode = sortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
				if (column.OptionsColumn.FixedWidth)
				{
					gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
					gridColumn.Width = column.Width;
					gridColumn.Resizable = DataGridViewTriState.False;
				}
				else
				{
					gridColumn.FillWeight = Math.Max(1, column.Width);
				}
				grid.Columns.Add(gridColumn);
			}
		}

		private static DataTable FindTable(object dataSource)
		{
			DataView view = dataSource as DataView;
			if (view != null)
			{
				return view.Table;
			}
			return dataSource as DataTable;
		}

		private static DataGridViewCell FirstVisibleCell(DataGridViewRow row)
		{
			foreach (DataGridViewCell cell in row.Cells)
			{
				if (cell.Visible)
				{
					return cell;
				}
			}
			return null;
		}

		internal override void CheckFocusedRow()
		{
			DataGridView grid = Grid;
			if (grid == null || checkingFocus)
			{
				return;
			}
			checkingFocus = true;
			try
			{
				if (grid.CurrentCell == null && grid.Rows.Count > 0 && grid.Columns.Count > 0)
				{
					DataGridViewCell cell = FirstVisibleCell(grid.Rows[0]);
					if (cell != null)
					{
						grid.CurrentCell = cell;
					}
				}
			}
			catch (InvalidOperationException)
			{
				// The grid refuses to move the current cell while it is being changed; the focus is
				// checked again after the change.
			}
			finally
			{
				checkingFocus = false;
			}
			RaiseFocusedRowChanged();
		}

		private void RaiseFocusedRowChanged()
		{
			int handle = FocusedRowHandle;
			if (handle == focusedRowHandle)
			{
				return;
			}
			int prev = focusedRowHandle;
			focusedRowHandle = handle;
			FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
		}

		private void Grid_CurrentCellChanged(object sender, EventArgs e)
		{
			if (!checkingFocus)
			{
				RaiseFocusedRowChanged();
			}
		}

		private void Grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			CheckFocusedRow();
		}

		/// <summary>
		/// The cell the user is editing, so that CellValueChanging is raised for the user's edits
		/// and not for changes the program makes to the rows.
		/// </summary>
		private Point editedCell = NoCell;

		private static readonly Point NoCell = new Point(-1, -1);

		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			editedCell = new Point(e.ColumnIndex, e.RowIndex);
		}

		private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			editedCell = NoCell;
		}

		/// <summary>
		/// A click on a check box is a whole edit: the new value goes to the row at once instead
		/// of when the cell is left. Windows Forms marks the cell dirty on the click; Mono neither
		/// marks it nor raises CurrentCellDirtyStateChanged, so the content click (raised by both,
		/// after the box has toggled) ends the edit too.
		/// </summary>
		private void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewCheckBoxCell)
			{
				grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			if (grid.IsCurrentCellInEditMode && grid.CurrentCell is DataGridViewCheckBoxCell)
			{
				grid.EndEdit();
			}
		}

		/// <summary>
		/// Raises CellValueChanging with the value the user gave the cell.
		/// </summary>
		private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || editedCell != new Point(e.ColumnIndex, e.RowIndex))
			{
				return;
			}
			CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, grid[e.ColumnIndex, e.RowIndex].Value));
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		private readonly bool inRow;
		private readonly bool inRowCell;
		private readonly int rowHandle;

		internal GridHitInfo(bool inRow, bool inRowCell, int rowHandle)
		{
			this.inRow = inRow;
			this.inRowCell = inRowCell;
			this.rowHandle = rowHandle;
		}

		public bool InRow
		{
			get { return inRow; }
		}

		public bool InRowCell
		{
			get { return inRowCell; }
		}

		public int RowHandle
		{
			get { return rowHandle; }
		}
	}
}

// The program's files import these namespaces without naming a type from them.
namespace DevExpress.XtraGrid.Menu
{
	internal static class NamespaceMarker
	{
	}
}

namespace DevExpress.XtraGrid.Repository
{
	internal static class NamespaceMarker
	{
	}
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
	internal static class NamespaceMarker
	{
	}
}
