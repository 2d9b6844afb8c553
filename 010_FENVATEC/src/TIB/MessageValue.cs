/*
 * Holds one named value for MessageParser, where Format picks how Value is used: FUNCTION names a
 * method call, MACRO is text with %name% placeholders, and anything else is literal text.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace FENVATEC.TIB
{
    public class MessageValue
    {
        public string Name { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;

        public string Format { get; set; } = string.Empty;

        public List<string> Values { get; set; } = new List<string>();

        public MethodInfo Method { get; set; } = null;

        public List<string> Parameters { get; set; } = new List<string>();

        public MessageValue() { }

        public MessageValue(XmlNode node)
        {
            try
            {
                // Value is taken from the node's inner text after the attribute copy, so the text
                // wins over any Value attribute; errors are logged and leave the object partly
                // filled.
                node.PropertiesCopyAttribute(this);
                this.Value = node.InnerText;
            }
            catch(System.Exception e)
            {
                XLogger.Instance.Fatal(e);
            }
        }

        public override string ToString()
        {
            return Name + "=" + Value;
        }
    }
}
