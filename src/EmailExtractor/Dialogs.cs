/*
 * Message boxes the program shows, captioned with the program's name.
 */
using System.Windows.Forms;

namespace EmailExtractor
{
    public class Dialogs
    {
        static string caption = Application.ProductName;

        public static void Information(string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Warning(string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult Question(string text)
        {
            return Question(text, caption);
        }

        public static DialogResult Question(string text, string title)
        {
            return MessageBox.Show(text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
