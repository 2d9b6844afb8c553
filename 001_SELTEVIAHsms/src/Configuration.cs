/*
 * Holds the driver settings and reads them from an XML file with XmlSerializer. Load deserializes
 * the whole Configuration. The constructor fills every section, so an element missing from the
 * file leaves a default object rather than null.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using SELTEVIA.Hsms.Logs;

namespace SELTEVIA.Hsms
{
    /// <summary>
    /// Driver settings: communication parameters and the three logs (SECS-II, HSMS, debug).
    /// </summary>
    [Serializable]
    public class Configuration
    {
        public Configuration()
        {
            CommParameters = new CommParameters();
            Secs2LogParameters = new LogParameters();
            HsmsLogParameters = new LogParameters();
            DebugLogParameters = new LogParameters();
        }

        public CommParameters CommParameters { get; set; }
        public LogParameters Secs2LogParameters { get; set; }
        public LogParameters HsmsLogParameters { get; set; }
        public LogParameters DebugLogParameters { get; set; }

        public static Configuration Load(string file)
        {
            // Load opens the file itself and closes it when deserializing ends, even if
            // deserializing throws.
            XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
            using (StreamReader reader = new StreamReader(file))
            {
                return (Configuration)serializer.Deserialize(reader);
            }
        }
    }
}
