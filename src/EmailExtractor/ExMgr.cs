/*
 * Central error handling: Error logs, reports and shows a dialog, while Alert only sends a report.
 * Optional delegates supply the log and report sinks, and each report kind stops after 25 sends
 * per process. GetExceptionMessage formats database exceptions from their first error entry. The
 * two handlers match the thread and unhandled-exception events and route to Alert after filtering
 * known noise.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace EmailExtractor
{
	/// <summary>
	/// Summary description for ExMgr.
	/// </summary>
	public class ExMgr
	{
		public static delegateSendWebBugReport handlerSendErrorReport = null;
		public static delegateSendWebBugReport handlerSendAlertReport = null;
		public static delegateWriteToLog handlerWriteToLog = null;

		/// <summary>
		/// Shared counters for the process lifetime. Once one passes 25, no more reports of that
		/// kind are sent.
		/// </summary>
		static int ErrorReportCount = 0;
		static int AlertReportCount = 0;

		public static void Error( Exception e ) { Error( e.Message, e ); }
		public static void Error( string msg, Exception e )
		{
			try
			{
				// Type checks use exact equality, so subclasses are not matched here.
				if( e.GetType() == typeof( ThreadAbortException) ) return;
				// Attempts to free memory before the dialog is built.
				if( e.GetType() == typeof( OutOfMemoryException ) ) Tools.GarbageCollect();

				if( handlerWriteToLog != null )
					handlerWriteToLog( "Error", msg, ExMgr.GetExceptionMessage( e ) );

				if( handlerSendErrorReport != null )
					if( ErrorReportCount++ < 25 )
						handlerSendErrorReport( "Error", msg, ExMgr.GetExceptionMessage( e ) );

				// The dialog is shown even when no handlers are set. Any failure inside is
				// swallowed so that error handling never throws.
				new ErrorDlg().Open( msg, e );
			}
			catch { }
		}

		/// <summary>
		/// Calls are removed from builds without the DEBUG symbol.
		/// </summary>
		[Conditional("DEBUG")]
		public static void DebugAlert( Exception e )
		{
			Alert( e );
		}
		
		public static void Alert( Exception e ) { Alert( string.Empty, e ); }
		public static void Alert( string msg, Exception e )
		{
			try
			{				
				// An empty msg falls back to the exception's own message.
				string message = ( msg.Length > 0 ) ? msg : e.Message;
	
				if( e.GetType() == typeof( ThreadAbortException ) ) return;
				if( e.GetType() == typeof( OutOfMemoryException ) ) Tools.GarbageCollect();

				if( handlerSendAlertReport != null )
					if( AlertReportCount++ < 25 )
						handlerSendAlertReport( "Alert", message, ExMgr.GetExceptionMessage( e ) );
			}
			catch { }
		}

		/// <summary>
		/// Only the first entry of a database error collection is formatted. Other types, and
		/// subclasses of these, fall through to ToString.
		/// </summary>
		public static string GetExceptionMessage( Exception e )
		{
			if( e.GetType() == typeof( COMException ) )
				return e.ToString();
				
			if( e.GetType() == typeof( OleDbException ) )
			{
				OleDbException x = (OleDbException) e;
				return
					"Message: " + x.Errors[ 0 ].Message + "\n" +
					"NativeError: " + x.Errors[ 0 ].NativeError + "\n" +
					"Source: " + x.Errors[ 0 ].Source + "\n" +
					"SQLState: " + x.Errors[ 0 ].SQLState + "\n";
			}
			if( e.GetType() == typeof( SqlException ) )
			{
				SqlException x = (SqlException) e;
				return
					"Message: " + x.Errors[ 0 ].Message + "\n" +
					"LineNumber: " + x.Errors[ 0 ].LineNumber + "\n" +
					"Source: " + x.Errors[ 0 ].Source + "\n" +
					"Procedure: " + x.Errors[ 0 ].Procedure + "\n";
			}
			if( e.GetType() == typeof( OdbcException ) )
			{
				OdbcException x = (OdbcException) e;
				return
					"Message: " + x.Errors[ 0 ].Message + "\n" +
					"NativeError: " + x.Errors[ 0 ].NativeError + "\n" +
					"Source: " + x.Errors[ 0 ].Source + "\n" +
					"SQL: " + x.Errors[ 0 ].SQLState + "\n";
			}
			return e.ToString();
		}
		
		/// <summary>
		/// Its signature fits Application.ThreadException. Aborts are ignored and the rest is sent
		/// as an alert.
		/// </summary>
		public static void OnThreadException( object sender, ThreadExceptionEventArgs e )
		{
			try
			{
				if( e.Exception.GetType() == typeof( ThreadAbortException ) ) return;
				ExMgr.Alert( "ThreadEx: " + e.Exception.Message, e.Exception );
			}
			catch { }
		}

		public static void OnUnhandledException( object sender, UnhandledExceptionEventArgs e )
		{
			try
			{
				Exception ex = (Exception) e.ExceptionObject;
				Type exType = ex.GetType();
				if( exType == typeof( ThreadAbortException ) ) return;
				// Drops two known framework faults, recognised by their stack traces, before
				// alerting.
				if( exType == typeof( NullReferenceException ) && ex.StackTrace.IndexOf("System.Net.OSSOCK.WSAGetOverlappedResult") >= 0 ) return;
				if( exType == typeof( InvalidOperationException ) && str.con( ex.StackTrace, "System.Web.Services.Protocols.WebClientProtocol.ProcessAsyncException" ) ) return;

				ExMgr.Alert( "UnhandledEx: " + ex.Message, ex );
			}
			catch {}
		}

	} // ExceptionHandling.cs

}
