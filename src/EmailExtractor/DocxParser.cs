/*
 * Reads the text of a Word .docx file. The file is a zip package; its body is the part
 * word/document.xml, in which each paragraph is a w:p element whose runs hold the text in w:t
 * elements. ExtractText returns the paragraphs one per line, with run tabs and line breaks kept,
 * so that words of neighbouring runs or paragraphs do not run together.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace EmailExtractor
{
    public class DocxParser
    {
        private const string DocumentPart = "word/document.xml";
        private const string WordNamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        private string path;

        public DocxParser(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// A file that is not a readable .docx package gives an empty string after the error is
        /// passed to ExMgr.Alert, so a folder scan goes on with the next file.
        /// </summary>
        public string ExtractText()
        {
            StringBuilder text = new StringBuilder();
            try
            {
                using (ZipFile zip = new ZipFile(path))
                {
                    ZipEntry entry = zip.GetEntry(DocumentPart);
                    if (entry == null)
                        return string.Empty;

                    using (Stream stream = zip.GetInputStream(entry))
                    using (XmlReader reader = XmlReader.Create(stream))
                    {
                        // w:tab inside w:tabs is a tab stop of the paragraph style, not a tab
                        // in the text.
                        bool inTabStops = false;
                        while (reader.Read())
                        {
                            if (reader.NamespaceURI != WordNamespace)
                                continue;

                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                switch (reader.LocalName)
                                {
                                    case "t":
                                        // Leaves the reader on the closing tag, so the next
                                        // Read does not skip a sibling.
                                        text.Append(reader.ReadString());
                                        break;
                                    case "tab":
                                        if (!inTabStops)
                                            text.Append('\t');
                                        break;
                                    case "br":
                                    case "cr":
                                        text.Append("\r\n");
                                        break;
                                    case "tabs":
                                        inTabStops = !reader.IsEmptyElement;
                                        break;
                                }
                            }
                            else if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                if (reader.LocalName == "p")
                                    text.Append("\r\n");
                                else if (reader.LocalName == "tabs")
                                    inTabStops = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExMgr.Alert(ex);
                return string.Empty;
            }

            return text.ToString();
        }
    }
}
