/*
 * The e-mail accounts job: EmailEngine.Open signs in to each checked account, retrieves every
 * message (RETR, or TOP for the From header only), deletes it unless told to keep it, and announces
 * each address; a refused password ends in the login error state. The tool's grid lists each
 * address under the account it was found in, and its export needs a focused account. The POP3
 * server is a small responder on 127.0.0.1 serving the messages the test holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using EmailExtractor.Controls;
using EmailExtractor.Network;
using Xunit;

namespace EmailExtractor.Tests
{
    public class Pop3Tests
    {
        private static readonly string[] Mailbox =
        {
            "From: \"Ann Lee\" <ann@site.example>\r\nTo: me@pop.example\r\nSubject: hello\r\n\r\n" +
            "Please write to eve@corp.example.\r\n",

            "From: =?UTF-8?B?R2luYSBNw7xsbGVy?= <gina@mail.example>\r\nTo: me@pop.example\r\nSubject: offer\r\n" +
            "MIME-Version: 1.0\r\nContent-Type: multipart/alternative; boundary=\"XYZ\"\r\n\r\n" +
            "--XYZ\r\nContent-Type: text/plain; charset=us-ascii\r\n\r\nAsk hans@mail.example.\r\n" +
            "--XYZ\r\nContent-Type: text/html; charset=us-ascii\r\n\r\n<p>Ask <b>hans@mail.example</b>.</p>\r\n" +
            "--XYZ--\r\n"
        };

        [Fact]
        public void WholeMessagesGiveBodyAndSenderAddressesAndStayOnTheServer()
        {
            List<string> commands = new List<string>();
            List<string> states = new List<string>();
            List<string> found = Scan("secret", true, true, commands, states);

            Assert.Equal(new[] { "eve@corp.example <>", "ann@site.example <Ann Lee>",
                "hans@mail.example <>", "gina@mail.example <Gina Müller>" }, found);
            Assert.Contains("RETR 1", commands);
            Assert.Contains("RETR 2", commands);
            Assert.DoesNotContain(commands, c => c.StartsWith("TOP") || c.StartsWith("DELE"));
            Assert.Equal("Account done: tester", states[states.Count - 1]);
        }

        [Fact]
        public void HeadersOnlyGiveTheSendersAndDeleteTheMessages()
        {
            List<string> commands = new List<string>();
            List<string> found = Scan("secret", false, false, commands, new List<string>());

            Assert.Equal(new[] { "ann@site.example <Ann Lee>", "gina@mail.example <Gina Müller>" }, found);
            Assert.Equal(new[] { "TOP 1 0", "DELE 1", "TOP 2 0", "DELE 2" },
                commands.FindAll(c => c.StartsWith("TOP") || c.StartsWith("DELE") || c.StartsWith("RETR")));
        }

        [Fact]
        public void WrongPasswordEndsInLoginError()
        {
            List<string> commands = new List<string>();
            List<string> states = new List<string>();
            List<string> found = Scan("wrong", true, false, commands, states);

            Assert.Empty(found);
            Assert.Equal("Login error", states[states.Count - 1]);
            Assert.DoesNotContain(commands, c => c.StartsWith("RETR") || c.StartsWith("DELE"));
        }

        // The client's reading of replies: a hang-up, a single-line -ERR to RETR, UIDs of unequal length.

        [Fact]
        public void HangUpInsteadOfPasswordReplyEndsInLoginError()
        {
            List<string> states = new List<string>();
            Reply = line => line.StartsWith("PASS") ? "" : null;
            try
            {
                Assert.Empty(Scan("secret", true, true, new List<string>(), states));
            }
            finally { Reply = null; }

            Assert.Equal("Login error", states[states.Count - 1]);
        }

        [Fact]
        public void ErrToRetrieveEndsTheAccountAtOnce()
        {
            List<string> commands = new List<string>();
            List<string> states = new List<string>();
            Reply = line => line == "RETR 1" ? "-ERR There's no message 1.\r\n" : null;
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                Assert.Empty(Scan("secret", true, false, commands, states));
            }
            finally { Reply = null; }

            Assert.InRange(watch.Elapsed.TotalSeconds, 0, 20);
            Assert.Equal("Account done: tester", states[states.Count - 1]);
            Assert.DoesNotContain(commands, c => c.StartsWith("DELE") || c == "RETR 2");
        }

        [Fact]
        public void ShorterLaterUniqueIdKeepsItsMessage()
        {
            List<string> commands = new List<string>();
            Reply = line => line == "UIDL" ? "+OK\r\n1 uid-0001\r\n2 u2\r\n.\r\n" : null;
            List<string> found;
            try
            {
                found = Scan("secret", false, true, commands, new List<string>());
            }
            finally { Reply = null; }

            Assert.Equal(new[] { "ann@site.example <Ann Lee>", "gina@mail.example <Gina Müller>" }, found);
        }

        [Fact]
        public void AnEmptyMessageIsPassedOverAndTheNextOneScanned()
        {
            List<string> commands = new List<string>();
            List<string> found = Scan("secret", true, false, commands, new List<string>(), new[] { "", Mailbox[0] });

            Assert.Equal(new[] { "eve@corp.example <>", "ann@site.example <Ann Lee>" }, found);
            Assert.Equal(new[] { "RETR 1", "DELE 1", "RETR 2", "DELE 2" },
                commands.FindAll(c => c.StartsWith("RETR") || c.StartsWith("DELE")));
        }

        [Fact]
        public void TheToolListsEachAddressUnderItsOwnAccountWhileAnotherRowIsClicked()
        {
            Accounts saved = m.Accounts;
            m.Accounts = new Accounts();
            List<TcpListener> listeners = new List<TcpListener>();
            foreach (string user in new[] { "first", "second" })
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                listeners.Add(listener);
                new Thread(() => { try { Serve(listener, new List<string>()); } catch (SocketException) { } }) { IsBackground = true }.Start();
                Account account = new Account(true, "127.0.0.1", user, "secret", ((IPEndPoint)listener.LocalEndpoint).Port, false);
                account.ScanTotal = true;
                account.LeaveMessagesOnServer = true;
                ((ArrayList)m.Accounts).Add(account);
            }
            try
            {
                using (Form host = new Form())
                {
                    Pop3SearchBox box = new Pop3SearchBox();
                    host.Controls.Add(box);
                    box.Init();
                    host.Show();
                    GridView servers = Ui.Field<GridView>(box, "gridViewServers");
                    servers.FocusedRowHandle = 1;
                    // the user clicks the first account once the second one is being scanned
                    bool clicked = false;
                    Ui.Field<EmailEngine>(box, "engine").ThreadUpdateList += (address, account) =>
                    {
                        if (account.User == "second" && !clicked)
                            box.Invoke(new MethodInvoker(() => servers.FocusedRowHandle = 0));
                        clicked |= account.User == "second";
                    };

                    int boxes = 0;
                    using (CloseEachMessageBox(host, () => boxes++))
                    {
                        Ui.Call(box, "barButtonItemStart_ItemClick");
                        Ui.WaitFor(() => boxes == 1 && !Ui.Field<Thread>(box, "thread").IsAlive);
                    }

                    DataTable rows = Ui.Field<DataTable>(box, "dtEmails");
                    Assert.Equal(8, rows.Rows.Count);
                    for (int i = 0; i < 8; i++)
                        Assert.Equal(i < 4 ? "first" : "second", rows.Rows[i]["Account"]);
                }
            }
            finally
            {
                listeners.ForEach(l => l.Stop());
                m.Accounts = saved;
            }
        }

        [Fact]
        public void ExportWithNoAccountIsRefusedInATrialCopyWithoutAnError()
        {
            Accounts saved = m.Accounts;
            m.Accounts = new Accounts();
            try
            {
                using (Form host = new Form())
                {
                    Pop3SearchBox box = new Pop3SearchBox();
                    host.Controls.Add(box);
                    box.Init();
                    host.Show();
                    bool told = false;
                    using (CloseEachMessageBox(host, () => told = true))
                        Ui.Call(box, "barButtonItemText_ItemClick");
                    Assert.True(told);
                }
            }
            finally
            {
                m.Accounts = saved;
            }
        }

        /// <summary> When set, answers a command line in place of the responder: "" hangs up, null leaves it </summary>
        private static Func<string, string> Reply;

        /// <summary>
        /// Closes each message box that opens over host, also one the UI thread shows modally
        /// </summary>
        private static System.Windows.Forms.Timer CloseEachMessageBox(Form host, System.Action closed)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                Form other = Ui.OtherForm(host);
                if (other == null)
                    return;
                other.Close();
                closed();
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Scans one checked account (user tester) on a responder whose password is "secret",
        /// serving Mailbox unless another mailbox is given; gives the addresses announced as
        /// "address &lt;name&gt;".
        /// </summary>
        private static List<string> Scan(string password, bool scanTotal, bool leave, List<string> commands, List<string> states, string[] mailbox = null)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Thread server = new Thread(() => { try { Serve(listener, commands, mailbox); } catch (SocketException) { } });
            server.IsBackground = true;
            server.Start();

            Account account = new Account(true, "127.0.0.1", "tester", password, ((IPEndPoint)listener.LocalEndpoint).Port, false);
            account.ScanTotal = scanTotal;
            account.LeaveMessagesOnServer = leave;
            Accounts accounts = new Accounts();
            ((ArrayList)accounts).Add(account); // Accounts.Add would write Accounts.bin

            List<string> found = new List<string>();
            bool completed = false;
            EmailEngine engine = new EmailEngine();
            engine.ThreadUpdateList += (a, owner) => found.Add(a.Address + " <" + a.DisplayName + ">");
            engine.ThreadUpdateProgressState += s => states.Add(s);
            engine.Completed += (s, e) => completed = true;
            engine.Open(accounts, false);

            server.Join(5000);
            listener.Stop();
            Assert.True(completed);
            return found;
        }

        private static void Serve(TcpListener listener, List<string> commands, string[] mailbox = null)
        {
            mailbox = mailbox ?? Mailbox;
            using (TcpClient client = listener.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                Send(stream, "+OK ready\r\n");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    commands.Add(line);
                    string reply = Reply == null ? null : Reply(line);
                    if (reply == "")
                        return;
                    if (reply != null)
                    {
                        Send(stream, reply);
                        continue;
                    }
                    string[] arg = line.Split(' ');
                    int n;
                    int.TryParse(arg.Length > 1 ? arg[1] : "", out n);
                    switch (arg[0])
                    {
                        case "PASS":
                            Send(stream, arg[1] == "secret" ? "+OK\r\n" : "-ERR [AUTH] Authentication failed.\r\n");
                            break;
                        case "STAT":
                            Send(stream, "+OK " + mailbox.Length + " 999\r\n");
                            break;
                        case "LIST":
                            Send(stream, "+OK " + n + " " + Encoding.UTF8.GetByteCount(mailbox[n - 1]) + "\r\n");
                            break;
                        case "UIDL":
                            Send(stream, "+OK\r\n1 uid-0001\r\n2 uid-0002\r\n.\r\n");
                            break;
                        case "RETR":
                            Send(stream, "+OK\r\n" + mailbox[n - 1] + ".\r\n");
                            break;
                        case "TOP":
                            string mime = mailbox[n - 1];
                            Send(stream, "+OK\r\n" + mime.Substring(0, mime.IndexOf("\r\n\r\n") + 4) + ".\r\n");
                            break;
                        case "QUIT":
                            Send(stream, "+OK\r\n");
                            return;
                        default:
                            Send(stream, "+OK\r\n");
                            break;
                    }
                }
            }
        }

        private static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
