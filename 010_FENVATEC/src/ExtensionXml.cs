/*
 * Provides extension methods on System.Xml documents and nodes for finding children by name or by
 * a slash-separated path, reading and writing attributes and text, copying values into objects or
 * into another document, editing child lists, pretty-printing, and escaping strings. Name and path
 * matching ignores case, and the recursive searches always continue through the XmlNode overloads.
 * The XmlDocument overloads repeat the same logic for a document receiver. The three search
 * families, CheckAttributes and the two property-copy methods catch exceptions, pass them to
 * XLogger.Instance.Fatal, and return null, false or nothing. The editing, value-copy and
 * formatting methods rethrow instead. RemoveChildNode by name and RemoveChildNodes are built on
 * the name searches, and CopyValue is built on GetFullPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;

namespace FENVATEC
{
    /// <summary>
    /// XML Extender
    /// </summary>
    public static class ExtensionXml
    {
        /// <summary>
        /// Get XmlNode by node name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="name">XmlNode name</param>
        /// <returns>Xml Node</returns>
        public static XmlNode GetSingleNodeByName(this XmlDocument sender, string name, bool fullScan = true)
        {
            try
            {
                // Every direct child is checked before any descent, so a matching child beats a
                // deeper match: from root in <root><a><x/></a><x/></root>, the second x is
                // returned, not a/x.
                foreach (XmlNode node in sender.ChildNodes)
                {
                    if (string.Compare(node.Name, name, true) == 0)
                        return node;
                }
                if (!fullScan)
                    return null;
                foreach (XmlNode node in sender.ChildNodes)
                {
                    // Recursion always passes fullScan true, so once descent starts the whole
                    // subtree of each child is searched before moving to the next child.
                    XmlNode find = node.GetSingleNodeByName(name, true);
                    if (find != null)
                        return find;
                }
                return null;
            }
            catch (Exception ex)
            {
                // An exception ends in the same null result as "not found", after being logged.
                XLogger.Instance.Fatal(ex);
            }
            return null;
        }
        /// <summary>
        /// Get XmlNode by node name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="name">XmlNode name</param>
        /// <returns>Xml Node</returns>
        public static XmlNode GetSingleNodeByName(this XmlNode sender, string name, bool fullScan = true)
        {
            try
            {
                // This is the same two-phase search as the XmlDocument overload, with direct
                // children first and then a depth-first descent; "Item" matches "ITEM".
                foreach (XmlNode node in sender.ChildNodes)
                {
                    if (string.Compare(node.Name, name, true) == 0)
                        return node;
                }
                if (!fullScan)
                    return null;
                foreach (XmlNode node in sender.ChildNodes)
                {
                    XmlNode find = node.GetSingleNodeByName(name, true);
                    if (find != null)
                        return find;
                }
                return null;
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
            return null;
        }

        /// <summary>
        /// Get XmlNode[] by node name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="name">XmlNode name</param>
        /// <returns>Xml Nodes</returns>
        public static XmlNode[] GetNodesByName(this XmlDocument sender, string name, bool fullScan = true)
        {
            List<XmlNode> list = new List<XmlNode>();

            try
            {
                // All direct matches are listed first, then descendant matches of each child in
                // document order; from r in <r><a><a/></a><b><a/></b></r> the result is outer a,
                // inner a, then b's a.
                foreach (XmlNode node in sender.ChildNodes)
                {
                    if (string.Compare(node.Name, name, true) == 0)
                        list.Add(node);
                }
                if (!fullScan)
                    return list.ToArray();
                foreach (XmlNode node in sender.ChildNodes)
                {
                    // A child that matched above is still searched inside, so nested elements of
                    // the same name are all returned and none appears twice.
                    list.AddRange(node.GetNodesByName(name, true));
                }
                return list.ToArray();
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
            // On an exception the result is null rather than an empty array, so callers that
            // enumerate the result directly will fail.
            return null;
        }
        /// <summary>
        /// Get XmlNode[] by node name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="name">XmlNode name</param>
        /// <returns>Xml Nodes</returns>
        public static XmlNode[] GetNodesByName(this XmlNode sender, string name, bool fullScan = true)
        {
            List<XmlNode> list = new List<XmlNode>();

            try
            {
                foreach (XmlNode node in sender.ChildNodes)
                {
                    // Case-insensitive match on direct children only; with fullScan false nothing
                    // deeper is examined.
                    if (string.Compare(node.Name, name, true) == 0)
                        list.Add(node);
                }
                if (!fullScan)
                    return list.ToArray();
                foreach (XmlNode node in sender.ChildNodes)
                {
                    // Each child contributes its own direct matches first, followed by its deeper
                    // ones.
                    list.AddRange(node.GetNodesByName(name, true));
                }
                return list.ToArray();
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
            return null;
        }

        /// <summary>
        /// Get XmlNode[] by path
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="path">Node Path</param>
        /// <returns></returns>
        public static XmlNode[] GetNodesByPath(this XmlDocument sender, string path)
        {
            List<XmlNode> list = new List<XmlNode>();
            List<XmlNode> child = new List<XmlNode>();
            try
            {
                // Empty entries are dropped, so "/a//b/" is treated the same as "a/b"; each
                // segment matches one level of direct children.
                string[] pathNames = path.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);


                foreach (XmlNode node in sender.ChildNodes)
                {
                    // With an empty path there is no segment, and indexing it throws as soon as a
                    // child exists; the catch then logs and returns null. A childless receiver
                    // returns an empty array.
                    if (string.Compare(node.Name, pathNames[0], true) == 0)
                    {
                        // Matches on an intermediate segment are kept for descent; only matches on
                        // the last segment are results.
                        if (pathNames.Length > 1)
                            child.Add(node);
                        else
                            list.Add(node);
                    }
                }
                StringBuilder sb = new StringBuilder();
                // Rebuilds the remainder, for example "a/b/c" leaves "/b/c"; the leading slash is
                // removed again by the split in the recursive call.
                for (int i = 1; i < pathNames.Length; i++)
                    sb.AppendFormat("/" + pathNames[i]);
                foreach (XmlNode node in child)
                {
                    // Each matching node is searched with the shorter path, and the results are
                    // appended in the order the parents were found.
                    list.AddRange(node.GetNodesByPath(sb.ToString()));
                }
                return list.ToArray();
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
            return null;
        }

        /// <summary>
        /// Get XmlNode[] by path
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="path">Node Path</param>
        /// <returns></returns>
        public static XmlNode[] GetNodesByPath(this XmlNode sender, string path)
        {
            List<XmlNode> list = new List<XmlNode>();
            List<XmlNode> child = new List<XmlNode>();
            try
            {
                string[] pathNames = path.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);


                // This is the same segment-by-segment walk as the XmlDocument overload; at each
                // level only direct children are compared.
                foreach (XmlNode node in sender.ChildNodes)
                {
                    if (string.Compare(node.Name, pathNames[0], true) == 0)
                    {
                        if (pathNames.Length > 1)
                            child.Add(node);
                        else
                            list.Add(node);
                    }
                }
                StringBuilder sb = new StringBuilder();
                for (int i = 1; i < pathNames.Length; i++)
                    sb.AppendFormat("/" + pathNames[i]);
                foreach (XmlNode node in child)
                {
                    list.AddRange(node.GetNodesByPath(sb.ToString()));
                }
                return list.ToArray();
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
            return null;
        }
        /// <summary>
        /// Return did contains all attributes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ignorsCaseName">ignore case about attribute names</param>
        /// <param name="ignorsCaseValue">ignore case about attribute inner texts</param>
        /// <param name="attributes">attributes to check</param>
        /// <returns></returns>
        private static bool CheckAttributes(this XmlNode sender, bool ignorsCaseName = true, bool ignorsCaseValue = false, params KeyValuePair<string, string>[] attributes)
        {
            try
            {
                // An empty attributes array, or a node that has none of the requested names, gives
                // true; only a present name whose value differs gives false.
                foreach (KeyValuePair<string, string> attr in attributes)
                {
                    foreach (XmlAttribute attribute in sender.Attributes)
                    {
                        // A requested name that is absent from the node is skipped rather than
                        // failing. Value comparison is case-sensitive unless ignorsCaseValue is
                        // set.
                        if (string.Compare(attr.Key, attribute.Name, ignorsCaseName) == 0)
                        {
                            if (string.Compare(attr.Value, attribute.Value, ignorsCaseValue) == 0)
                                continue;
                            else
                                return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // A node with no attribute collection, such as a text node, throws here and is
                // reported as false.
                XLogger.Instance.Fatal(ex);
            }
            return false;
        }

        /// <summary>
        /// Get XmlAttribute by attribute name
        /// </summary>
        /// <returns>Xml Attribute</returns>
        public static XmlAttribute GetAttribute(this XmlNode sender, string name, bool ignorsCase = true)
        {
            // Non-element nodes have a null Attributes collection, so they yield null instead of
            // throwing.
            if (sender == null || sender.Attributes == null)
                return null;

            foreach (XmlAttribute attr in sender.Attributes)
            {
                if (string.Compare(attr.Name, name, ignorsCase) == 0)
                    return attr;
            }
            return null;
        }
        /// <summary>
        /// Get XmlAttribute Value by attribute name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="name">Attribute name</param>
        /// <returns></returns>
        public static string GetAttributeValue(this XmlNode sender, string name, bool ignorsCase = true)
        {
            if (sender == null)
                return null;

            // Returns the value of the first attribute whose name matches; null means either no
            // match or a null sender.
            foreach (XmlAttribute attr in sender.Attributes)
            {
                if (string.Compare(attr.Name, name, ignorsCase) == 0)
                    return attr.Value;
            }
            return null;
        }

        /// <summary>
        /// Only an existing attribute is updated and no new attribute is added. The return value is
        /// null whether or not an attribute matched.
        /// </summary>
        public static string SetAttributeValue(this XmlNode sender, string name, string value, bool ignorsCase = true)
        {
            foreach (XmlAttribute attr in sender.Attributes)
            {
                if (string.Compare(attr.Name, name, ignorsCase) == 0)
                {
                    attr.Value = value;
                    return null;
                }
            }
            return null;

        }
        /// <summary>
        /// Copy attribute values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="dest"></param>
        public static void PropertiesCopyAttribute(this XmlNode sender, object dest)
        {
            try
            {
                // Each attribute name and value is handed to PropertySet on dest. An exception
                // stops the loop, and attributes already copied stay set.
                foreach (XmlAttribute attr in sender.Attributes)
                    dest.PropertySet(attr.Name, attr.Value);
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        /// <summary>
        /// Copy child node inner texts
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="dest"></param>
        public static void PropertiesCopy(this XmlNode sender, object dest)
        {
            try
            {
                // Every child node is passed by name with its InnerText, so a text child is passed
                // under the name "#text" and element children under their tag names.
                foreach (XmlNode attr in sender.ChildNodes)
                    dest.PropertySet(attr.Name, attr.InnerText);
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }
        /// <summary>
        /// Get xml node inner text 
        /// Get last text node
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static string GetText(this XmlNode sender)
        {
            // A childless node gives an empty string, but a node whose children include no text
            // node gives null.
            if (sender.ChildNodes.Count <= 0)
                return string.Empty;

            string result = null;
            foreach (var item in sender.ChildNodes)
            {
                // An exact type test, so only XmlText counts and CDATA or whitespace nodes are
                // skipped; the last text node wins, for example "a<b/>c" gives "c".
                if (item.GetType() == typeof(XmlText))
                    result = (item as XmlNode).InnerText;
            }
            return result;
        }
        /// <summary>
        /// Set xml node inner text 
        /// Set first text node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="value"></param>
        public static void SetText(this XmlNode sender, string value)
        {
            // Only the first XmlText child is overwritten, and any other text nodes keep their
            // values.
            foreach (var item in sender.ChildNodes)
            {
                if (item.GetType() == typeof(XmlText))
                {
                    (item as XmlNode).InnerText = value;
                    return;
                }
            }

            // A childless node gets a new text node through InnerText. A node with children but no
            // text node is left unchanged.
            if (sender.ChildNodes.Count == 0)
            {
                sender.InnerText = value;
            }
        }

        /// <summary>
        /// Xml document to beautify string
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="indent">Indent space size(space count)</param>
        /// <returns></returns>
        public static string GetBeautify(this XmlDocument sender, int indent = 2, bool haeder = true)
        {
            try
            {
                string result = string.Empty;
                using (MemoryStream ms = new MemoryStream())
                {
                    // UTF8Encoding(false) writes no byte-order mark, so the decoded string does
                    // not start with a BOM character. An indent of 2 gives two-space indentation
                    // and 0 gives none.
                    XmlWriterSettings setting = new XmlWriterSettings()
                    {
                        Encoding = new UTF8Encoding(false),
                        Indent = true,
                        IndentChars = "".PadLeft(indent),
                        NewLineChars = Environment.NewLine,
                        NewLineHandling = NewLineHandling.Replace,
                    };
                    using (XmlWriter writer = XmlWriter.Create(ms, setting))
                    {
                        sender.Save(writer);
                    }
                    result = Encoding.UTF8.GetString(ms.ToArray());
                }
                if (!haeder)
                {
                    // The header is dropped by cutting up to the next "<" after "<?": "<?xml
                    // ...?>" plus newline plus "<root/>" becomes "<root/>", so the newline goes
                    // too.
                    int index = result.IndexOf("<?");
                    if (index >= 0)
                    {
                        index = result.IndexOf("<", index + 1);
                        result = result.Substring(index);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copy SPEC from external file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="isChild">Child node scan</param>
        /// <param name="document">external</param>
        public static void CopyValue(this XmlNode sender, XmlDocument document, bool isChild = true)
        {
            try
            {
                // The path is computed once for this node, for example "//a/b" for b under root a.
                // The same path is used for every text child.
                string fullPath = sender.GetFullPath();
                foreach (XmlNode node in sender.ChildNodes)
                {
                    // Only text children are copied; attributes are ignored. The counterpart is
                    // the first node in document that matches the path.
                    if (node.NodeType == XmlNodeType.Text)
                    {
                        XmlNode find = document.SelectSingleNode(fullPath);
                        if (find == null) continue;

                        if (find.ChildNodes.Count == 0)
                        {
                            // A counterpart with no children gets an empty text node first, so the
                            // loop below has a target to write to.
                            XmlNode textNode = document.CreateNode("text", "", "");
                            find.AppendChild(textNode);
                        }

                        // Every text child of the counterpart receives the value, not only the
                        // first.
                        foreach (XmlNode chi in find.ChildNodes)
                            if (chi.NodeType == XmlNodeType.Text)
                                chi.Value = node.Value;
                    }
                    else
                    {
                        // Element and other non-text children are handled recursively, each with
                        // its own computed path, unless isChild is false.
                        if (isChild)
                            CopyValue(node, document, isChild);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Create Xml Child Node
        /// </summary>
        /// <param name="sender">Parents Node</param>
        /// <param name="name">node name</param>
        /// <param name="innerText">node inner text</param>
        /// <param name="index">Append index</param>
        /// <returns></returns>
        public static XmlNode CreateChildNode(this XmlNode sender, string name, string innerText = "", int index = -1, bool isAfter = true)
        {
            try
            {
                // sender must belong to a document; an XmlDocument has no OwnerDocument, so it
                // cannot be used as the parent here.
                XmlDocument document = sender.OwnerDocument;
                XmlNode node = document.CreateElement(name);
                if (!string.IsNullOrEmpty(innerText))
                    node.InnerText = innerText;
                // A negative index, or one with no child at it, means "append at the end".
                if (index < 0 || index >= sender.ChildNodes.Count)
                {
                    sender.AppendChild(node);
                    return node;
                }
                // With three children, index 1 and isAfter true places the new node at position 2,
                // while isAfter false places it at position 1.
                XmlNode target = sender.ChildNodes[index];
                if (isAfter)
                    sender.InsertAfter(node, target);
                else
                    sender.InsertBefore(node, target);
                return node;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Remove Xml Child Node 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="index">child node index</param>
        /// <returns></returns>
        public static bool RemoveChildNode(this XmlNode sender, int index)
        {
            try
            {
                // An index past the end returns false. If the indexer yields null, nothing is
                // removed but true is still returned.
                if (index >= sender.ChildNodes.Count)
                    return false;

                XmlNode target = sender.ChildNodes[index];
                if (target != null)
                    sender.RemoveChild(target);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Remove Xml Child Node 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="name">child node name</param>
        /// <returns></returns>
        public static bool RemoveChildNode(this XmlNode sender, string name)
        {
            try
            {
                // Searches the whole subtree, so the first match may be a deeper descendant; it is
                // removed from its own parent, not from sender.
                XmlNode target = sender.GetSingleNodeByName(name, true);
                if (target == null)
                    return false;
                target.ParentNode.RemoveChild(target);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Remove Xml Child Node 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="name">child node name</param>
        /// <returns></returns>
        public static bool RemoveChildNodes(this XmlNode sender, string name)
        {
            try
            {
                // The finished array is iterated, so removals do not disturb enumeration. A
                // descendant of an already removed match is detached from its now-detached parent.
                foreach (XmlNode node in sender.GetNodesByName(name, true))
                    node.ParentNode.RemoveChild(node);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Get xml node full path
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private static string GetFullPath(this XmlNode sender)
        {
            if (sender == null)
                return string.Empty;
            // Recursion stops at the first parent that is not an element, such as the document, so
            // a top element b under root a yields "//a/b".
            if (sender.ParentNode == null || sender.ParentNode.NodeType != XmlNodeType.Element)
                return $"//{sender.Name}";
            else
                return $"{sender.ParentNode.GetFullPath()}/{sender.Name}";
        }
        /// <summary>
        /// Xml Escape (non xml char to xml escape)
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static string XMLEscape(this string sender)
        {
            try
            {
                // Replaces the five XML special characters with entity references; on an exception
                // the input is returned unchanged.
                return SecurityElement.Escape(sender);
            }
            catch
            {
                return sender;
            }
        }
        /// <summary>
        /// Xml UnEscape (xml escape to non xml char)
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static string XMLUnescape(this string sender)
        {
            try
            {
                // "&amp;" is replaced last, so "&amp;lt;" becomes "&lt;" rather than "<". A null
                // input throws inside and is returned as null by the catch.
                return sender.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
            }
            catch
            {
                return sender;
            }
        }
    }
}
