/*
 * Checks for a newer release on a background thread: it downloads a remote version XML, compares
 * its VERSION element with the local copy, and asks the user before launching update.exe with the
 * local XML path. The caller's settings reach the worker thread through a shared static field.
 * KillProcess separately ends the first process named by the ProgramName app setting.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using System.Xml;


namespace EmailExtractor
{
	public class ApplicationUpdateData
	{
		public ApplicationUpdateData(string url, string xmlName)
		{
			this.Url = url;
			this.XmlName = xmlName;
			this.XmlUrl = this.Url + this.XmlName;
			this.XmlPath = System.Windows.Forms.Application.StartupPath + "\\" + this.XmlName;
		}
		public string Url;
		public string XmlName;
		public string XmlUrl;
		public string XmlPath;
	}

	public class ApplicationUpdater
	{
		/// <summary>
		/// Written just before the worker thread starts; a second call can overwrite it while a
		/// check runs.
		/// </summary>
		private static ApplicationUpdateData data;

		public static void CheckUpdate(ApplicationUpdateData data)
		{
			ApplicationUpdater.data = data;
			var t = new System.Threading.Thread(new ThreadStart(CheckUpdate));
			t.Name = "Updater";
			// A background thread does not keep the program alive at exit.
			t.IsBackground = true;
			t.Start();
		}

		private static void CheckUpdate()
		{
			// stahnout xml s verzi z internetu
			byte[] downloadedBytes;
			try
			{
				var cli = new System.Net.WebClient();
				downloadedBytes = cli.DownloadData(data.XmlUrl);
			}
			catch (Exception se)
			{
				ExMgr.Alert(se);
				return;
			}

			try
			{
				// najit jeji verzi
				string srvVersionXml = System.Web.HttpUtility.UrlDecode(System.Text.Encoding.ASCII.GetString(downloadedBytes));
				var xmldoc = new System.Xml.XmlDocument();
				xmldoc.LoadXml(srvVersionXml);
				// Only a direct child of the root named VERSION is read; if it is missing, the
				// check ends silently.
				XmlElement versEl = xmldoc.DocumentElement["VERSION"];
				if (versEl == null)
					return;
				var srvVersion = new Version(versEl.InnerText);

				// najit verzi v lokalnim xml
				var sr = new System.IO.StreamReader(data.XmlPath);
				var localVersionXml = sr.ReadToEnd();
				sr.Close();

				xmldoc.LoadXml(localVersionXml);
				versEl = xmldoc.DocumentElement["VERSION"];
				if (versEl == null)
					return;
				// A malformed version string throws here and is reported by the catch below.
				var localVersion = new Version(System.Web.HttpUtility.UrlDecode(versEl.InnerText));

				// Only a strictly newer version prompts, e.g. 1.2.1 > 1.2.
				if (srvVersion != null && srvVersion > localVersion)
				{
					string msg = string.Format("New version {0} was released.\r\nDo you want to update the program?", srvVersion);
					var res = Dialogs.Question(msg, "Update");
					if (res == DialogResult.Yes)
						Update(data);
				}
			}
			catch (Exception e)
			{
				ExMgr.Alert(e);
			}
		}

		public static void Update(ApplicationUpdateData data)
		{
			try
			{
				var p = new System.Diagnostics.Process();
				p.StartInfo = new System.Diagnostics.ProcessStartInfo(System.Windows.Forms.Application.StartupPath + "\\update.exe", data.XmlPath);
				p.Start();
			}
			catch (Exception se)
			{
				ExMgr.Error(se);
			}
		}

		public static bool KillProcess()
		{
			var processes = System.Diagnostics.Process.GetProcesses();
			for (int i = 0; i < processes.Length; i++)
			{
				// Only the first match is killed before returning true.
				if (processes[i].ProcessName.Equals(System.Configuration.ConfigurationSettings.AppSettings["ProgramName"]))
				{
					processes[i].Kill();
					return true;
				}
			}

			return false;
		}
	}
}
