/*
 * Runs the export wizard: Open checks the licence, keeps the rows and shows the dialog at the
 * field-selection tab. Do reacts to each tab's Activate, Back and Next actions. Next on the first
 * tab stores the chosen columns as flags and the target path, then moves to the progress tab.
 * Activating that tab starts a background thread that writes either text or an Excel workbook.
 * Rows are read from the shared fields _emailData, _flds and _fileName, and progress goes back to
 * the UI thread through Invoke.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using Dlgs = System.Windows.Forms;
using EmailExtractor.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace EmailExtractor
{
	public partial class ExportWizard : WizardBase
	{
		/// <summary>
		/// Expects at least three captions: index 0 for the e-mail column, 1 for the name and 2 for
		/// the source page. The Excel header row uses the same captions.
		/// </summary>
		public ExportWizard( string[] columns ) : base()
		{
			InitializeComponent();

			// Must follow InitializeComponent, because it takes tabControl and panel, which exist
			// only after that call.
			tabsHelper = new WizardBase.TabsHelper( this, tabControl, panel);

			_columns = columns;

			this.checkEditEmail.Text = _columns[0];
			this.checkEditName.Text = _columns[1];
			this.checkEditUrl.Text = _columns[2];
		}

		public DialogResult Open( ArrayList emailData,
			SaveSource source, ExportType expType)
		{
			bool flag = true;
			// Trial is always refused. Basic may save only when the source is All or PC. Any other
			// version keeps flag true and may save.
			if( m.Registration.IsTrial )
				flag = false;
			else if( m.Registration.ProductVersion == EmailExtractor.ProductVersion.Basic )
			{
				if( source == SaveSource.All || source == SaveSource.PC )
					flag = true;
				else
					flag = false;
			}


			if( !flag )
			{
				Dialogs.Information( (m.Registration.IsTrial) ? "You can't save in trial!" : "You can't save in the Basic version" );
				return DialogResult.Cancel;
			}
			
			// An empty list returns Cancel without showing the wizard.
			if( emailData.Count == 0 ) return DialogResult.Cancel;

			_emailData = emailData;
			_expType = expType;

			// Selects the first tab before the modal dialog opens, so its Activate text is already
			// set.
			Go( "SelectFields" );
			return base.ShowDialog();
		}

		/// <summary>
		/// Dispatches on the current tab name and the action. A step that returns early stays on
		/// the same tab. Any exception is passed to ExMgr.Error.
		/// </summary>
		protected override void Do( ActionType actionType )
		{
			try
			{
				if( tabsHelper.curTabName == "SelectFields" )
				{
					switch( actionType )
					{
						case WizardBase.ActionType.Activate:
							labelStep.Text = messages.Select_fields_you_want_to_save;
							labelDescription.Text = "";
							simpleButtonPrev.Visible = false;
							break;
						case WizardBase.ActionType.Back:
							break;
						case WizardBase.ActionType.Next:
							// Rebuilt from the check boxes on every Next. For example, Email and
							// Url checked gives Email | Url.
							_flds = SavedFields.None;
							if( checkEditEmail.Checked)
								_flds |= SavedFields.Email;
							if( checkEditName.Checked)
								_flds |= SavedFields.Name;
							if( checkEditUrl.Checked)
								_flds |= SavedFields.Url;

							// The writers rely on at least one flag being set, so the wizard does
							// not go on without one.
							if( _flds == SavedFields.None )
							{
								Dialogs.Warning( messages.Please__select_at_least_one_field_);
								return;
							}

							_fileName = string.Empty;
							SaveFileDialog saveFileDialog = new SaveFileDialog();
							saveFileDialog.Filter = _expType==ExportType.Text?("Text files (*.txt, *.csv, *.lst)|*.txt;*.lst;*.csv"):"Excel file (*.xls)|*.xls|(*.xlsx)|*.xlsx";
							// A cancelled dialog leaves _fileName empty and keeps the wizard on
							// this tab.
							if( saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
							{
								Dialogs.Warning( messages.Please__specify_output_file_);
								return;
							}
							_fileName = saveFileDialog.FileName;
							
							Go("Progress");
							break;
					}
				}
				else if( tabsHelper.curTabName == "Progress" )
				{
					switch( actionType )
					{
						case WizardBase.ActionType.Activate:
							labelStep.Text = messages.Export;
							labelDescription.Text = "";
							simpleButtonPrev.Visible = false;
							simpleButtonViewResults.Enabled = false;

							// The maximum is the row count, and each written row adds one, so the
							// bar is full when the last row is saved.
							this.progressBarControl1.Properties.Maximum = _emailData.Count;
							this._value = this.progressBarControl1.Position = 0;
							
							try
							{
								// Next becomes the finish button but stays disabled until the
								// worker calls EnableButtons.
								simpleButtonNext.Text = WizardBase.FinishText;
								simpleButtonNext.Enabled = false;
								_execute = true;
								_thread = new Thread( new ThreadStart(SaveEmails));
								_thread.Name = "Export to Text";
								// Copies the UI culture so that localized messages raised on the
								// worker match the dialog.
								_thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
								// As a background thread it does not keep the process alive if the
								// application exits during an export.
								_thread.IsBackground = true;
								_thread.Start();
							}
							catch ( Exception ex )
							{
								MessageBox.Show(ex.Message);
							}
							break;
						case WizardBase.ActionType.Back:
							Go("TextFormat");
							break;
						case WizardBase.ActionType.Next:
							base.DialogResult = DialogResult.OK;
							this.Close();
							break;
					}
				}
			}
			catch( Exception e )
			{
				ExMgr.Error( e );
			}
		}

		/// <summary>
		/// Runs on the worker thread and picks the writer from the export type chosen in Open.
		/// </summary>
		private void SaveEmails()
		{
			if( _expType == ExportType.Text )
				SaveEmailsViaText();
			else
				SaveEmailsViaExcel();
		}

		private void SaveEmailsViaText()
		{
			string line = string.Empty;
			try
			{
				using( StreamWriter sw = new StreamWriter( _fileName, false ) )
				{
					for( int i=0; i < _emailData.Count; i++ )
					{
						line = string.Empty;
						if( ( _flds & SavedFields.Email ) == SavedFields.Email )
							line += TextField( ( (string[])_emailData[i] )[0] ) + ',';
						if( ( _flds & SavedFields.Name ) == SavedFields.Name )
							line += TextField( ( (string[])_emailData[i] )[1] ) + ',';
						if( ( _flds & SavedFields.Url ) == SavedFields.Url )
							line += TextField( ( (string[])_emailData[i] )[2] ) + ',';

						line = line.Remove( line.LastIndexOf(',') );

						sw.WriteLine( line );
						// The progress control belongs to the UI thread, so the update is marshalled
						// with Invoke. Invoke blocks until the UI thread has applied it.
						Invoke( new VoidIntegerDelegate( SetProgress ), new object[] { ++_value } );
					}
				}
			}
			catch( Exception ex )
			{
				// A file that can't be written, e.g. one open in another program, is reported.
				ExMgr.Error( ex );
			}
			// Runs even when writing failed, so the user can still finish the wizard.
			Invoke( new VoidDelegate( EnableButtons ) );
		}

		/// <summary>
		/// A value holding a comma, a quote or a line break is quoted, its quotes doubled, so that
		/// it stays one column.
		/// </summary>
		private static string TextField( string value )
		{
			if( value.IndexOfAny( new char[] { ',', '"', '\r', '\n' } ) < 0 )
				return value;
			return "\"" + value.Replace( "\"", "\"\"" ) + "\"";
		}

		private void SaveEmailsViaExcel()
		{
			try
			{
				System.IO.FileInfo fInfo = new FileInfo( _fileName );

				// Interop runs under en-US, and the previous culture is restored after Excel is
				// closed.
				System.Globalization.CultureInfo previousCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
				System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

				Excel._Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
				Excel.Workbooks workbooks = excel.Workbooks;
				Excel._Workbook excelWorkbook = null;

				Excel.Sheets excelSheets = null;
				Excel._Worksheet excelWorksheet = null;
				
				try
				{
					// A missing file gets a new workbook. An existing file is opened, and its
					// first sheet is overwritten from row 1.
					if ( !fInfo.Exists )
					{
						excelWorkbook = workbooks.Add(System.Reflection.Missing.Value);
					}
					else
					{
						excelWorkbook = workbooks.Open( _fileName, Missing.Value, false, Missing.Value, 
							Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, 
							Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value );
					}
					
					excelSheets = excelWorkbook.Worksheets;
					excelWorksheet = (Excel._Worksheet)excelSheets.get_Item(1);

					// Write to the specified cell

					int row = 1; // укажем номер строки
					int col = 0; // укажем номер колонки
					// Row 1 holds the captions of the chosen columns only. col is pre-incremented,
					// so the chosen columns sit side by side from column 1. For example, Name and
					// Url go to columns 1 and 2.
					if ( ( _flds & SavedFields.Email ) == SavedFields.Email )
						sheet_range(excelWorksheet, row, ++col, _columns[0] );
					if ( ( _flds & SavedFields.Name ) == SavedFields.Name )
						sheet_range(excelWorksheet, row, ++col, _columns[1] );
					if ( ( _flds & SavedFields.Url ) == SavedFields.Url )
						sheet_range(excelWorksheet, row, ++col, _columns[2] );

					// Data starts on row 2, below the header.
					row++;

					for( int i=0; i < _emailData.Count; i++ )
					{
						col = 0;
						if ( ( _flds & SavedFields.Email ) == SavedFields.Email )
							sheet_range(excelWorksheet, row, ++col, ( (string[])_emailData[i] )[0] );
						if ( ( _flds & SavedFields.Name ) == SavedFields.Name )
							sheet_range(excelWorksheet, row, ++col, ( (string[])_emailData[i] )[1] );
						if ( ( _flds & SavedFields.Url ) == SavedFields.Url )
							sheet_range(excelWorksheet, row, ++col, ( (string[])_emailData[i] )[2] );

						Invoke( new VoidIntegerDelegate( SetProgress ), new object[] { ++_value } );
						row++;
					}

					// A new workbook needs SaveAs to get the path. An opened one is saved in
					// place.
					if ( !fInfo.Exists )
					{
						excelWorkbook.SaveAs( _fileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlExclusive, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value );
					}
					else
						excelWorkbook.Save();
				}
				catch( Exception ex )
				{
					ExMgr.Alert( ex );
				}
				// Runs even when writing failed, so the user can still finish the wizard.
				Invoke( new VoidDelegate( EnableButtons ) );
                        
				try
				{
					// A workbook that failed to open is null and has nothing to close.
					if( excelWorkbook != null )
						excelWorkbook.Close( false, _fileName, Missing.Value );

					excel.Quit();

					// Releases the COM objects from the innermost outward, after Quit, so the
					// Excel process can end.
					Tools.ReleaseComObject( excelWorksheet );
					Tools.ReleaseComObject( excelSheets );
					Tools.ReleaseComObject( excelWorkbook );
					Tools.ReleaseComObject( workbooks );
					Tools.ReleaseComObject( excel );

					excelWorksheet = null;
					excelSheets = null;
					excelWorkbook = null;
					workbooks = null;
					excel = null;
				}
				catch( Exception ex )
				{
					ExMgr.Alert( ex );
				}
				Tools.GarbageCollect();

				System.Threading.Thread.CurrentThread.CurrentCulture = previousCulture;
			}
			catch( Exception ex )
			{
				ExMgr.Alert( ex );
			}
		}

		/// <summary>
		/// Writes one text cell, indexed from 1, and releases its Range object at once so that no
		/// COM references pile up over the loop.
		/// </summary>
		private void sheet_range(Excel._Worksheet sheet, int RowIndex, int ColIndex, string value)
		{
			Microsoft.Office.Interop.Excel.Range range = (Microsoft.Office.Interop.Excel.Range)sheet.Cells[RowIndex, ColIndex];
			range.set_Value(System.Reflection.Missing.Value, value);
			Tools.ReleaseComObject( range );
			range = null;
		}

		/// <summary>
		/// Called only through Invoke from the worker thread.
		/// </summary>
		private void SetProgress( int position )
		{
			this.progressBarControl1.Position = position;
		}

		private void EnableButtons()
		{
			simpleButtonNext.Enabled = true;
			this.simpleButtonViewResults.Enabled = true;
		}

		private void buttonViewResults_Click( object sender, EventArgs e )
		{
			// Opens the saved file with its associated program.
			Tools.ShellExecute( _fileName );
		}
	}
}
