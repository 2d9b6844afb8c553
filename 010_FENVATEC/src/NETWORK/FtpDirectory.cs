/*
 * Directory entry that loads its own contents through an FtpClient into Childs, recursing into
 * subdirectories down to a given depth.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace FENVATEC.NETWORK
{
    public class FtpDirectory : FtpObject
    {
        public List<FtpObject> Childs { get; set; } = new List<FtpObject>();
        public FtpObject[] GetChilds(FtpClient ftpClient, int depth = 0)
        {
            try
            {
                List<FtpObject> arrChilds = new List<FtpObject>();
                // Negative depth returns an empty array and leaves Childs untouched; depth 0 lists
                // one level, depth 1 also fills each subdirectory's Childs.
                if (depth < 0)
                    return arrChilds.ToArray();

                foreach (FtpObject obj in ftpClient.GetFtpObjects(this.FullName))
                {
                    // Children take this FullName as Path, so /a plus child b gives /a/b.
                    obj.Path = FullName;
                    
                    arrChilds.Add(obj);

                    FtpDirectory ftpDirectory = obj as FtpDirectory;
                    if (ftpDirectory != null && depth > 0)
                        ftpDirectory.GetChilds(ftpClient, depth - 1);
                }

                // Childs is replaced only after the whole listing succeeded.
                this.Childs.Clear();
                this.Childs.AddRange(arrChilds.ToArray());

                return this.Childs.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
