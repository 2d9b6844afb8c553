/*
 * Keeps a string-keyed dictionary of arbitrary values and saves it to a file or loads it from one
 * with BinaryFormatter. Backup writes the whole DataList to the given path. Restore reads the file
 * back and swaps in the result only when the file exists and holds a Dictionary<string, object>.
 * In any other case the current DataList is left as it was.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using BRILELIN.Framework.Driver;

namespace BRILELIN.Framework
{
    internal class BackupData
    {
        /// <summary>
        /// Every value stored here must be serializable by BinaryFormatter, or Backup throws.
        /// </summary>
        public Dictionary<string, object> DataList;

        public BackupData()
        {
            DataList = new Dictionary<string, object>();
        }
        
        public bool Backup(string path)
        {
            SaveData(this.DataList, path);

            return true;
        }

        /// <summary>
        /// Restore
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Restore(string path)
        {
            // The as-cast gives null both for a missing file and for a file holding another type,
            // so both cases return false.
            Dictionary<string, object> restored = ReadData(path) as Dictionary<string, object>;

            if (restored != null)
            {
                this.DataList = restored;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="path"></param>
        private void SaveData(object obj, string path)
        {
            // FileMode.Create truncates any existing file, so each backup replaces the previous
            // one.
            Stream stream = File.Open(path, FileMode.Create, FileAccess.ReadWrite);
            BinaryFormatter binaryFormatter = new BinaryFormatter();

            binaryFormatter.Serialize(stream, obj);

            stream.Close();

            stream = null;
            binaryFormatter = null;
        }

        /// <summary>
        /// De-serialzie
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private object ReadData(string path)
        {
            // A missing file returns null instead of throwing, and Restore treats that as a failed
            // restore.
            if (File.Exists(path) == false)
            {
                return null;
            }

            Stream stream = File.Open(path, FileMode.Open, FileAccess.Read);
            BinaryFormatter binaryFormatter = new BinaryFormatter();

            //  De-serialise.
            object deserializeData = binaryFormatter.Deserialize(stream);

            //  Close the stream.
            stream.Close();

            stream = null;
            binaryFormatter = null;

            return deserializeData;
        }
    }

    enum ConStateType
    {
        EQ_STATE,
        CTRL_MODE,
    }
}
