/*
 * Saves and loads objects in SOAP XML form through one static SoapFormatter shared by all calls.
 * Deserialize returns null when the file is missing or reading fails. Serialize returns true on
 * success and false after any exception. Both pass exceptions to ExMgr.Alert, and unlike
 * BinarySerializer no backup file is kept.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

namespace EmailExtractor
{
    public class SoapSerializer
    {
        /// <summary> SoapFormatter </summary>
        private static IFormatter frm = new SoapFormatter();

        /// <summary>
        /// Загружает из файла fileName
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static object Deserialize(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
                return null;

            object obj = null;
            try
            {
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    obj = frm.Deserialize(stream);
                    stream.Close();
                }
            }
            catch (Exception Exx)
            {
                ExMgr.Alert(Exx);
            }
            return obj;
        }

        /// <summary>
        /// Записывает сереализованный объект в файл
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool Serialize(string fileName, object obj)
        {
            try
            {
                // The file is truncated before writing, so an exception during serialization
                // leaves a partial file and the earlier contents are lost.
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
