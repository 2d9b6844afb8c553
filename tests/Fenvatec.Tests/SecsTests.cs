/*
 * Checks how SECSMessage and SECSItem encode and parse SECS-II bytes. A fixed message is parsed,
 * printed and rebuilt to the same bytes. A list with one item of each non-list format round-trips
 * through bytes, and a 300-byte text item uses a two-byte length.
 */
using System.Linq;
using FENVATEC;
using FENVATEC.SECS;
using Xunit;

namespace Fenvatec.Tests
{
    public class SecsTests
    {
        // S1F3 W, device 1, system bytes 5: L[2] { A "AB", U2 [1 2] }
        private static readonly byte[] Raw = Hex.ToByteFromHexString();
        /// <summary>
        /// Hex is a constant, so Raw can be built from it even though Raw is declared first; the
        /// parts are joined only to keep header and items apart.
        /// </summary>
        private const string Hex = "00018103000000000005" + "0102" + "41024142" + "A90400010002";

        [Fact]
        public void Job7_ParsePrintAndEncode()
        {
            SECSMessage message = new SECSMessage(Raw);
            Assert.Equal((1, 3, true, 5), (message.Stream, message.Function, message.WaitBit, message.SystemByte));
            SECSItem list = message.Items.Single();
            Assert.Equal(ItemFormat.L, list.Format);
            Assert.Equal("AB", list[0].Value);
            Assert.Equal(ItemFormat.U2, list[1].Format);
            Assert.Equal(2, list[1].Length);
            Assert.Contains("AB", message.ToFullString());
            // ToHexString adds spaces and line breaks; with those removed it must give back the
            // exact input.
            Assert.Equal(Hex, message.ToHexString().Replace(" ", "").Replace("\r", "").Replace("\n", ""));

            // The same message is built by hand, and its bytes must equal Raw, which covers both
            // the header fields and the item encoding.
            SECSMessage built = new SECSMessage(1, 3) { WaitBit = true, DeviceID = 1, SystemByte = 5 };
            SECSItem l = new SECSItem(ItemFormat.L);
            l.Add(ItemFormat.A, "AB");
            // Numeric values are given as space-separated text.
            l.Add(ItemFormat.U2, "1 2");
            built.Items.Add(l);
            Assert.Equal(Raw, built.ToBytes());
            Assert.Equal(list[1].Value, l[1].Value);
        }

        [Fact]
        public void MessageBuiltWithEveryFormat_EncodesAndParsesBackToTheSameValues()
        {
            // Each value is in the text form the parsed item reports back, and the integer formats
            // include their minimum or maximum values.
            var values = new[]
            {
                (ItemFormat.B, "0 255"), (ItemFormat.BL, "1 0"), (ItemFormat.A, "LOT-01"), (ItemFormat.J, "41 42" + System.Environment.NewLine),
                (ItemFormat.I1, "-3 5"), (ItemFormat.I2, "-32768 12"), (ItemFormat.I4, "-2147483648"), (ItemFormat.I8, "-9223372036854775808"),
                (ItemFormat.U1, "200"), (ItemFormat.U2, "1 40000"), (ItemFormat.U4, "4294967295"), (ItemFormat.U8, "18446744073709551615"),
                (ItemFormat.F4, "1.5 -2.25"), (ItemFormat.F8, "3.25"),
            };
            SECSItem l = new SECSItem(ItemFormat.L);
            foreach (var (format, value) in values)
                l.Add(format, value);
            SECSMessage built = new SECSMessage(6, 1) { DeviceID = 1, SystemByte = 9 };
            built.Items.Add(l);
            SECSItem parsed = new SECSMessage(built.ToBytes()).Items.Single();
            // Order, format and text value of every child must come back unchanged.
            Assert.Equal(values, parsed.Items.Select(i => (i.Format, i.Value)));
        }

        [Fact]
        public void LongItems_UseTwoLengthBytesMostSignificantFirst()
        {
            string text = new string('x', 300);
            byte[] bytes = new SECSItem(ItemFormat.A, text).ToBytes();
            // 300 does not fit in one byte, so it is written as two bytes, high first: 0x01 * 256
            // + 0x2C = 300.
            Assert.Equal(new byte[] { 0x42, 0x01, 0x2C }, bytes.Take(3).ToArray());
            SECSItem parsed = SECSItem.CreateSECSItem(bytes).Single();
            Assert.Equal(text, parsed.Value);
            // Re-encoding the parsed item must give the same bytes.
            Assert.Equal(bytes, parsed.ToBytes());
        }
    }
}
