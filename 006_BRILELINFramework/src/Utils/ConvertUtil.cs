/*
 * A BinaryFormatter round trip between objects and byte arrays that swallows every exception:
 * ToByteArray returns null and ToObject<T> returns default(T) when anything fails.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BRILELIN.ActivityLibrary;

namespace BRILELIN.Framework.Utils
{
    static class ConvertUtil
    {
        /// <summary>
        /// 입력한 개체를 바이트 배열로 변환합니다.
        /// </summary>
        public static byte[] ToByteArray(object data)
        {
            try
            {
                using ( var memStream = new MemoryStream())
                {
                    var binFormatter = new BinaryFormatter();
                    binFormatter.Serialize(memStream, data);
                    return memStream.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }            
        }
        

        public static T ToObject<T>(byte[] buffer)
        {
            try
            {
                using (var memStream = new MemoryStream())
                {
                    var binFormatter = new BinaryFormatter();
                    // A null buffer, bytes that do not deserialize, or a result of another type
                    // all end in default(T). For T = int that is 0, which cannot be told apart
                    // from a stored 0.
                    memStream.Write(buffer, 0, buffer.Length);

                    memStream.Seek(0, SeekOrigin.Begin);
                    return (T)binFormatter.Deserialize(memStream);
                }
            }
            catch (Exception)
            {             
                return default(T);
            }
        }
    }
}
