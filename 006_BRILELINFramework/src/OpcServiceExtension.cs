/*
 * These extension methods reshape the byte array held in an OPC TAG's Value, and both first
 * require IsArrayValue to be true.
 */
using BRILELIN.ActivityLibrary.Activities.PLC;
using BRILELIN.Framework.Service.OPC.Activity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRILELIN.Framework
{
    public static class OpcServiceExtension
    {
        public static List<byte[]> ComposeToWord(this Service.OPC.TAG tag)
        {
            VerifyUtils.IsTrue(tag.IsArrayValue, "value is not array type");
            byte[] value = tag.Value as byte[] ;

            List<byte[]> wordList = new List<byte[]>(value.Length / 2);

            for (int i = 0; i < value.Length; i++)
            {
                // The index advances twice per pass, so bytes {1,2,3,4} become the words {1,2} and
                // {3,4}.
                wordList.Add(new byte[] { value[i++], value[i] });
            }

            return wordList;
        }

        public static bool[] ComposeToBitArray(this Service.OPC.TAG  tag)
        {
            VerifyUtils.IsTrue(tag.IsArrayValue, "value is not array type");
            byte[] value = tag.Value as byte[] ;
            List<bool> bitList = new List<bool>(value.Length * 2);

            foreach (var item in value)
            {
                bitList.Add((item >> 4).Equals(0x01));
                // Each byte adds two entries; this second one is true when the byte's lowest bit
                // is set.
                bitList.Add((item & 0x01).Equals(0x01));
            }

              return bitList.ToArray();
        }
    }
}
