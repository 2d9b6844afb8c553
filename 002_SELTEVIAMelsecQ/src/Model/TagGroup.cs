/*
 * An ordered list of tags that also indexes them by name and keeps an AddressCollection spanning
 * them. Add keeps the list, the dictionary and Address in step. UpdataData splits one byte buffer
 * across the tags in list order, Size * 2 bytes each, and GetBytes joins their value bytes in the
 * same order.
 */
using SELTEVIA.IO.MelsecQ.Utils;
using SELTEVIA.MelsecQ.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELTEVIA.MelsecQ.Model
{
    [Serializable]
    public class TagGroup : List<TagBase>
    {
        string name = "";
        Dictionary<string, TagBase> dic = new Dictionary<string, TagBase>();
      
        public TagGroup(string name)
        {
            this.name = name;
        }

        public bool ContainsKey(string key)
        {
            return dic.ContainsKey(key);
        }

        /// <summary>
        /// This hides List.Add rather than overriding it. Adding through a List&lt;TagBase&gt;
        /// reference, AddRange or Insert therefore skips the name check, the dictionary and the
        /// Address update.
        /// </summary>
        public void Add(TagBase tag)
        {
            // The names already in the dictionary go to Verify.IsExist with an "already exist"
            // message before anything is stored.
            Verify.IsExist(dic.Keys.ToList(), tag.Name, string.Format("[{0}] Alredy Exist in Tag Configuration", tag.Name));
            dic.Add(tag.Name, tag);
            base.Add(tag);
            // Address is rebuilt after every add from the first tag's address and the last tag's
            // address and size. This follows insertion order, not the smallest and largest
            // addresses.
            Address = new AddressCollection(base[0].AddressDec, base[this.Count() - 1].AddressDec, base[this.Count() - 1].Size);
        }

        public List<string> TagNames()
        {
            return this.Select(a => TagNameConverter.ToShortName(a.Name)).ToList();
        }

        public AddressCollection Address
        {
            get;
            set;
        }
        
        /// <summary>
        /// Returns the word after the last tag in hex; a last tag at 0x0100 with size 2 gives
        /// "0102". An empty group throws from the indexer.
        /// </summary>
        public string GetNextAddress()
        {
            var last = base[this.Count() - 1];
            return (last.AddressDec + last.Size).ToString("X4");
        }

        public TagBase this[string tag]
        {
            get
            {
                // An unknown name throws KeyNotFoundException, so callers can check with
                // ContainsKey first.
                return dic[tag];
            }
        }

        /// <summary>
        /// Pure Data Value's ByteArr
        /// </summary>
        public byte[] GetBytes()
        {
            List<byte> ret = new List<byte>();
            foreach(var tag in this)
            {
                ret.AddRange(tag.Values.Bytes);
            }
            return ret.ToArray();
        }

        public void UpdataData(byte[] data)
        {
            int tmp = 0;
            for (int i = 0; i < this.Count(); i++)
            {
                int tmpSize = base[i].Size;
                // With tag sizes 1 and 2, the tags take bytes 0-1 and 2-5. A buffer shorter than
                // the total makes Array.Copy throw.
                byte[] update = new byte[tmpSize * 2];                
                Array.Copy(data, tmp, update, 0, update.Length);
                base[i].Values.UpdateValue(update);
                tmp += update.Length;
            }
        }

        public string Name
        {
            get { return name; }
        }

        public TagBase[] Tags
        {
            // Returns a copy, so changing the array does not change the group.
            get { return this.ToArray(); }
        }
    }
}
