/*
 * Turns an object into an XML string and back with XmlSerializer, using UTF-8 both ways.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

using Obvevia.Library.Entensions;
namespace Obvevia.Library
{
    public class XmlSerializing
    {
        public static string ToXml(object o, Type type)
        {
            MemoryStream mStream = new MemoryStream();

            XmlSerializer s = new XmlSerializer(type);
            XmlWriter writer = new XmlTextWriter(mStream, Encoding.UTF8);
            s.Serialize(writer, o);

            string result = mStream.ToArray().UTF8ByteArrayToString();
            // The UTF-8 writer can put a byte order mark before the first '<'. Starting at that
            // index drops it.
            int i = result.IndexOf('<');
            return result.Substring(i != -1 ? i : 0, result.Length - 1);
        }

        public static object FromXml(string xml, Type type)
        {
            XmlSerializer deserializer = new XmlSerializer(type);
            // The string is encoded to UTF-8 bytes so the serializer can read it as a stream.
            MemoryStream xmlStream = new MemoryStream(xml.ToUTF8ByteArray());

            return deserializer.Deserialize(xmlStream);
        }
    }
}
