/*
 * Builds a read-only tag description from a nested string-keyed dictionary. The top level supplies
 * Name and Workflow, and a "DataConfigModel" sub-dictionary supplies the address, device, format,
 * size and flags. A missing key throws KeyNotFoundException, and a wrong value type throws when it
 * is cast or converted.
 */
using SELTEVIA.MelsecQ.Log;
using SELTEVIA.MelsecQ.Melsec;
using SELTEVIA.MelsecQ.Model;
using SELTEVIA.MelsecQ.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELTEVIA.MelsecQ.Melsec
{
    class IoDataObj
    {
        public IoDataObj(Dictionary<string, object> dic)
        {
            var dic2 = (Dictionary<string, object>)dic["DataConfigModel"];

            this.Name = (string)dic["Name"];
            var TAG = this.Name.Split('.');
            var GPNAME = new string[TAG.Length - 1];
            Array.Copy(TAG, 0, GPNAME, 0, GPNAME.Length);
            // Group name is every dot segment except the last, but a name with exactly two
            // segments gets an empty group. So "A.B.C" gives "A.B", "A.B" gives "", and "A" also
            // gives "" because no segments are joined.
            this.GroupName = TAG.Length.Equals(2) ? "" : string.Join(".", GPNAME);
            this.Workflow = (string)dic["Workflow"];
            this.AddressHex = (string)dic2["AddressHex"];
            // Numbers go through Convert.ToUInt16 before the enum cast, so boxed numbers of any
            // numeric type or numeric strings are accepted.
            this.DeviceType = (DEVICE)Convert.ToUInt16(dic2["DeviceType"]);
            this.DataFormat = (eDataFormat)Convert.ToUInt16(dic2["DataFormat"]);
            this.AddressDec = Convert.ToInt64(dic2["AddressDec"]);
            this.Size = Convert.ToInt64(dic2["Size"]);
            // The value is parsed from its string form, so both a boxed bool and the text "true"
            // or "True" work.
            this.IsOwnerTag = bool.Parse(dic2["IsOwnerTag"].ToString());
            this.IsPolling = bool.Parse(dic2["IsPolling"].ToString());
            this.IsAsynchronous = bool.Parse(dic2["IsAsynchronous"].ToString());
        }

        public bool IsBitTag
        {
            get
            {
                return this.DeviceType.Equals(DEVICE.B);
            }
        }
        public string Name { get; private set; }
        public string GroupName { get; private set; }
        public string Workflow { get; private set; }
        public string AddressHex { get; private set; }
        public long AddressDec { get; private set; }
        public long Size { get; private set; }
        public bool IsOwnerTag { get; private set; }
        public bool IsPolling { get; private set; }
        public bool IsAsynchronous { get; private set; }
        public DEVICE DeviceType { get; private set; }
        public eDataFormat DataFormat { get; private set; }
    }
}
