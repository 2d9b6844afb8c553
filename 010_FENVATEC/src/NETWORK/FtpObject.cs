/*
 * Common data for FTP listing entries (name, parent path, timestamp) and conversion into a
 * WinForms TreeNode hierarchy that mirrors what directories have loaded into Childs.
 */
using System;
using System.Windows.Forms;
using FENVATEC.Extensions;

namespace FENVATEC.NETWORK
{   
    public class FtpObject
    {
        public string Name { get; set; } = string.Empty;

        public string Path { get; set; } = string.Empty;

        /// <summary>
        /// Path "/a" and Name "b" give "/a/b"; empty Path and Name give "/".
        /// </summary>
        public string FullName => Path + "/" + Name;

        public DateTime CreateDateTime { get; set; } = DateTime.MinValue;

        public TreeNode GetTreeNode()
        {
            TreeNode node = null;

            node = new TreeNode(Name, 0, 0);
            node.Tag = this;

            // Exact type match: only FtpDirectory nodes switch image index and recurse, covering
            // just the Childs already filled by GetChilds.
            if (this.GetType() == typeof(FtpDirectory))
            {
                node.ImageIndex = 1;

                FtpDirectory ftpDirectory = this as FtpDirectory;
                foreach (FtpObject ftpFile in ftpDirectory.Childs)
                {
                    node.Nodes.Add(ftpFile.GetTreeNode());
                }
            }

            return node;
        }

        public void Refresh(FtpClient ftpClient, int depth = 0)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
