/*
 * The jobs of the program's own dialogs: the search engine list edited and saved, a registration
 * key refused by the licence server, the error dialog's details, and the update check's question.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EmailExtractor;
using Xunit;

namespace EmailExtractor.Tests
{
    public class ProgramDialogsTests
    {
        [Fact]
        public void SearchEngineListIsEditedOnACopyAndSavedListLoadsBack()
        {
            SearchEngines live = new SearchEngines();
            SearchEngine old = new SearchEngine();
            old.Name = "Old";
            old.Country = "";
            live.Add(old);
            try
            {
                using (SearchEnginesDlg dlg = new SearchEnginesDlg())
                {
                    dlg.Bind(live);
                    dlg.Show();
                    Ui.Call(dlg, "simpleButtonAdd_Click");
                    Ui.Field<TextEdit>(dlg, "textEditName").Text = "Local";
                    Ui.Field<CheckEdit>(dlg, "checkEditActive").Checked = true;
                    Ui.Field<MemoEdit>(dlg, "memoEditLinks").Text = "http://127.0.0.1:8791/search?q=%s\r\n\r\nhttp://127.0.0.1:8791/search?q=%s&start=10";
                    Ui.Call(dlg, "simpleButtonOk_Click");

                    Assert.Single(live);
                    dlg.SearchEngines.Save();
                }

                SearchEngines saved = SearchEngines.Deserialize();
                Assert.Equal(new[] { "Old", "Local" }, saved.ConvertAll(e => e.Name).ToArray());
                Assert.True(saved[1].Active);
                Assert.Equal(new object[] { "http://127.0.0.1:8791/search?q=%s", "http://127.0.0.1:8791/search?q=%s&start=10" }, saved[1].Links.ToArray());
            }
            finally
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SearchEngines.xml"), Path.Combine(Application.StartupPath, "SearchEngines.xml"), true);
            }
        }

        [Fact]
        public void RegistrationKeyIsRefusedAndTheCopyStaysATrial()
        {
            Registration registration = new Registration();
            Assert.False(registration.Register("AAAA-BBBB-CCCC-DDDD"));
            Assert.True(registration.IsTrial);
            Assert.Equal(ProductVersion.Free, registration.ProductVersion);
        }

        [Fact]
        public void ErrorDialogShowsTheMessageAndItsDetailsTheWholeException()
        {
            Exception error;
            try { throw new InvalidOperationException("disk full"); }
            catch (InvalidOperationException e) { error = e; }
            string message = null, details = null;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                ErrorDlg dlg = (ErrorDlg)Ui.OpenForm(form => form is ErrorDlg);
                if (dlg == null)
                    return;
                timer.Stop();
                message = Ui.Field<TextBox>(dlg, "textBoxMessage").Text;
                Timer inner = new Timer();
                inner.Interval = 100;
                inner.Tick += delegate
                {
                    if (!ErrorDescriptionDlg.Instance.Visible)
                        return;
                    inner.Stop();
                    details = Ui.Field<TextBox>(ErrorDescriptionDlg.Instance, "textBoxErrorDescription").Text;
                    ErrorDescriptionDlg.Instance.Close();
                    dlg.Close();
                };
                inner.Start();
                Ui.Call(dlg, "buttonException_Click");
            };
            timer.Start();

            ExMgr.Error(error);

            Assert.Equal("disk full", message);
            Assert.Equal(error.ToString(), details);
        }

        [Fact]
        public void UpdateCheckAsksWhenTheServedVersionIsNewer()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "version.xml"), Path.Combine(Application.StartupPath, "version.xml"), true);
            int port = LoopbackWeb.FreePort();
            HttpListener listener = LoopbackWeb.Serve(port, url => url.AbsolutePath == "/version.xml" ? "<UPDATE><VERSION>99.0</VERSION></UPDATE>" : null);
            try
            {
                ApplicationUpdater.CheckUpdate(new ApplicationUpdateData("http://127.0.0.1:" + port + "/", "version.xml"));
                Form question = null;
                Ui.WaitFor(() => (question = Ui.OpenForm(form => form.Text == "Update")) != null);
                question.Invoke(new MethodInvoker(question.Close));
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
