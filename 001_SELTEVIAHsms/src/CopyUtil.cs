/*
 * Makes an independent copy of an object graph by serializing it with BinaryFormatter into memory
 * and reading it back as T. Every object in the graph must be serializable, and the result must be
 * castable to T.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml.Serialization;

namespace SELTEVIA.Hsms
{
    internal static class CopyUtil
    {
        internal static T DeepCopy<T>(object o)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, o);
                ms.Position = 0;  // Frequently Forgotten
                T dest = (T)bf.Deserialize(ms);

                return dest;
            }
        }
    }
}
