using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using RalroTix.Http;
using RalroTix.Logging;

namespace RalroTix.Resources
{
    /// <summary>
    /// Reads an object from XML with the XmlSerializer of its type. The XML may not declare a DTD
    /// or refer to outside entities. Anything that is not an XML document of that type gives
    /// null (logged), so a caller can try one type after another.
    /// </summary>
    public static class XmlReader
    {
        public static T readXml<T>(Stream stream)
        {
            try
            {
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream, makeSettings()))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            catch (Exception e)
            {
                Log.xwarn("RESOURCES", "XmlReader.readXml<{0}>(): {1}", typeof(T).Name, e.Message);
                return default(T);
            }
        }

        /// <summary>
        /// Reads the body of the response; null for a missing response.
        /// </summary>
        public static T readXml<T>(HttpResponse response)
        {
            return response == null ? default(T) : readXml<T>(response.stream);
        }

        private static XmlReaderSettings makeSettings()
        {
            var settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            settings.IgnoreComments = true;
            return settings;
        }
    }
}
