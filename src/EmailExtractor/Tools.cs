/*
 * Small Windows helpers: launching a file with its associated program, releasing COM objects and
 * forcing collection, reading the host name and first resolved IP, and reporting OS, Internet
 * Explorer, MDAC and Jet versions. Each address or version getter returns an empty string instead
 * of throwing. CopyFolder walks a folder tree with a work list of FolderPair entries and reports
 * errors through ExMgr.Alert.
 */
using System;
using System.IO;
using System.Net;
using System.Diagnostics;
using Microsoft.Win32;
using System.Collections;

namespace EmailExtractor
{
	/// <summary>
	/// Summary description for Tools.
	/// </summary>
	public class Tools
	{
		const string IEKey  = "Software\\Microsoft\\Internet Explorer";
		const string MDACKey= "Software\\Microsoft\\DataAccess";

		/// <summary>
		/// Starting a Process with only a file name lets the shell choose the program, and any
		/// launch failure is silently ignored.
		/// </summary>
		public static void ShellExecute( string fileName )
		{
			try
			{
				System.Diagnostics.Process p = new System.Diagnostics.Process();
				p.StartInfo.FileName = fileName;
				p.Start();
			}
			catch {}
		}

		public static void ReleaseComObject(object comObject) 
		{
			try 
			{
				const int shutDown = 0;
				// The empty loop keeps releasing while the returned reference count is zero or
				// more; any exception, such as for a non-COM object, ends it silently.
				do 
				{
				}
				while ( System.Runtime.InteropServices.Marshal.ReleaseComObject( comObject ) >= shutDown );				
			}
			catch ( Exception ) {}
			finally 
			{
				comObject = null;
			}	
		}

		public static void GarbageCollect()
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
			// The second collection reclaims objects whose finalizers ran during the wait.
			GC.Collect();
		}

		public static string GetLocalIPAddress() 
		{
			try
			{
				string strHostName = Dns.GetHostName();
				IPHostEntry hostEntryIPs = Dns.Resolve(strHostName);
				if (hostEntryIPs.AddressList.Length > 0)
					return string.Format("{0} [{1}]",  strHostName, hostEntryIPs.AddressList[0].ToString());
			}
			catch {}

			return string.Empty;
		}

		public static string GetHostIPAddress()
		{
			try
			{
				string strHostName = Dns.GetHostName();
				System.Net.IPHostEntry hostEntryIPs = Dns.Resolve(strHostName);
				if (hostEntryIPs.AddressList.Length > 0)
					return hostEntryIPs.AddressList[0].ToString();
			}
			catch {}

			return string.Empty;
		}

		public static string GetOSVersion() 
		{
			// Joins major, minor, build and revision with dots, e.g. "6.1.7601.0".
			return Environment.OSVersion.Version.Major.ToString() +"."
				   + Environment.OSVersion.Version.Minor.ToString() +"."
				   + Environment.OSVersion.Version.Build.ToString() +"."
				   + Environment.OSVersion.Version.Revision.ToString();
		}

		public static string GetIEVersion()
		{
			try
			{
				RegistryKey pKey = Registry.LocalMachine.OpenSubKey(IEKey, RegistryKeyPermissionCheck.ReadSubTree );
				if ( pKey == null ) 
					return string.Empty;

				// Convert.ToString turns a missing Version value into an empty string.
				string ieVersion = Convert.ToString( pKey.GetValue("Version") );
				pKey.Close();
				return ieVersion;
			}
			catch {}

			return string.Empty;
		}

		public static string GetMDACVersion()
		{
			try
			{
				RegistryKey pKey = Registry.LocalMachine.OpenSubKey(MDACKey, RegistryKeyPermissionCheck.ReadSubTree );
				if ( pKey == null ) 
					return string.Empty;

				string mdacVersion = Convert.ToString( pKey.GetValue("Version") );
				pKey.Close();
				return mdacVersion;
			}
			catch {}

			return string.Empty;
		}

		public static string GetMicrosoftJetVersion()
		{
			try
			{
				string msJetDLL = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\Msjet40.dll";
				// An absent DLL, like any error, yields an empty string.
				if ( File.Exists(msJetDLL) )
				{
					FileVersionInfo msJetVersion = FileVersionInfo.GetVersionInfo(msJetDLL);
					return msJetVersion.FileVersion;
				}						
			}
			catch {}

			return string.Empty;
		}

		class FolderPair 
		{
			internal string SrcFolder;
			internal string DestFolder;
			public FolderPair(string SrcFolder, string DestFolder)
			{
				this.SrcFolder  = SrcFolder;
				this.DestFolder = DestFolder;
			}
		}

		public static void CopyFolder(string SourceDirName, string DestDirName)
		{
			try
			{
				ArrayList alFolderPairs = new System.Collections.ArrayList();

				alFolderPairs.Add( new FolderPair(SourceDirName, DestDirName) );
				// Pairs are taken from the front and subfolders are appended at the back, so the
				// tree is copied level by level; e.g. C:\a\b is queued paired with D:\x\b.
				while (alFolderPairs.Count > 0)
				{
					FolderPair fp = (FolderPair) alFolderPairs[0];
					alFolderPairs.RemoveAt(0);
					Directory.CreateDirectory(fp.DestFolder);

					foreach (string file in Directory.GetFiles(fp.SrcFolder))
					{
						try 
						{
							string dest = Path.Combine(fp.DestFolder,
								Path.GetFileName(file));
							// Existing files are overwritten; a failing file is reported and the
							// remaining files are still copied.
							File.Copy(file, dest, true);
						}
						catch(Exception ex)
						{
							ExMgr.Alert( ex );
						}
					}
                    
					foreach (string folder in Directory.GetDirectories(fp.SrcFolder))
					{
						alFolderPairs.Add(new FolderPair(folder,
							Path.Combine(fp.DestFolder, Path.GetFileName(folder))));
					}
				}
			}
			catch(Exception ex)
			{
				// A failure outside a single file copy, such as an unreadable source folder, stops
				// the whole copy after reporting.
				ExMgr.Alert( ex );
			}
		}

	}
}
