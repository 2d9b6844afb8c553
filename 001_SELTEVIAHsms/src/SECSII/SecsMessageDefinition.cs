/*
 * Holds a set of SECS message definitions with project, version and description attributes.
 * XmlSerializer maps the whole set to and from a MessageDefinition XML root, and each Message
 * element becomes an entry of MessageCollection. Save and Load write or read a whole file in one
 * call, and CheckRegistered hands message lookup to the collection.
 */
namespace SELTEVIA.Hsms.SECSII
{
    #region using

    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    /// Represents SECS Message definition
    /// </summary>
    [Serializable()]
    [XmlRoot("MessageDefinition")]
    public class SecsMessageDefinition
    {
        #region Properties

        /// <summary>
        /// XML Project name
        /// </summary>
        [XmlAttribute()]
        public string Project
        {
            get;
            set;
        }

        /// <summary>
        /// XML Version
        /// </summary>
        [XmlAttribute()]
        public string Version
        {
            get;
            set;
        }

        /// <summary>
        /// XML Description
        /// </summary>
        [XmlAttribute()]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// XML Message Collection
        /// </summary>
        [XmlElement("Message")]
        public SecsMessageCollection MessageCollection
        {
            get;
            set;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SecsMessageDefinition()
        {
            // These start as empty strings rather than null, so a definition built in code still
            // gets all three attributes written by Save. XmlSerializer also runs this constructor
            // before it fills values from XML.
            this.Project = string.Empty;
            this.Version = string.Empty;
            this.Description = string.Empty;
            this.MessageCollection = new SecsMessageCollection();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Check registered
        /// </summary>
        /// <param name="message">SECS message</param>
        /// <param name="foundMessage">Out parameter SECS message</param>
        /// <returns>Error code</returns>
        internal ErrorCode CheckRegistered(SecsMessage message, out SecsMessage foundMessage)
        {
            foundMessage = null;
            // If the collection is null, there is nothing to check. The method then reports
            // ErrorCode.None and leaves foundMessage null.
            if (this.MessageCollection == null)
            {
                return ErrorCode.None;
            }
            // The lookup rules and the returned code both come from the collection.
            return this.MessageCollection.CheckRegistered(message, out foundMessage);
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="definition">Definition</param>
        /// <param name="file">File name</param>
        public static void Save(SecsMessageDefinition definition, string file)
        {
            try
            {
                XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // its default xsi and xsd namespace declarations to the root element.
                xsn.Add("", "");
                XmlSerializer serializer = new XmlSerializer(typeof(SecsMessageDefinition));
                // This writer replaces any existing file at the path and writes UTF-8.
                StreamWriter writer = new StreamWriter(file);
                serializer.Serialize(writer, definition, xsn);
                writer.Close();
            }
            catch
            {
                // The exception is rethrown unchanged, so callers see the original I/O or
                // serialization error.
                throw;
            }
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="file">File name</param>
        /// <returns>Definition</returns>
        public static SecsMessageDefinition Load(string file)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SecsMessageDefinition));
                StreamReader reader = new StreamReader(file);
                // When the XML does not match this shape, Deserialize throws
                // InvalidOperationException, and the catch passes it on unchanged.
                SecsMessageDefinition definition = (SecsMessageDefinition)serializer.Deserialize(reader);
                reader.Close();
                return definition;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
