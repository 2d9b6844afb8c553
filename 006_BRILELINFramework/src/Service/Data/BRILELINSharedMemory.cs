/*
 * Keeps a static registry of named SharedMemoryMap objects. A name must be registered with
 * CreateOrOpen before READ or WRITE, which throw for unknown names. Dispose terminates maps and
 * drops them from the registry. READ, WRITE and the single-name Dispose hold the registry's lock
 * while they work.
 */
using System;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;
using System.IO;
using System.Reflection;

namespace BRILELIN.Framework.Service.Data
{
    public static class BRILELINSharedMemory
    {
        private static Dictionary<string, SharedMemoryMap> dic = new Dictionary<string, SharedMemoryMap>();

        /// <summary>
        /// Throws when the name is already registered, so each name maps to one SharedMemoryMap;
        /// capacity defaults to 4096 and is passed to its constructor unchanged.
        /// </summary>
        public static void CreateOrOpen(string mapName, uint capacity = 4096)
        {
            if (dic.ContainsKey(mapName))
                throw new Exception(string.Format("All Ready Exist Memory Mapped File {0}...", mapName));

            dic.Add(mapName, new SharedMemoryMap(mapName, capacity));
        }

        public static T READ<T>(string mapName)
        {
            lock (dic)
            {
                if (!dic.ContainsKey(mapName))
                    throw new Exception(string.Format("Not Opened Memory Mapped File {0}", mapName));

                return (T)dic[mapName].GetData<T>();
            }
        }

        public static void WRITE(string mapName, object data)
        {
            lock (dic)
            {
                if (!dic.ContainsKey(mapName))
                    throw new Exception(string.Format("Not Opened Memory Mapped File {0}", mapName));

                dic[mapName].SetData(data);
            }
        }

        public static bool ContainMMF(string mapName)
        {
            return dic.ContainsKey(mapName);
        }

        private static bool CanUse(object obj)
        {
            return obj is System.Runtime.Serialization.ISerializable ||
                   Attribute.IsDefined(obj.GetType(), typeof(SerializableAttribute));
        }

        private static bool CanUse(System.Type type)
        {
            return Attribute.IsDefined(type, typeof(SerializableAttribute));
        }

        /// <summary>
        /// Terminates every map before clearing, so afterwards any name can be registered again.
        /// </summary>
        public static void Dispose()
        {
            foreach (SharedMemoryMap m in dic.Values)
                m.Terminate();

            dic.Clear();
        }

        /// <summary>
        /// An unregistered name is ignored rather than raising an error.
        /// </summary>
        public static void Dispose(string mapName)
        {
            lock (dic)
            {
                if (dic.ContainsKey(mapName))
                {
                    dic[mapName].Terminate();
                    dic.Remove(mapName);
                }
            }
        }
    }
}
