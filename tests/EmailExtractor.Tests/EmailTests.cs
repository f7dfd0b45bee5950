/*
 * Tests of Email.Parse and Email.FillFieldsIn, the rules the e-mail account job rests on: the
 * header fields, the dates, the text and HTML bodies of single-part and multipart messages, and
 * the [field] tags filled in from a parsed message.
 */
using System;
using EmailExtractor;
using Xunit;

namespace EmailExtractor.Tests
{
    public class EmailTests
    {
        /// <summary>
        /// Joins the lines with CRLF, as a message comes from a POP3 server.
        /// </summary>
        private static Email Parse(params string[] lines)
        {
            Email email = new Email();
            email.Parse(string.Join("\r\n", lines));
            return email;
        }

        private static Email ParseAlternative()
        {
            return Parse(
                "From: Shop <news@shop.example>",
                "To: \"Customer\" <cust@example.org>",
                "Subject: Spring offers",
                "Date: Wed, 6 Mar 2024 08:00:00 +0000",
                "MIME-Version: 1.0",
                "Content-Type: multipart/alternative; boundary=\"b1\"",
                "",
                "This is a multi-part message in MIME format.",
                "",
                "--b1",
                "Content-Type: text/plain; charset=utf-8",
                "Content-Transfer-Encoding: quoted-printable",
                "",
                "Gr=C3=BC=C3=9Fe, write to sales@shop.example",
                "--b1",
                "Content-Type: text/html; charset=utf-8",
                "Content-Transfer-Encoding: base64",
                "",
                "PGh0bWw+PGJvZHk+PHA+V3JpdGUgdG8gPGEgaHJlZj0ibWFpbHRvOnNhbGVzQHNob3AuZXhhbXBsZSI+",
                "c2FsZXM8L2E+PC9wPjwvYm9keT48L2h0bWw+",
                "--b1--",
                "");
        }

        #region Parse: headers

        [Fact]
        public void Parse_ReadsTheAddressAndSubjectHeaders()
        {
            Email email = Parse(
                "Return-Path: <alice@example.com>",
                "From: \"Alice Smith\" <alice@example.com>",
                "To: Bob Jones <bob@example.org>, carol@example.net",
                "Cc: dave@example.com",
                "Subject: Quarterly report",
                "Content-Type: text/plain; charset=\"us-ascii\"",
                "Content-Transfer-Encoding: 7bit",
                "",
                "Hello Bob");

            Assert.Equal("\"Alice Smith\" <alice@example.com>", email.From);
            Assert.Equal("Bob Jones <bob@example.org>, carol@example.net", email.To);
            Assert.Equal("dave@example.com", email.Message.CC);
            Assert.Equal("Quarterly report", email.Subject);
            Assert.Equal("alice@example.com", email.Message.Sender);
        }

        [Fact]
        public void Parse_DecodesBase64EncodedWordsInFromAndSubject()
        {
            Email email = Parse(
                "From: =?utf-8?B?SsO2cmc=?= <joerg@example.de>",
                "To: bob@example.org",
                "Subject: Re: =?utf-8?B?R3LDvMOfZSBhdXMgS8O2bG4=?=",
                "Content-Type: text/plain; charset=utf-8",
                "",
                "Hallo");

            Assert.Equal("J\u00f6rg <joerg@example.de>", email.From);
            Assert.Equal("Re: Gr\u00fc\u00dfe aus K\u00f6ln", email.Subject);
        }

