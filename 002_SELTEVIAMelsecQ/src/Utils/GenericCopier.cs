/*
 * Clones an object graph by serializing it with BinaryFormatter into memory and reading it back as
 * T, so every type in the graph must be serializable.
 */
namespace SELTEVIA.MelsecQ.Utils
{
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    public static class GenericCopier<T>
    {
        // Methods
        public static T DeepCopy(object objectToCopy)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, objectToCopy);
                stream.Seek(0L, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
