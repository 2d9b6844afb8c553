/*
 * Makes a deep copy by writing the object with a DataContractSerializer into a memory stream,
 * rewinding it, and reading the result back as T.
 */
namespace BRILELIN.Framework
{
    using System.IO;
    using System.Runtime.Serialization;

    internal static class CopyUtil<T>
    {
        public static T DeepCopy(object o)
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new DataContractSerializer(o.GetType(), null, int.MaxValue, false, true, null);
                formatter.WriteObject(stream, o);
                stream.Position = 0;
                return (T)formatter.ReadObject(stream);
            }
        }
    }
}
