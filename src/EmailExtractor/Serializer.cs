/*
 * Writes objects to XML files with XmlSerializer and reads them back. Deserialize needs the
 * expected type, while Serialize uses the object's runtime type. Deserialize returns null for a
 * missing or unreadable file and passes the exception to ExMgr.Error. Serialize reports failure
 * only by returning false.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace EmailExtractor
{
    public class Serializer
    {     
        public static object Deserialize(string fileName, Type type)
        {
            if (!System.IO.File.Exists(fileName))
                return null;

            object obj = null;
            try
            {
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    System.Xml.Serialization.XmlSerializer xmlFormatter =
                        new System.Xml.Serialization.XmlSerializer(type);
                    obj = xmlFormatter.Deserialize(stream);                    
                    stream.Close();
                }
            }
            catch (Exception Exx)
            {
                ExMgr.Error(Exx);
            }
            return obj;
        }

        public static bool Serialize(string fileName, object obj)
        {
            try
            {
                // FileMode.Create truncates the file first, so a failed write leaves a partial
                // file, and no backup is kept.
                using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    XmlSerializer formatter = new XmlSerializer(obj.GetType());                    
                    formatter.Serialize(stream, obj);
                    stream.Close();
                    return true;
                }
            }
            catch (Exception Exx)
            {                
                return false;
            }
        }
    }
}
