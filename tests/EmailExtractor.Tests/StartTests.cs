/*
 * The start: the stored state loads, the main window holds the six tools, and the results that a
 * tool auto-saved last come back into that tool's grid.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using EmailExtractor;
using Xunit;

namespace EmailExtractor.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowHoldsSixToolsAndRestoresTheLastAutoSave()
        {
            // The data files ship beside the program; the test host runs from elsewhere.
            foreach (string name in new[] { "SearchEngines.xml", "WhoIsServers.txt", "SpecialWhoIsServers.txt" })
                File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(Application.StartupPath, name), true);
            File.WriteAllText(files.SettingsLogFile, "pc");
            File.WriteAllText(files.AutoSavingFile, "1\tann@site.example\t\t/home/ann/a.txt\r\n2\tbob@site.example\t\t/home/ann/b.txt\r\n");
            try
            {
                Program.LoadState();
                using (MainForm form = new MainForm())
                {
                    Assert.Equal(6, form.tabControl.TabPages.Count);
                    Assert.Equal("pc", form.tabControl.SelectedTabPage.Name);
                    DataView rows = (DataView)FindGrid(form.pcSearchBox).DataSource;
                    Assert.Equal(2, rows.Count);
                    Assert.Equal("bob@site.example", rows[1]["Email"]);
                }
            }
            finally
            {
                File.Delete(files.SettingsLogFile);
                File.Delete(files.AutoSavingFile);
                m.Settings = new Settings();
            }
        }

        private static GridControl FindGrid(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                GridControl grid = child as GridControl ?? FindGrid(child);
                if (grid != null)
                    return grid;
            }
            return null;
        }
    }
}
