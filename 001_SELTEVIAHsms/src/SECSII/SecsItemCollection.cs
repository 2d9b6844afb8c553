/*
 * List of SecsItem objects, guarded by a lock, that can also be searched by item name. Each
 * mutator and indexer hides the List<SecsItem> member with new and wraps it in a lock on
 * _syncRoot. That locking applies only when the call goes through a SecsItemCollection reference,
 * because a List<SecsItem> reference reaches the unlocked base members. Setting an index past the
 * end pads the list with nulls, and Clone copies the list item by item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Diagnostics;
using System.Xml.Serialization;

using SELTEVIA.Hsms.SECSII;

namespace SELTEVIA.Hsms.SECSII
{
    [XmlRootAttribute("Items")]
    [Serializable]
    public class SecsItemCollection : List<SecsItem>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _syncRoot = new object();

        public SecsItemCollection()
        {
        }

        public new SecsItem this[int index]
        {
           get
            {
                lock (this._syncRoot)
                {
                    return base[index];
                }
            }
           set
           {
               lock (this._syncRoot)
               {
                   // Writing beyond the end pads with null entries and then appends. With Count 2,
                   // setting index 5 adds nulls at 2, 3 and 4 and puts the value at 5. Add takes
                   // the same lock again, which Monitor allows on the same thread.
                   if(this.Count <= index)
                   {
                       for(int i = this.Count; i < index; i++)
                       {
                           base.Add(null);
                       }
                       this.Add(value);
                   }
                   else
                   {
                       base[index] = value;
                   }
               }
           }
        }

        public SecsItem this[string itemName]
        {
            get
            {
                lock (this._syncRoot)
                {
                    // Returns the first item with that name, or null when none matches.
                    return this.Where(a => a.Name.Equals(itemName)).FirstOrDefault();
                }
            }
        }

        #region Methods

        public new void Insert(int index, SecsItem item)
        {
            lock (this._syncRoot)
            {
                base.Insert(index, item);
            }
        }

        public new SecsItem Add(SecsItem secsItem)
        {
            lock (this._syncRoot)
            {
                base.Add(secsItem);

                return secsItem;
            }
        }

        public SecsItem Add(ItemFormatCode format)
        {
            return this.Add(new SecsItem(format));
        }

        public SecsItem Add(ItemFormatCode format, int count, object value = null)
        {
            return this.Add(new SecsItem(format, count, value));
        }

        public new void Remove(SecsItem item)
        {
            lock (this._syncRoot)
            {
                base.Remove(item);
            }
        }

        public new void Clear()
        {
            lock (this._syncRoot)
            {
                base.Clear();
            }
        }

        public bool Contains(string itemName)
        {
            lock (this._syncRoot)
            {
                // ToList takes a snapshot of the items before the name filter runs.
                return this.ToList().Where(a => a.Name.Equals(itemName)).Count() > 0;
            }
        }

        public SecsItemCollection Clone()
        {
            lock (this._syncRoot)
            {
                SecsItemCollection collection = new SecsItemCollection();

                try
                {
                    for (int i = 0; i < this.Count; i++)
                    {
                        // The new collection holds what each item's Clone returns, not the
                        // references held by this one.
                        collection.Add(this[i].Clone());
                    }

                    return collection;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Left as the base hash so it stays consistent with Equals. For a non-null argument,
        /// Equals reduces to reference identity, because List&lt;T&gt; does not override Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            try
            {
                if (obj == null)
                    return obj == null ? true : false;

                if (typeof(SecsItemCollection) == obj.GetType())
                {
                    SecsItemCollection other = obj as SecsItemCollection;

                    if (object.ReferenceEquals(this, other))
                        return true;
                }

                return base.Equals(obj);
            }
            catch { throw; }
        }

        #endregion
    }
}
