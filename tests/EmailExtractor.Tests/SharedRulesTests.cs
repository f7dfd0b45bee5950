/*
 * The rules the crawling and mail jobs rest on: the links of a page resolved against its url (an
 * excluded one skipped), and the From header read from a message's header block.
 */
using System.Collections.Specialized;
using System.Net.Mail;
using EmailExtractor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmailExtractor.Tests
{
    public class SharedRulesTests
    {
        [Fact]
        public void FindUrlsResolvesRelativeLinksAndSkipsExcludedOnes()
        {
            m.Settings = new Settings();
            m.Settings.ExcludeUrls = new string[] { "logout" };
            WebPage page = new WebPage("http://site.example/docs/a/page.html", new ScanResults());
            page.Html = "<a href=\"./b.html\">" +
                        "<a href='/top.html'>" +
                        "<a href=\"?p=2\">" +
                        "<a href=\"../../up.html\">" +
                        "<a href=\"http://other.example/x\">" +
                        "<a href=\"https://secure.example/y\">" +
                        "<a href=\"/logout\">" +
                        "<img src=\"pic.jpg\">";

            page.FindUrls(UrlTools.GetDomain("http://site.example/docs/a/page.html"));

            Assert.Equal(new object[]
            {
                "http://site.example/docs/a/b.html",
                "http://site.example/top.html",
                "http://site.example/docs/a/page.html?p=2",
                "http://site.example/up.html",
                "http://other.example/x",
                "https://secure.example/y"
            }, page.Urls.ToArray());
            m.Settings = new Settings();
        }

        [Fact]
        public void FromHeaderGivesAddressAndNameOrNothing()
        {
            NameValueCollection headers = MessageHeadersParser.ExtractHeaders(
                "Received: from mx\r\n\tby pop\r\nFrom: \"Ann Lee\"\r\n <ann@site.example>\r\nSubject: hi\r\n\r\nFrom: body@site.example\r\n");

            MailAddress from = EmailTools.GetEmailAndNameFromHeader(headers["From"]);

            Assert.Equal("ann@site.example", from.Address);
            Assert.Equal("Ann Lee", from.DisplayName);
            Assert.Equal("hi", headers["Subject"]);
            Assert.Null(EmailTools.GetEmailAndNameFromHeader("undisclosed-recipients:;"));
        }
    }
}
