/*
 * Files the program keeps beside the executable: the last results of a search (auto-save) and the
 * name of the tool that wrote them.
 */
using System.Windows.Forms;

namespace EmailExtractor
{
    public class files
    {
        public static string AutoSavingFile = Application.StartupPath + @"\AutoSave.txt";
        public static string SettingsLogFile = Application.StartupPath + @"\AutoSave.log";
    }
}
