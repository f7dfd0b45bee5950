/*
 * Stand-in for Microsoft Excel's interop assembly (Microsoft.Office.Interop.Excel), written for
 * this program: Excel is a host program that is not on these machines. It keeps the cells written
 * to a workbook's sheets and saves the first sheet to the named file as plain text, one line per
 * row with the cells separated by tabs, from row 1 and column 1 to the last cell written. Opening
 * an existing file reads such a text back into the first sheet. Only the members the export
 * wizard calls are here; arguments it passes as Missing.Value are taken as not given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// How the saved file may be shared; the text file is written whole either way.
	/// </summary>
	public enum XlSaveAsAccessMode
	{
		xlExclusive
	}

	public interface _Application
	{
		Workbooks Workbooks { get; }

		void Quit();
	}

	public interface Workbooks
	{
		/// <summary>
		/// A new workbook with one empty sheet.
		/// </summary>
		_Workbook Add(object Template);

		/// <summary>
		/// The workbook saved in Filename (tab-separated text).
		/// </summary>
		_Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format,
			object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin,
			object Delimiter, object Editable, object Notify, object Converter, object AddToMru,
			object Local, object CorruptLoad);
	}

	public interface _Workbook
	{
		Sheets Worksheets { get; }

		void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
			object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
			object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout,
			object Local);

		/// <summary>
		/// Saves to the file the workbook was opened from or last saved as.
		/// </summary>
		void Save();

		/// <summary>
		/// Saves first when SaveChanges is true (to Filename when given).
		/// </summary>
		void Close(object SaveChanges, object Filename, object RouteWorkbook);
	}

	public interface Sheets
	{
		/// <summary>
		/// The sheet at a 1-based index.
		/// </summary>
		object get_Item(object Index);
	}

	public interface _Worksheet
	{
		/// <summary>
		/// All cells of the sheet; Cells[row, column] (1-based) gives one cell as a Range.
		/// </summary>
		Range Cells { get; }
	}

	public interface Range
	{
		object this[object RowIndex, object ColumnIndex] { get; }

		void set_Value(object RangeValueDataType, object value);
	}

	public class ApplicationClass : _Application
	{
		private readonly WorkbookList workbooks = new WorkbookList();

		public Workbooks Workbooks
		{
			get { return workbooks; }
		}

		public void Quit()
		{
			workbooks.CloseAll();
		}
	}

	internal class WorkbookList : Workbooks
	{
		private readonly List<Workbook> open = new List<Workbook>();

		public _Workbook Add(object Template)
		{
			Workbook book = new Workbook(this, null);
			open.Add(book);
			return book;
		}

		public _Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format,
			object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin,
			object Delimiter, object Editable, object Notify, object Converter, object AddToMru,
			object Local, object CorruptLoad)
		{
			string path = Path.GetFullPath(Filename);
			Workbook book = new Workbook(this, path);
			book.Sheet.Load(path);
			open.Add(book);
			return book;
		}

		internal void Remove(Workbook book)
		{
			open.Remove(book);
		}

		/// <summary>
		/// Quitting drops the open workbooks without saving them.
		/// </summary>
		internal void CloseAll()
		{
			open.Clear();
		}
	}

	internal class Workbook : _Workbook, Sheets
	{
		private readonly WorkbookList owner;
		private readonly Worksheet sheet = new Worksheet();
		private string path;

		internal Workbook(WorkbookList owner, string path)
		{
			this.owner = owner;
			this.path = path;
		}

		internal Worksheet Sheet
		{
			get { return sheet; }
		}

		public Sheets Worksheets
		{
			get { return this; }
		}

		public object get_Item(object Index)
		{
			if (!(Index is int) || (int)Index != 1)
				throw new ArgumentOutOfRangeException("Index", Index, "The workbook has one sheet, at index 1.");
			return sheet;
		}

		public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
			object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
			object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout,
			object Local)
		{
			string name = Filename as string;
			if (string.IsNullOrEmpty(name))
				throw new ArgumentException("A file name is needed.", "Filename");
			path = Path.GetFullPath(name);
			sheet.Store(path);
		}

		public void Save()
		{
			if (path == null)
				throw new InvalidOperationException("The workbook has no file yet; use SaveAs.");
			sheet.Store(path);
		}

		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			if (SaveChanges is bool && (bool)SaveChanges)
			{
				string name = Filename as string;
				if (!string.IsNullOrEmpty(name))
					path = Path.GetFullPath(name);
				Save();
			}
			owner.Remove(this);
		}
	}

	internal class Worksheet : _Worksheet, Range
	{
		// Cell values by 1-based row, then 1-based column.
		private readonly SortedDictionary<int, SortedDictionary<int, object>> rows =
			new SortedDictionary<int, SortedDictionary<int, object>>();

		public Range Cells
		{
			get { return this; }
		}

		public object this[object RowIndex, object ColumnIndex]
		{
			get { return new Cell(this, ToIndex(RowIndex, "RowIndex"), ToIndex(ColumnIndex, "ColumnIndex")); }
		}

		// The whole sheet's value is not needed by the program; a single cell is set through Cells.
		public void set_Value(object RangeValueDataType, object value)
		{
			throw new NotSupportedException("Set values through Cells[row, column].");
		}

		internal void SetCell(int row, int column, object value)
		{
			SortedDictionary<int, object> cells;
			if (!rows.TryGetValue(row, out cells))
			{
				cells = new SortedDictionary<int, object>();
				rows.Add(row, cells);
			}
			if (value == null || value is System.Reflection.Missing)
				cells.Remove(column);
			else
				cells[column] = value;
		}

		/// <summary>
		/// Writes the rows as tab-separated lines. Tabs and line breaks inside a value become
		/// spaces, so each row stays one line.
		/// </summary>
		internal void Store(string path)
		{
			int lastRow = 0;
			foreach (KeyValuePair<int, SortedDictionary<int, object>> row in rows)
			{
				if (row.Value.Count > 0)
					lastRow = row.Key;
			}
			using (StreamWriter writer = new StreamWriter(path, false, new UTF8Encoding(false)))
			{
				for (int r = 1; r <= lastRow; r++)
				{
					SortedDictionary<int, object> cells;
					StringBuilder line = new StringBuilder();
					if (rows.TryGetValue(r, out cells) && cells.Count > 0)
					{
						int column = 1;
						foreach (KeyValuePair<int, object> cell in cells)
						{
							for (; column < cell.Key; column++)
								line.Append('\t');
							line.Append(Flatten(cell.Value));
						}
					}
					writer.WriteLine(line.ToString());
				}
			}
		}

		/// <summary>
		/// Reads a file written by Store: each line a row, each tab-separated field a cell.
		/// </summary>
		internal void Load(string path)
		{
			rows.Clear();
			string[] lines = File.ReadAllLines(path, Encoding.UTF8);
			for (int r = 0; r < lines.Length; r++)
			{
				string[] fields = lines[r].Split('\t');
				for (int c = 0; c < fields.Length; c++)
				{
					if (fields[c].Length > 0)
						SetCell(r + 1, c + 1, fields[c]);
				}
			}
		}

		private static string Flatten(object value)
		{
			string text = Convert.ToString(value, CultureInfo.CurrentCulture);
			return text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
		}

		private static int ToIndex(object index, string name)
		{
			int value = Convert.ToInt32(index, CultureInfo.InvariantCulture);
			if (value < 1)
				throw new ArgumentOutOfRangeException(name, index, "Rows and columns start at 1.");
			return value;
		}
	}

	/// <summary>
	/// One cell of a sheet.
	/// </summary>
	internal class Cell : Range
	{
		private readonly Worksheet sheet;
		private readonly int row;
		private readonly int column;

		internal Cell(Worksheet sheet, int row, int column)
		{
			this.sheet = sheet;
			this.row = row;
			this.column = column;
		}

		// Cells[r, c] of a cell counts from that cell, as from the sheet's first cell.
		public object this[object RowIndex, object ColumnIndex]
		{
			get
			{
				return sheet.Cells[row - 1 + Convert.ToInt32(RowIndex, CultureInfo.InvariantCulture),
					column - 1 + Convert.ToInt32(ColumnIndex, CultureInfo.InvariantCulture)];
			}
		}

		public void set_Value(object RangeValueDataType, object value)
		{
			sheet.SetCell(row, column, value);
		}
	}
}