        [Fact]
        public void Parse_ReadsTheHeadersAndBodyAfterAnEmptySubject()
        {
            Email email = Parse(
                "From: alice@example.com",
                "Subject:",
                "Date: Tue, 5 Mar 2024 10:15:02 +0100",
                "To: bob@example.org",
                "Content-Type: text/plain; charset=us-ascii",
                "Content-Transfer-Encoding: 7bit",
                "",
                "Body with carol@example.net.");

            Assert.Equal("", email.Subject);
            Assert.Equal("bob@example.org", email.To);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 15, 2), email.Message.Date);
            Assert.Equal("Body with carol@example.net.", email.Body);
        }

        [Fact]
        public void Parse_TakesDateFromTheDateHeaderAndReceivedFromTheTopmostDatedReceivedHeader()
        {
            Email email = Parse(
                "Received: from localhost by mx.example.org with LMTP id 77",
                "Received: from mail.example.com (mail.example.com [192.0.2.1])",
                "\tby mx.example.org with ESMTP id abc123",
                "\tfor <bob@example.org>; Tue, 5 Mar 2024 10:15:30 +0100",
                "Received: from client by mail.example.com; Tue, 5 Mar 2024 09:15:00 +0000",
                "From: alice@example.com",
                "To: bob@example.org",
                "Subject: dates",
                "Date: Tue, 5 Mar 2024 10:15:02 +0100",
                "Content-Type: text/plain; charset=us-ascii",
                "",
                "x");

            Assert.Equal(new DateTime(2024, 3, 5, 10, 15, 2), email.Message.Date);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 15, 30), email.Received);
        }

        #endregion

        #region Parse: bodies

        [Fact]
        public void Parse_DecodesThePlainTextBodyFromItsTransferEncodingAndCharset()
        {
            Email email = Parse(
                "From: bob@example.org",
                "To: alice@example.com",
                "Subject: lunch",
                "Content-Type: text/plain; charset=\"iso-8859-1\"",
                "Content-Transfer-Encoding: quoted-printable",
                "",
                "Caf=E9 at noon, or mail info@example.com",
                "");

            Assert.Equal("Caf\u00e9 at noon, or mail info@example.com", email.Message.TextBody);
            Assert.Null(email.Message.HTMLBody);
        }

        [Fact]
        public void Parse_ReadsATextPartWithoutTransferEncodingHeaderAs7bit()
        {
            Email email = Parse(
                "From: alice@example.com",
                "To: bob@example.org",
                "Subject: hi",
                "MIME-Version: 1.0",
                "Content-Type: text/plain; charset=us-ascii",
                "",
                "Call me, or mail carol@example.net.");

            Assert.Equal("Call me, or mail carol@example.net.", email.Message.TextBody);
        }

        [Fact]
        public void Parse_TakesTextAndHtmlBodiesFromTheirPartsOfAMultipartAlternativeMessage()
        {
            Email email = ParseAlternative();

            Assert.Equal("Gr\u00fc\u00dfe, write to sales@shop.example", email.Message.TextBody);
            Assert.Equal("<html><body><p>Write to <a href=\"mailto:sales@shop.example\">sales</a></p></body></html>", email.Message.HTMLBody);
        }

        [Fact]
        public void Parse_FindsTheBodiesInsideNestedMultipartsAndKeepsAttachmentsApart()
        {
            Email email = Parse(
                "From: bob@example.org",
                "To: alice@example.com",
                "Subject: files",
                "MIME-Version: 1.0",
                "Content-Type: multipart/mixed;",
                "\tboundary=\"outer\"",
                "",
                "--outer",
                "Content-Type: multipart/alternative; boundary=\"inner\"",
                "",
                "--inner",
                "Content-Type: text/plain; charset=\"us-ascii\"",
                "Content-Transfer-Encoding: 7bit",
                "",
                "See the notes.",
                "--inner",
                "Content-Type: text/html; charset=\"us-ascii\"",
                "Content-Transfer-Encoding: 7bit",
                "",
                "<p>See the notes.</p>",
                "--inner--",
                "",
                "--outer",
                "Content-Type: text/plain; name=\"notes.txt\"",
                "Content-Transfer-Encoding: 7bit",
                "Content-Disposition: attachment; filename=\"notes.txt\"",
                "",
                "Attached notes, write to notes@example.com",
                "--outer--",
                "");

            Assert.Equal("See the notes.", email.Message.TextBody);
            Assert.Equal("<p>See the notes.</p>", email.Message.HTMLBody);
            Assert.Equal(1, email.Message.Attachments.Count);
        }

        #endregion

        #region FillFieldsIn

        [Fact]
        public void FillFieldsIn_ReplacesEachTagWithTheFieldIgnoringCaseAndGivesAddressesWithoutNames()
        {
            Email email = ParseAlternative();
            email.Account = "pop.example.org";

            string text = email.FillFieldsIn("Dear [to], [FROM] wrote about [Subject] to [account].");

            Assert.Equal("Dear cust@example.org, news@shop.example wrote about Spring offers to pop.example.org.", text);
        }

        [Fact]
        public void FillFieldsIn_GivesTheHtmlPartForBodyAndHtmlbodyAndThePlainTextForTextbody()
        {
            Email email = ParseAlternative();
            string html = "<html><body><p>Write to <a href=\"mailto:sales@shop.example\">sales</a></p></body></html>";

            Assert.Equal(html + "|" + html + "|Gr\u00fc\u00dfe, write to sales@shop.example",
                email.FillFieldsIn("[body]|[htmlbody]|[textbody]"));
        }

        [Theory]
        [InlineData("Hi [nickname]!", "Hi ?!")]
        [InlineData("Hi []!", "Hi ?!")]
        [InlineData("Hi [smtpmessage]!", "Hi ?!")]
        public void FillFieldsIn_GivesAQuestionMarkForAnUnknownEmptyOrMissingField(string template, string expected)
        {
            Email email = ParseAlternative();

            Assert.Equal(expected, email.FillFieldsIn(template));
        }

        [Theory]
        [InlineData("No tags here.", "No tags here.")]
        [InlineData("To [to] and [unclosed", "To cust@example.org and [unclosed")]
        [InlineData("] stray [subject]", "] stray Spring offers")]
        public void FillFieldsIn_CopiesTheTextOutsideClosedTagsUnchanged(string template, string expected)
        {
            Email email = ParseAlternative();

            Assert.Equal(expected, email.FillFieldsIn(template));
        }

        #endregion

        #region CDO.Stream

        // The parser's own ADO-style stream: modes, text reads and line skips, files and copies.

        private static CDO.Stream TextStream(string text)
        {
            CDO.Stream stream = new CDO.Stream();
            stream.Load(System.Text.Encoding.UTF8.GetBytes(text));
            return stream;
        }

        private static string TempFile(string text)
        {
            string path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void StreamWriteText_IsAllowedInWriteModeAndRefusedInReadMode()
        {
            CDO.Stream writer = new CDO.Stream();
            writer.Mode = CDO.ConnectModeEnum.adModeWrite;
            writer.WriteText("hi", CDO.StreamWriteEnum.adWriteLine);

            Assert.Equal(4, writer.Size);
            Assert.Throws<InvalidOperationException>(() => new CDO.Stream().WriteText("hi", CDO.StreamWriteEnum.adWriteChar));
        }

        [Theory]
        [InlineData(CDO.LineSeparatorEnum.adCRLF, "first\r\nsecond\r\n", 7)]
        [InlineData(CDO.LineSeparatorEnum.adCR, "first\rsecond\r", 6)]
        [InlineData(CDO.LineSeparatorEnum.adLF, "first\nsecond\n", 6)]
        public void StreamSkipLine_SkipsOneLineWithItsSeparator(CDO.LineSeparatorEnum separator, string text, int next)
        {
            CDO.Stream stream = TextStream(text);
            stream.LineSeparator = separator;

            stream.SkipLine();

            Assert.Equal(next, stream.Position);
        }

        [Fact]
        public void StreamReadText_WithMinusOneReadsAllTheRest()
        {
            CDO.Stream stream = TextStream("h\u00e9llo");
            stream.Position = 1;

            Assert.Equal("\u00e9llo", stream.ReadText(-1));
            Assert.True(stream.EOS);
        }

        [Theory]
        [InlineData(CDO.ConnectModeEnum.adModeWrite)]
        [InlineData(CDO.ConnectModeEnum.adModeReadWrite)]
        public void StreamOpen_LoadsTheFileAndTakesAWritingMode(CDO.ConnectModeEnum mode)
        {
            string path = TempFile("abc");
            try
            {
                CDO.Stream stream = new CDO.Stream();
                stream.Open(path, mode);
                stream.Write(new byte[] { (byte)'X' });

                Assert.Equal(mode, stream.Mode);
                Assert.Equal(3, stream.Size);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void StreamLoadFromFile_ReadsAFileThatAnotherReaderSharesForReadingOnly()
        {
            string path = TempFile("abc");
            try
            {
                using (new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    CDO.Stream stream = new CDO.Stream();
                    stream.LoadFromFile(path);

                    Assert.Equal("abc", stream.ReadText(3));
                }
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void StreamCopyTo_BinaryCopiesOnlyTheBytesAsked()
        {
            CDO.Stream source = TextStream("abcde");
            source.Type = CDO.StreamTypeEnum.adTypeBinary;
            CDO.Stream dest = new CDO.Stream();
            dest.Type = CDO.StreamTypeEnum.adTypeBinary;
            dest.Mode = CDO.ConnectModeEnum.adModeWrite;

            source.CopyTo(dest, 2);

            Assert.Equal(2, dest.Size);
            Assert.Equal(2, source.Position);
        }

        #endregion

        #region CDO message: addresses, parsing, serializing and HTML helpers

        [Fact]
        public void Addresses_AddOnALinkedListAppendsTheAddressAndRewritesItsField()
        {
            CDO.Message message = new CDO.Message();
            message.To = "\"Ann\" <ann@example.com>";

            message.addrTo.Add(new CDO.Address("Bob", "bob@example.org"));

            Assert.Equal("\"Ann\" <ann@example.com>, \"Bob\" <bob@example.org>", message.To);
            Assert.Equal(2, message.addrTo.Count);
            Assert.Equal("bob@example.org", message.addrTo.Item[1].EmailBox);
        }

        [Theory]
        [InlineData("Content-Type: text/plain; charset=utf-8", "Content-Disposition: inline")]
        [InlineData("Content-Type: text/csv; charset=utf-8", "X-Note: list")]
        public void Parse_DecodesABase64TextPartWithAnInlineDispositionOrAnotherTextSubtype(string type, string other)
        {
            Email email = Parse(
                "From: ann@example.com",
                "To: bob@example.org",
                "Subject: list",
                "MIME-Version: 1.0",
                "Content-Type: multipart/mixed; boundary=\"b2\"",
                "",
                "--b2",
                type,
                other,
                "Content-Transfer-Encoding: base64",
                "",
                "R3LDvMOfZSwgd3JpdGUgdG8gbGlzdEBleGFtcGxlLm9yZw==",
                "--b2--",
                "");

            Assert.Equal("Gr\u00fc\u00dfe, write to list@example.org", email.Message.TextBody);
        }

        [Fact]
        public void Parse_ReadsTheMessageWhenAReceivedDateCannotBeParsed()
        {
            Email email = Parse(
                "Received: from relay.example.com by mx.example.org; 25.03.2024 10:15:30 +0100",
                "Received: from client by relay.example.com; Mon, 25 Mar 2024 09:15:00 +0000",
                "From: ann@example.com",
                "To: bob@example.org",
                "Subject: dated",
                "Content-Type: text/plain; charset=us-ascii",
                "",
                "Write to dan@example.net.");

            Assert.Equal("dated", email.Subject);
            Assert.Equal("Write to dan@example.net.", email.Message.TextBody);
            Assert.Equal(new DateTime(2024, 3, 25, 9, 15, 0), email.Received);
        }

        [Fact]
        public void Data_WritesTheStoredDateWithItsZoneCcAndReplyTo()
        {
            Email email = Parse(
                "From: ann@example.com",
                "To: bob@example.org",
                "Cc: carol@example.net",
                "Reply-To: desk@example.com",
                "Subject: copy",
                "Date: Tue, 5 Mar 2024 10:15:02 +0100",
                "Content-Type: text/plain; charset=us-ascii",
                "",
                "x");

            string data = email.Message.Data;

            Assert.Contains("\r\nDate: Tue, 05 Mar 2024 10:15:02 +0100\r\n", data);
            Assert.Contains("\r\nCc: carol@example.net\r\n", data);
            Assert.Contains("\r\nReply-To: desk@example.com\r\n", data);
            Assert.Equal("carol@example.net", new Email(data).Message.CC);
        }

        [Fact]
        public void Data_WritesADateHeaderWithATimeForAMessageWithoutDate()
        {
            CDO.Message message = new CDO.Message();
            message.From = "ann@example.com";
            message.To = "bob@example.org";

            Assert.Matches("\r\nDate: [A-Z][a-z]{2}, \\d{2} [A-Z][a-z]{2} \\d{4} \\d{2}:\\d{2}:\\d{2} [+-]\\d{4}\r\n", message.Data);
        }

        [Fact]
        public void Data_WritesAMessageWhoseTextPartNamesNoCharset()
        {
            Email email = Parse(
                "From: ann@example.com",
                "To: bob@example.org",
                "Subject: plain",
                "Content-Type: text/plain",
                "",
                "Hello");

            Assert.Contains("\r\nSubject: plain\r\n", email.Message.Data);
        }

        [Fact]
        public void CharsetInHtml_IsFoundAndReplacedWhenQuotedRightAfterTheEqualsSign()
        {
            string html = "<html><head><meta charset=\"iso-8859-1\"></head><body>x</body></html>";
            string charset;
            int start, end;

            CDO.Message.GetCharsetFromHTMLContent(html, out charset, out start, out end);
            CDO.Message.SetCharsetForHTMLContent(ref html, "utf-8");

            Assert.Equal("iso-8859-1", charset);
            Assert.Equal("<html><head><meta charset=\"utf-8\"></head><body>x</body></html>", html);
        }

        [Fact]
        public void AddPrefixForRelativeSourcesInHTML_ReplacesAValueStartingWithDotSlashWhole()
        {
            CDO.Message message = new CDO.Message();
            message.MimeFormatted = true;
            message.HTMLBody = "<html><body><img src=\"./img/a.gif\"></body></html>";

            message.AddPrefixForRelativeSourcesInHTML("C:\\site\\");

            Assert.Equal("<html><body><img src=\"C:\\site/img/a.gif\"></body></html>", message.HTMLBody);
        }

        [Fact]
        public void AddRelatedBodyPart_ClosesTheFileItRead()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            string path = System.IO.Path.Combine(folder, "logo.gif");
            System.IO.File.WriteAllBytes(path, new byte[] { 71, 73, 70, 56, 57, 97 });
            try
            {
                CDO.Message message = new CDO.Message();
                message.MimeFormatted = true;

                Assert.NotNull(message.AddRelatedBodyPart(path, "logo.gif", CDO.CdoReferenceType.cdoRelatedContent, "", ""));
                using (new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None)) { }
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }

        #endregion
    }
}
