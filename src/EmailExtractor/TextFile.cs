/*
 * Reading and writing of text files: whole texts, the rows of a result table (one row a line,
 * tab separated, read back into string[] rows for the tools' Bind), and the addresses in a text.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;

namespace EmailExtractor
{
    public class TextFile
    {
        public static string ReadFromFile(string fileName)
        {
            return File.ReadAllText(fileName, Encoding.Default);
        }

        public static void SaveToFile(string fileName, string text)
        {
            File.WriteAllText(fileName, text);
        }

        /// <summary> Writes the first columnsCount columns of every row </summary>
        public static void SaveDataTableToFile(string fileName, DataTable table, int columnsCount)
        {
            using (StreamWriter sw = new StreamWriter(fileName, false))
            {
                foreach (DataRow row in table.Rows)
                {
                    string[] cells = new string[columnsCount];
                    for (int i = 0; i < columnsCount; i++)
                        cells[i] = row[i].ToString();
                    sw.WriteLine(string.Join("\t", cells));
                }
            }
        }

        /// <summary> The rows SaveDataTableToFile wrote, each as string[] </summary>
        public static ArrayList ReadDataFromFile(string fileName)
        {
            ArrayList rows = new ArrayList();
            foreach (string line in File.ReadAllLines(fileName))
                if (line.Length > 0)
                    rows.Add(line.Split('\t'));
            return rows;
        }

        /// <summary> The addresses in the text, each once </summary>
        public static ArrayList GetEmailsFromText(string text)
        {
            return EmailTools.FindEmails(text);
        }

        public static ArrayList GetEmailsToArrayList(string path)
        {
            return GetEmailsFromText(ReadFromFile(path));
        }
    }
}
