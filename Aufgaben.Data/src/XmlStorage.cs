/*
 * Saves and loads objects as XML through XmlSerializer. Writing serializes into a memory stream,
 * decodes the bytes into a string with the given encoding, and writes that string to the file,
 * creating its folder first. SerializeToXMLFile retries after an IOException and finally asks the
 * user through a Windows Forms dialog whether to try again. Reading loads the whole file as text
 * and deserializes the string.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Aufgaben.Data
{
    public static class XmlStorage
    {
        public static void SerializeToXMLFile<T>(T xmlObj, string filename, Encoding encoding, bool removeNamespace)
        {
            // The loop makes five attempts with a 300 ms pause after each failure, about 1.5 s of
            // waiting in all, and then one more attempt follows.
            int retryCount = 0;
            while (retryCount < 5)
            {
                try
                {
                    writeXmlToFile(xmlObj, filename, encoding, removeNamespace);
                    return;
                }
                catch (IOException)
                {
                    retryCount++;
                    Thread.Sleep(300);
                }
            }

            try
            {
                writeXmlToFile(xmlObj, filename, encoding, removeNamespace);
            }
            catch (IOException e)
            {
                if (shouldRetry(e))
                {
                    // Retry restarts the whole method, so each Retry brings another six attempts;
                    // on Cancel the method returns normally without rethrowing.
                    SerializeToXMLFile(xmlObj, filename, encoding, removeNamespace);
                }
            }
        }

        public static string SerializeToXMLString<T>(T XMLObj, Encoding encoding, bool removeNamespace)
        {
            var ser = new XmlSerializer(typeof(T));
            var settings = new XmlWriterSettings
            {
                NewLineHandling = NewLineHandling.Entitize,
                Encoding = encoding,
                Indent = true
            };
            var memoryStream = new MemoryStream();
            var xmlWriter = XmlWriter.Create(memoryStream, settings);

            // Mapping the empty prefix to the empty namespace stops XmlSerializer from writing its
            // default xsi and xsd namespace declarations on the root element.
            if (removeNamespace)
            {
                var ns = new XmlSerializerNamespaces();
                ns.Add("", "");
                ser.Serialize(xmlWriter, XMLObj, ns);
            }
            else
            {
                ser.Serialize(xmlWriter, XMLObj);
            }

            // The writer's settings and the decoding use the same encoding, so the XML declaration
            // names the encoding that the text was built with.
            return encoding.GetString(memoryStream.ToArray());
        }

        private static bool shouldRetry(IOException e)
        {
            var message = $"Die Datendatei konnte nicht gespeichert werden. Fehlermeldung:\r\n{e.Message}";
            // The stack trace is added only while a debugger is attached.
            if (Debugger.IsAttached)
            {
                message = $"Die Datendatei konnte nicht gespeichert werden. Fehlermeldung:\r\n{e.Message}\r\n\r\n{e.StackTrace}";
            }
            // Returns true only when the user picks Retry; closing the dialog counts as Cancel.
            return MessageBox.Show(message, "Fehler beim Speichern", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry;
        }

        private static void writeXmlToFile<T>(T xmlObj, string filename, Encoding encoding, bool removeNamespace)
        {
            if (!Directory.Exists(Path.GetDirectoryName(filename)))
            {
                // CreateDirectory creates every missing level of the path, not just the last
                // folder.
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
            }

            File.WriteAllText(filename, SerializeToXMLString(xmlObj, encoding, removeNamespace));
        }

        public static T DeserializeFromXMLFile<T>(string filename) where T : new()
        {
            if (!File.Exists(filename))
            {
                // A missing file throws instead of returning a new T, so callers must handle
                // FileNotFoundException.
                throw new FileNotFoundException();
            }

            string inputString = File.ReadAllText(filename);
            return DeserializeFromXMLString<T>(inputString);
        }

        public static T DeserializeFromXMLString<T>(string XML) where T : new()
        {
            var ser = new XmlSerializer(typeof(T));
            using (TextReader textReader = new StringReader(XML))
            {
                // Malformed XML or a root that does not match T makes Deserialize throw
                // InvalidOperationException.
                return (T)ser.Deserialize(textReader);
            }
        }
    }
}
