/*
 * Checks FENVATEC extension methods on plain inputs built inside each test, with no shared state
 * between tests. The areas covered are byte, integer and hex conversions, finding, editing and
 * formatting XML nodes, XML escaping, copying values into properties from a DataTable, a
 * dictionary or another object, inserting and removing child nodes, and turning BinaryFormatter
 * bytes back into an object with ToObject.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml;
using FENVATEC;
using Xunit;

namespace Fenvatec.Tests
{
    public class ExtensionTests
    {
        public class Item { public string Name { get; set; } public int Qty { get; set; } public decimal Price { get; set; } }

        [Fact]
        public void Job1_BytesXmlAndReflection()
        {
            // By the assert, 0x01020304 comes out most significant byte first, and reading 2 bytes
            // from index 2 gives 0x03 and 0x04, which is 0x0304 (772).
            byte[] b = 0x01020304.ConvertByte(4);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, b);
            Assert.Equal(0x0304, b.ConvertInt(2, 2));
            // The argument 2 puts a line break after every two bytes. Trimming and normalising the
            // newline keeps the expected string the same on every platform.
            Assert.Equal("01 02\r\n03 04", b.ConvertHexString(2).Trim().Replace(System.Environment.NewLine, "\r\n"));
            Assert.Equal(new byte[] { 0xAB, 0x01 }, "AB01".ToByteFromHexString());

            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Message><Header><MessageName>X</MessageName></Header><Body><Lot>L1</Lot></Body></Message>");
            // The name is given in lowercase while the element is <Lot>, and the test expects the
            // node to be found anyway.
            XmlNode lot = doc.GetSingleNodeByName("lot", true);
            Assert.Equal("L1", lot.GetText());
            lot.SetText("L2");
            doc.GetSingleNodeByName("body").CreateChildNode("Qty", "3");
            Assert.Equal("3", doc.GetNodesByPath("//Message/Body/Qty")[0].GetText());
            // Beautifying with 2 is expected to indent Header by two spaces under Message on a new
            // line.
            Assert.Contains("\n  <Header>", doc.GetBeautify(2, false));
            Assert.Equal("a &lt; b &amp; c", "a < b & c".XMLEscape());
            Assert.Equal("a < b & c", "a &lt; b &amp; c".XMLUnescape());

            DataTable table = new DataTable();
            table.Columns.Add("Name"); table.Columns.Add("Qty", typeof(int));
            table.Rows.Add("n1", 7);
            Item fromTable = new Item();
            // Columns are matched to properties by name. Price has no column and keeps its default
            // of 0.
            table.PropertiesCopy(fromTable);
            Assert.Equal(("n1", 7), (fromTable.Name, fromTable.Qty));
            Item fromDict = new Item();
            // Only the keys present in the dictionary are copied, so Qty stays 0 here.
            new Dictionary<string, object> { ["Name"] = "d", ["Price"] = 1.5m }.PropertiesCopy(fromDict);
            Assert.Equal(1.5m, fromDict.Price);
            Item copy = new Item();
            fromTable.PropertiesCopy(copy);
            Assert.Equal(7, copy.Qty);
            // ToClass builds one Item per row, so index 0 is the single row added above.
            Assert.Equal("n1", table.ToClass<Item>()[0].Name);
        }

        [Fact]
        public void CreateChildNode_AfterTheLastIndex_AppendsAtTheEnd()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<a><b/><c/></a>");
            // With index 2 on <a> holding b and c, d lands after the last child. Then e at index 0
            // with true is placed after b, which gives b, e, c, d.
            doc.DocumentElement.CreateChildNode("d", "", 2, true);
            doc.DocumentElement.CreateChildNode("e", "", 0, true);
            Assert.Equal("<a><b /><e /><c /><d /></a>", doc.OuterXml);
        }

        [Fact]
        public void RemoveChildNode_FindsGrandchildren()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<a><b><c/></b><c/></a>");
            // "c" exists both as a grandchild under b and as a direct child of a, and the lookup
            // afterwards expects neither to be left.
            Assert.True(doc.DocumentElement.RemoveChildNodes("c"));
            Assert.Null(doc.GetSingleNodeByName("c"));
        }

        [System.Serializable]
        public class Packet { public List<string> Lots = new List<string>(); public object Extra; }

        [Fact]
        public void ToObject_BringsBackOnlyTheExpectedTypesOwnParts()
        {
            // Serializes with BinaryFormatter so that ToObject receives real formatter bytes.
            byte[] Bytes(Packet p)
            {
                var ms = new System.IO.MemoryStream();
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(ms, p);
                return ms.ToArray();
            }
            Assert.Equal(new[] { "L1" }, Bytes(new Packet { Lots = { "L1" } }).ToObject<Packet>().Lots);
            // Extra holds an ArrayList, a type Packet does not declare, and ToObject is expected
            // to return null for the whole packet rather than a partly read object.
            Assert.Null(Bytes(new Packet { Extra = new System.Collections.ArrayList { "L1" } }).ToObject<Packet>());
        }
    }
}
