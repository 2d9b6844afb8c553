/*
 * Filters a shared tag list for callers: by owner flag, by device type and polling flag in address
 * order, and for word tags that share an owner's parent name. T is the element type the results
 * are cast to. GetTagItemList casts through object, so a tag that is not a T throws
 * InvalidCastException while the list is built.
 */
using SELTEVIA.MelsecQ.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELTEVIA.IO.MelsecQ.Utils
{
    public static class TagItemSelector<T>
    {
        #region [ all item list.. ]

        public static List<TagBase> GetOwnerTagTagItemList(List<TagBase>tags )
        {
            return tags.Where((a) => a.IsOwnerTag).ToList();
        }

        public static List<T> GetTagItemList(List<TagBase> tags, DEVICE type , bool isPolling)
        {
            // Sorted by AddressDec, so callers get ascending addresses; no match returns an empty
            // list.
            return tags.Where((a) => a.IsPolling.Equals(isPolling) 
                                  && a.DeviceType.Equals(type))
                       .OrderBy((a) => a.AddressDec).ToList()
                       .ConvertAll<T>((a) => (T)(object)a);
        }

        public static List<T> GetTagItemList4B(List<TagBase> tags, bool isPolling)
        {
            return GetTagItemList(tags, DEVICE.B, isPolling);
        }

        public static List<T> GetTagItemList4W(List<TagBase> tags, bool isPolling)
        {
            return GetTagItemList(tags, DEVICE.W, isPolling);
        }

        public static List<T> GetTagItemList4D(List<TagBase> tags, bool isPolling)
        {
            return GetTagItemList(tags, DEVICE.D, isPolling);
        }

        public static List<T> GetTagItemList4ZR(List<TagBase> tags, bool isPolling)
        {
            return GetTagItemList(tags, DEVICE.ZR, isPolling);
        }
        
        public static Dictionary<string, List<WordTag>> GetRelWordTagList(string ownerTagName, List<TagBase> tags)
        {
            var result = new Dictionary<string, List<WordTag>>();
            // Both names go through ToParentName, so non-polling word tags whose parent name
            // matches the owner's are collected.
            var list = TagItemSelector<WordTag>.GetWordTagList(tags, false).Where(a => TagNameConverter.ToParentName(a.Name).Equals(TagNameConverter.ToParentName(ownerTagName))).ToList();

            foreach (var relTag in list)
            {
                if (!result.ContainsKey(relTag.Name))
                {
                    result.Add(relTag.Name, new List<WordTag>());
                }

                result[relTag.Name].Add(relTag);
                // Tags with the same name share one list, which is sorted again by AddressDec
                // after each add, so each list ends up in address order.
                result[relTag.Name] = result[relTag.Name].OrderBy((a) => a.AddressDec).ToList();
            }

            return result;
        }


        /// <summary>
        /// ĆľĽ­ŔÇ ŔâŔ¸·Î ±¸ĽşµÇ´Â TagItem Ĺ¬·ˇ˝ş List şŻČŻ
        /// </summary>
        /// <returns></returns>
        public static List<WordTag> GetWordTagList(List<TagBase> tags , bool isPolling)
        {
            // Every tag that is not of device type B is cast with as, so a tag that is not a
            // WordTag becomes a null entry rather than raising an exception.
            return tags.Where((a) => a.IsPolling.Equals(isPolling)
                                  && !a.DeviceType.Equals(DEVICE.B))
                       .ToList().ConvertAll<WordTag>((a) => a as WordTag);
        }
        #endregion
    }
}
