/*
 * The PC tool's scan of a folder tree as its Start button runs it (an empty path finds nothing),
 * the settings saved through the settings dialog and read back, with their exclusions kept as typed
 * and applied by a parser, and the export refused in a trial copy.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EmailExtractor;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace EmailExtractor.Tests
{
    public class PcSettingsExportTests
    {
        [Fact]
        public void PcScanReadsTextEmlAndDocxInTheTreeAndListsEachAllowedAddressOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pcscan-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub", "deeper"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "alice@example.com, bob@example.org, noreply@spam.test");
            File.WriteAllText(Path.Combine(dir, "sub", "msg.eml"), "From: Dave <dave@mail.example.com>\r\nTo: alice@example.com\r\n\r\nHi");
            WriteDocx(Path.Combine(dir, "sub", "deeper", "doc.docx"),
                "<w:p><w:r><w:t>heidi@</w:t></w:r><w:r><w:t>example.com</w:t></w:r></w:p><w:p><w:r><w:t>bob@example.org</w:t></w:r></w:p>");
            File.WriteAllText(Path.Combine(dir, "sub", "skip.bin"), "skip@example.com");
            m.Settings = new Settings();
            m.Settings.ExcludeDomains = new string[] { "spam.test" };
            // a trial copy never auto-saves, even with auto-save on
            m.Settings.isAutoSave = true;
            m.Settings.autoSaveNumber = 1;
            try
            {
                using (Form host = new Form())
                {
                    PCSearchBox box = new PCSearchBox();
                    host.Controls.Add(box);
                    box.Init();
                    host.Show();
                    Ui.Field<TextEdit>(box, "textEditPath").Text = dir;

                    Ui.Call(box, "barButtonItemStart_ItemClick");
                    Ui.CloseMessageBox(host);
                    Ui.WaitFor(() => !m.threadPC.IsAlive);
                    Application.DoEvents();

                    DataTable rows = Ui.Field<DataTable>(box, "dtPCEmails");
                    Assert.Equal(new[] { "alice@example.com", "bob@example.org", "dave@mail.example.com", "heidi@example.com" },
                        Column(rows, "Email"));
                    Assert.EndsWith("doc.docx", (string)rows.Rows[3]["File"]);
                    Assert.Equal(3, Ui.Field<int>(box, "processedFilesCount"));
                    Assert.Equal("", File.ReadAllText(files.AutoSavingFile));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
                File.Delete(files.SettingsLogFile);
                File.Delete(files.AutoSavingFile);
                m.Settings = new Settings();
            }
        }

        [Fact]
        public void StartWithAnEmptyPathEndsTheScanWithNothingFound()
        {
            try
            {
                using (Form host = new Form())
                {
                    PCSearchBox box = new PCSearchBox();
                    host.Controls.Add(box);
                    box.Init();
                    host.Show();

                    Ui.Call(box, "barButtonItemStart_ItemClick");
                    Ui.CloseMessageBox(host);
                    Ui.WaitFor(() => !m.threadPC.IsAlive);

                    Assert.Equal(0, Ui.Field<DataTable>(box, "dtPCEmails").Rows.Count);
                    Assert.Equal(0, Ui.Field<int>(box, "processedFilesCount"));
                }
            }
            finally
            {
                File.Delete(files.SettingsLogFile);
                File.Delete(files.AutoSavingFile);
            }
        }

        [Fact]
        public void SettingsSavedInTheDialogLastAndTheirExclusionsApply()
        {
            m.Settings = new Settings();
            try
            {
                using (SettingsDlg dlg = new SettingsDlg())
                {
                    dlg.Show();
                    Assert.False(Ui.Field<Control>(dlg, "proxyBox").Enabled);
                    Ui.Field<MemoEdit>(dlg, "memoEditExcludedDomains").Text = "spam.test\r\nab\r\nmy-site.example, @mail.example\r\n";
                    Ui.Field<MemoEdit>(dlg, "memoEditExcludedUrls").Text = "http://ads.example/\r\n";
                    Ui.Field<MemoEdit>(dlg, "memoEditExcludedNames").Text = "noreply";
                    Ui.Field<CheckEdit>(dlg, "checkEditPhone").Checked = true;
                    Ui.Field<TextEdit>(dlg, "textEditPageLength").Text = "abc";
                    Ui.Field<TextEdit>(dlg, "textEditAutoSaveNumber").Text = "50";
                    Ui.Call(dlg, "buttonSave_Click");
                }

                m.Settings = Settings.Load();
                Assert.Equal(new[] { "spam.test", "my-site.example", "@mail.example" }, m.Settings.ExcludeDomains);
                Assert.Equal(new[] { "http://ads.example/" }, m.Settings.ExcludeUrls);
                Assert.True(Settings.IsExcludedUrl("http://ads.example/banner"));
                Assert.False(Settings.IsExcludedUrl("http://site.example/"));
                Assert.Equal(new Settings().MaxContentLength, m.Settings.MaxContentLength);
                Assert.Equal(50, m.Settings.autoSaveNumber);

                WebPage page = new WebPage("http://site.example/", new ScanResults());
                page.FindItems("ann@site.example noreply@site.example bob@spam.test cy@my-site.example eve@mail.example call +1 555 123 45 67 or ann@site.example");
                Assert.Equal(new object[] { "ann@site.example", "+1 555 123 45 67" }, page.Items.ToArray());
            }
            finally
            {
                File.Delete(Path.Combine(Application.StartupPath, "Settings.xml"));
                m.Settings = new Settings();
            }
        }

        [Fact]
        public void ATrialCopyIsToldItCantSaveAndNoWizardOpens()
        {
            Assert.True(m.Registration.IsTrial);
            System.Collections.ArrayList rows = new System.Collections.ArrayList();
            rows.Add(new string[] { "ann@site.example", "", "/home/ann/a.txt" });

            using (Form host = new Form())
            using (ExportWizard wizard = new ExportWizard(m.columnsPC))
            {
                host.Show();
                bool told = false, wizardShown = false;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    Form box = Ui.OtherForm(host);
                    if (box == null)
                        return;
                    told = !(box is ExportWizard);
                    wizardShown |= box is ExportWizard;
                    box.Close();
                };
                timer.Start();

                Assert.Equal(DialogResult.Cancel, wizard.Open(rows, SaveSource.PC, ExportType.Text));
                timer.Stop();
                Assert.True(told);
                Assert.False(wizardShown);
            }
        }

        /// <summary> A minimal Word package: the content types and the body part </summary>
        private static void WriteDocx(string path, string paragraphs)
        {
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                AddEntry(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" " +
                    "ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                AddEntry(zip, "word/document.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\">" +
                    "<w:body>" + paragraphs + "</w:body></w:document>");
            }
        }

        private static void AddEntry(ZipOutputStream zip, string name, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            zip.PutNextEntry(new ZipEntry(name));
            zip.Write(data, 0, data.Length);
            zip.CloseEntry();
        }

        private static string[] Column(DataTable table, string column)
        {
            string[] values = new string[table.Rows.Count];
            for (int i = 0; i < values.Length; i++)
                values[i] = (string)table.Rows[i][column];
            return values;
        }
    }
}
