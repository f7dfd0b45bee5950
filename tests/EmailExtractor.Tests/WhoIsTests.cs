/*
 * The WHOIS job: a domain looked up through WhoIs.Lookup on a loopback server (port 43, as Lookup
 * connects there), the "Whois Server:" referral followed as WhoIsBox.ScanDomain follows it, and the
 * row's role e-mails, all e-mails and phones taken out of the referred reply as the tool takes them.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DevExpress.XtraEditors;
using EmailExtractor;
using Xunit;

namespace EmailExtractor.Tests
{
    public class WhoIsTests
    {
        [Fact]
        public void LookupFollowsTheReferralAndTheRowIsTakenFromTheReferredReply()
        {
            m.Settings = new Settings();
            string[] replies = new string[]
            {
                "   Domain Name: EXAMPLE.COM\r\n   Whois Server: 127.0.0.1\r\n   Referral URL: http://registrar.example\r\n",
                "Registrant:\r\n   Example Holdings\r\n   owner@example.com\r\n\r\n" +
                "Administrative Contact:\r\n   Lee, Ann   ann.lee@example.com\r\n   +1 217 555 0142\r\n\r\n" +
                "Technical Contact:\r\n   hostmaster@example.net\r\n   +1 217 555 0199\r\n\r\n" +
                "Billing Contact:\r\n   billing@example.com\r\n"
            };
            List<string> queries = new List<string>();
            TcpListener listener;
            Thread server = Serve(replies, queries, out listener);
            try
            {
                WhoIs wi = new WhoIs();
                wi.Lookup("http://www.example.com/contact", "127.0.0.1");
                int pos = wi.result.IndexOf("Whois Server:");
                string whois_root = wi.result.Substring(pos + 13, (wi.result.IndexOf("\n", pos) - pos - 13)).Trim();
                wi.Lookup("http://www.example.com/contact", whois_root);
                string info = wi.result;

                Assert.True(server.Join(5000));
                Assert.Equal(new string[] { "example.com", "example.com" }, queries.ToArray());
                Assert.Equal("example.com", wi.Domain);
                Assert.Equal("127.0.0.1", wi.WhoisServer);
                Assert.Equal("owner@example.com", WhoIs.LookupExactEmails(info, WhoIsBox.registrant));
                Assert.Equal("ann.lee@example.com", WhoIs.LookupExactEmails(info, WhoIsBox.admin));
                Assert.Equal("hostmaster@example.net", WhoIs.LookupExactEmails(info, WhoIsBox.tech));
                Assert.Equal("billing@example.com", WhoIs.LookupExactEmails(info, WhoIsBox.billing));
                Assert.Equal("owner@example.com,ann.lee@example.com,hostmaster@example.net,billing@example.com", WhoIs.LookupEmails(info));
                Assert.Equal("+1 217 555 0142,+1 217 555 0199", WhoIs.LookupPhones(info));
            }
            finally
            {
                listener.Stop();
                m.Settings = new Settings();
            }
        }

        /// <summary> A WHOIS server on 127.0.0.1:43 answering one query line with each reply in turn </summary>
        static Thread Serve(string[] replies, List<string> queries, out TcpListener listener)
        {
            TcpListener tcp = new TcpListener(IPAddress.Loopback, 43);
            tcp.Start();
            Thread server = new Thread(() =>
            {
                foreach (string reply in replies)
                    using (TcpClient client = tcp.AcceptTcpClient())
                    {
                        NetworkStream ns = client.GetStream();
                        queries.Add(new StreamReader(ns, Encoding.ASCII).ReadLine());
                        byte[] bytes = Encoding.ASCII.GetBytes(reply);
                        ns.Write(bytes, 0, bytes.Length);
                    }
            });
            server.IsBackground = true;
            server.Start();
            listener = tcp;
            return server;
        }

        [Fact]
        public void TestDialogLooksTheDomainUpOnTheChosenServerAndShowsReplyAndRow()
        {
            m.Settings = new Settings();
            WhoIs.whoisServers = new System.Collections.ArrayList { new string[] { "local", "This computer", "127.0.0.1" } };
            List<string> queries = new List<string>();
            TcpListener listener;
            Serve(new string[] { "Registrant:\r\n   owner@example.com\r\n\r\nPhone: +1 217 555 0142\r\n" }, queries, out listener);
            try
            {
                using (WhoIsTestForm form = new WhoIsTestForm())
                {
                    form.Show();
                    WhoIsTestBox box = Ui.Field<WhoIsTestBox>(form, "whoIsTestBox");
                    Ui.Field<ComboBoxEdit>(box, "comboBoxEditWhoIsServers").SelectedIndex = 0;
                    Ui.Field<TextEdit>(box, "textEditDomain").Text = " example.com ";
                    Ui.Call(box, "simpleButtonSearchByDefault_Click");

                    Assert.Equal(new string[] { "example.com" }, queries.ToArray());
                    Assert.Contains("owner@example.com", Ui.Field<MemoEdit>(box, "memoEditResult").Text);
                    System.Data.DataRow row = Ui.Field<System.Data.DataTable>(box, "dtWhoIsEmails").Rows[0];
                    Assert.Equal(new object[] { "example.com", "127.0.0.1", "owner@example.com", "owner@example.com", "", "", "", "+1 217 555 0142" }, row.ItemArray);
                }
            }
            finally
            {
                listener.Stop();
                m.Settings = new Settings();
            }
        }

        [Fact]
        public void LookupDeliversAReplyLongerThanThreeReads()
        {
            string reply = "Registrant:\r\n   owner@example.com\r\n\r\n" + new string('x', 30000) + "\r\n";
            List<string> queries = new List<string>();
            TcpListener listener;
            Serve(new string[] { reply }, queries, out listener);
            try
            {
                WhoIs wi = new WhoIs();
                wi.Lookup("example.com", "127.0.0.1");
                Assert.Equal(reply, wi.result);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void RefusedLookupRaisesTheCompletionEventWithTheError()
        {
            List<WhoIs.WhoisEventArgs> events = new List<WhoIs.WhoisEventArgs>();
            WhoIs wi = new WhoIs();
            wi.LookupComplete += (sender, e) => events.Add(e);
            wi.Lookup("example.com", "127.0.0.1");
            Assert.Single(events);
            Assert.NotEqual("", events[0].WhoisInfo);
            Assert.Equal(wi.result, events[0].WhoisInfo);
            Assert.Equal("example.com", events[0].Domain);
            Assert.Equal("127.0.0.1", events[0].WhoisServer);
        }

        [Fact]
        public void LookupOfANameWithoutAZoneAsksNoServer()
        {
            WhoIs wi = new WhoIs();
            wi.Lookup("", "127.0.0.1");
            Assert.Equal("Please enter a valid domain name.", wi.result);
        }
    }
}
