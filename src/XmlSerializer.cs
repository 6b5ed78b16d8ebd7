/*
 * Wraps the framework XmlSerializer to write an object to a file and read one back. Saving does
 * nothing for a null object or empty path, falls back to the object's runtime type, and can
 * override the root element name. Loading returns null when the file is absent and reads through
 * an XmlReader that ignores DTDs and resolves no external resources.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public static class XmlSerializer
{
    public static void SaveToXml(string filePath, object sourceObj, System.Type type, string xmlRootName)
    {
        if (!string.IsNullOrEmpty(filePath) && sourceObj != null)
        {
            type = type == null ? sourceObj.GetType() : type;
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                // The full name is needed because this static class is also called XmlSerializer.
                System.Xml.Serialization.XmlSerializer serializer = string.IsNullOrEmpty(xmlRootName) ? new System.Xml.Serialization.XmlSerializer(type) :
                    new System.Xml.Serialization.XmlSerializer(type, new XmlRootAttribute(xmlRootName));

                serializer.Serialize(writer, sourceObj);
            }
        }
    }

    public static object LoadFromXml(string filePath, System.Type type)
    {
        object rlt = null;
        if (File.Exists(filePath))
        {
            using (StreamReader reader = new StreamReader(filePath))
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(type);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    rlt = serializer.Deserialize(xmlReader);
                }
            }
        }
        return rlt;
    }
}
