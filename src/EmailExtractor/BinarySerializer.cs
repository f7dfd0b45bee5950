/*
 * Saves and loads object graphs in BinaryFormatter form and keeps one backup of the previous file
 * beside it. Serialize renames the existing file to a sibling whose extension is replaced by .bak,
 * then writes the new file. Deserialize reads that backup when the main file cannot be read or
 * yields null. Deserialize_ is the bare read and lets exceptions through, while the public methods
 * catch them and hand them to ExMgr.Alert. One static formatter instance serves every call.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace EmailExtractor
{
    public class BinarySerializer
    {
        /// <summary> Двоичный сериализатор </summary>
        private static IFormatter frm = new BinaryFormatter();

        /// <summary>
        /// Для проверки исключений
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static object Deserialize(string fileName)
        {
            // A missing main file returns null at once, so the backup is tried only when the main
            // file exists.
            if (!File.Exists(fileName))
                return null;

            object obj = null;
            try
            {
                obj =  Deserialize_(fileName);
            }
            catch (Exception Exx)
            {
                ExMgr.Alert(Exx);
            }
            try
            {
                // Reached with null when the first read threw or the stream held a null graph.
                if (obj == null)
                {
                    // The backup path is the directory, then the file name without its extension,
                    // then .bak; e.g. data\db.dat gives data\db.bak.
                    string altDataBaseName = string.Format("{0}\\{1}.bak", Path.GetDirectoryName(fileName),
                        Path.GetFileNameWithoutExtension(fileName));

                    if (File.Exists(altDataBaseName))
                    {
                        obj = Deserialize_(altDataBaseName);
                    }

                }

            }
            catch (Exception Exx)
            {
                ExMgr.Alert(Exx);
            }

            return obj;
        }

        /// <summary>
        /// Десериализует объект из файла fileName
        /// </summary>
        /// <param name="fileName">файл с объектом</param>
        /// <returns></returns>
        public static object Deserialize_(string fileName)
        {

            object obj = null;

            using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                obj = frm.Deserialize(stream);
                stream.Close();
            }

            return obj;
        }

        /// <summary>
        /// Сериализует объект в бинарном формате и сохраняет в файл
        /// </summary>
        /// <param name="fileName">файл</param>
        /// <param name="obj">серилазиуемый объект</param>
        /// <returns></returns>
        public static bool Serialize(string fileName, object obj)
        {
            try
            {                                
                string altDataBaseName = string.Format("{0}\\{1}.bak", Path.GetDirectoryName(fileName),
                    Path.GetFileNameWithoutExtension(fileName));

                // Any older backup is deleted first because File.Move fails when the target
                // exists. After the move, the previous contents survive in the backup even if the
                // write below fails, and Deserialize can fall back to them.
                if (File.Exists(fileName))
                {
                    if (File.Exists(altDataBaseName))
                    {
                        File.Delete(altDataBaseName);
                    }

                    File.Move(fileName, altDataBaseName);
                }


                using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    frm.Serialize(stream, obj);
                    stream.Close();
                    return true;
                }

            }
            catch (Exception Exx)
            {
                ExMgr.Alert(Exx);
                return false;
            }
        }

    }
}
