/*
 * A serializable description of one collection event: its ID, name, description, enable flag and
 * the report IDs linked to it. DeepCopy delegates to CopyUtil.
 */
using System;
using System.Collections.Generic;


namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    public class CEIDInfo
    {
        public CEIDInfo()
        {
            RPTIDList = new List<string>();
        }

        /// <summary>
        /// The name starts equal to the ID, the event starts enabled, and the given report IDs are
        /// copied into a new list.
        /// </summary>
        public CEIDInfo(string ceid, params string[] rptids)
        {
            this.ID = ceid;
            this.Name = ceid;
            this.Enable = true;
            this.RPTIDList = new List<string>();
            this.RPTIDList.AddRange(rptids);
        }

        public string ID{get;set;}
        public string Name { get; set; }
        public string Description{get;set;}
        public bool Enable { get; set; }
        public List<string> RPTIDList { get; private set; }

        public CEIDInfo DeepCopy()
        {
            return CopyUtil<CEIDInfo>.DeepCopy(this);
        }
    }
}
