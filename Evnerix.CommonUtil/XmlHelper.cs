using System.IO;
using System.Xml.Serialization;

namespace Evnerix.CommonUtil { 
public class XmlHelper
{
    /// <summary>
    /// Xml转为实体
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="xmlDocPath"></param>
    /// <returns></returns>
    public static T XmlToEnti<T>(string xmlDocPath)
    {
        // Open with read access, so a missing file raises a file-not-found error and a
        // read-only file can still be read.
        using (FileStream fs = new FileStream(xmlDocPath, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            // The serializer is built for typeof(T), so the root element must match T.
            XmlSerializer xsl = new XmlSerializer(typeof(T));
            return (T)xsl.Deserialize(fs);
        }
    }

    /// <summary>
    /// 实体转为Xml
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="enti"></param>
    /// <returns></returns>
    public static string EntiToXml<T>(T enti)
    {
        // StringWriter reports UTF-16, so the XML declaration says utf-16 whatever encoding the
        // text is later saved in.
        using (StringWriter sw = new StringWriter())
        {
            XmlSerializer xsl = new XmlSerializer(typeof(T));
            // A null enti is written as an empty nil root element, not an empty string.
            xsl.Serialize(sw, enti);
            return sw.ToString();
        }
    }


    /// <summary>
    /// 未实现
    /// </summary>
    /// <param name="key"></param>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    private static bool SaveNode(string key, object obj, string value)
    {
        return true;
    }
}
}
