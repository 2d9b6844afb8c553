// Stand-in support for the control library's theme files (Telerik.WinControls): the base of the
// file classes and the XML form of a list inside a theme file. Known item elements become typed
// items; any other element or attribute is kept as it was read and written back, so themes from
// newer or other tools survive a load and save.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telerik.WinControls
{
    /// <summary>A class of the theme file form: attributes and elements it does not know are kept here.</summary>
    public abstract class XmlThemeNode
    {
        [XmlAnyAttribute]
        public XmlAttribute[] UnknownAttributes { get; set; }

        [XmlAnyElement]
        public XmlElement[] UnknownElements { get; set; }
    }

    public abstract class XmlNodeCollection<T> : Collection<T>, IXmlSerializable where T : class
    {
        private static readonly Dictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();
        private List<XmlElement> unknownElements = new List<XmlElement>();

        /// <summary>The item types, each written as an element named after its class.</summary>
        protected abstract Type[] ItemTypes { get; }

        /// <summary>Elements of this list that named no known item type, in the order read.</summary>
        public IList<XmlElement> UnknownElements => this.unknownElements;

        internal void CopyUnknownElementsFrom(XmlNodeCollection<T> other)
        {
            if (other != null)
            {
                this.unknownElements = new List<XmlElement>(other.unknownElements);
            }
        }

        internal static XmlSerializer GetSerializer(Type type)
        {
            lock (serializers)
            {
                XmlSerializer serializer;
                if (!serializers.TryGetValue(type, out serializer))
                {
                    serializer = new XmlSerializer(type, new XmlRootAttribute(type.Name));
                    serializers[type] = serializer;
                }

                return serializer;
            }
        }

        internal static XmlSerializerNamespaces EmptyNamespaces
        {
            get
            {
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);
                return namespaces;
            }
        }

        XmlSchema IXmlSerializable.GetSchema() => null;

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (isEmpty)
            {
                return;
            }

            XmlDocument document = new XmlDocument();
            reader.MoveToContent();
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Skip();
                }
                else
                {
                    Type itemType = this.FindItemType(reader.LocalName);
                    if (itemType != null)
                    {
                        this.Add((T)GetSerializer(itemType).Deserialize(reader));
                    }
                    else
                    {
                        this.unknownElements.Add((XmlElement)document.ReadNode(reader));
                    }
                }

                reader.MoveToContent();
            }

            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            foreach (T item in this)
            {
                if (item != null)
                {
                    GetSerializer(item.GetType()).Serialize(writer, item, EmptyNamespaces);
                }
            }

            foreach (XmlElement element in this.unknownElements)
            {
                element.WriteTo(writer);
            }
        }

        private Type FindItemType(string elementName)
        {
            foreach (Type type in this.ItemTypes)
            {
                if (type.Name == elementName)
                {
                    return type;
                }
            }

            return null;
        }
    }
}
