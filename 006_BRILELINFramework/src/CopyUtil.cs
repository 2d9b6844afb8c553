/*
 * Makes an independent copy of an object graph by binary-serializing it into memory and reading it
 * back; every object in the graph must be serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BRILELIN.Framework
{
    internal static class CopyUtil
    {
        internal static T DeepCopy<T>(object o)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(memory, o);
                memory.Position = 0;
                return (T)formatter.Deserialize(memory);
            }
        }
    }
}
