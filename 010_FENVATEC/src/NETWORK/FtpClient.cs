/*
 * Lists and downloads files over FTP, building every request from URI plus a caller path and
 * sending UID/PWD as credentials. GetFtpObjects reads a directory-details listing line by line and
 * turns each line into an FtpDirectory or FtpFile through CreateFtpObject's fixed-column parsing,
 * while GetList returns the raw lines. Download streams one remote file into a local path.
 * Exceptions are rethrown to the caller, and Download logs the source and target first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace FENVATEC.NETWORK
{
    public class FtpClient
    {
        public string URI { get; set; }

        public string UID { get; set; }

        public string PWD { get; set; }

        public FtpClient()
        {
        }

        public FtpClient(string uri, string uid, string pwd)
        {
            URI = uri;
            UID = uid;
            PWD = pwd;
        }

        /// <summary>
        /// Builds a request with a 3000 ms timeout, and the URL needs the ftp scheme for the cast
        /// to yield an FtpWebRequest. An empty UID sends a blank NetworkCredential, otherwise UID
        /// and PWD are sent.
        /// </summary>
        private FtpWebRequest GetFtpWebRequest(string path)
        {
            try
            {
                FtpWebRequest result = WebRequest.Create(path) as FtpWebRequest;
                result.Timeout = 3000;

                if (string.IsNullOrEmpty(UID))
                    result.Credentials = new System.Net.NetworkCredential();
                else
                    result.Credentials = new NetworkCredential(UID, PWD);

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string[] GetList(string path = "")
        {
            StreamReader reader = null;
            try
            {
                List<string> list = new List<string>();
                string url = URI + path;

                FtpWebRequest request = GetFtpWebRequest(url);
                request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                WebResponse response = request.GetResponse();

                reader = new StreamReader(response.GetResponseStream());

                string line = reader.ReadLine();
                // Reading stops at end of stream or at the first empty line, so entries after a
                // blank line are not returned.
                while (!string.IsNullOrEmpty(line))
                {
                    FtpObject ftpObject = CreateFtpObject(line);
                    list.Add(line);

                    line = reader.ReadLine();
                }

                return list.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Same listing request as GetList, but each line is parsed into an FtpDirectory or FtpFile
        /// whose Path is still empty. FtpDirectory.GetChilds fills Path afterwards.
        /// </summary>
        public FtpObject[] GetFtpObjects(string path = "")
        {
            StreamReader reader = null;
            string url = URI + path;

            try
            {
                List<FtpObject> list = new List<FtpObject>();

                FtpWebRequest request = GetFtpWebRequest(url);
                request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                WebResponse response = request.GetResponse();

                reader = new StreamReader(response.GetResponseStream());

                string line = reader.ReadLine();
                while (!string.IsNullOrEmpty(line))
                {
                    FtpObject ftpObject = CreateFtpObject(line);
                    list.Add(ftpObject);

                    line = reader.ReadLine();
                }

                return list.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Returns true on success; every failure is logged and rethrown, so false is never
        /// returned.
        /// </summary>
        public bool Download(string path, string localpath)
        {
            FileStream output = null;
            Stream stream = null;
            try
            {
                string url = URI + path;

                FtpWebRequest request = GetFtpWebRequest(url);
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                WebResponse response = request.GetResponse();

                stream = response.GetResponseStream();

                // The parent folder is created first because FileMode.Create makes or truncates
                // the file but not its folder.
                if (!Directory.Exists(Path.GetDirectoryName(localpath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(localpath));

                // Opening local file for creating and writing.  
                output = new FileStream(localpath, FileMode.Create, FileAccess.Write);

                // Copies in 1024-byte chunks until Read returns 0, writing only readCount bytes of
                // each chunk.
                byte[] localBuffer = new byte[1024];
                int readCount = stream.Read(localBuffer, 0, localBuffer.Length);
                while (readCount > 0)
                {
                    output.Write(localBuffer, 0, readCount);
                    readCount = stream.Read(localBuffer, 0, localBuffer.Length);
                }

                return true;
            }
            catch (Exception ex)
            {
                XLogger.Instance.Error(URI + path + " --> " + localpath);
                throw ex;
            }
            finally
            {
                if (output != null)
                    output.Close();
                if (stream != null)
                    stream.Close();
            }
        }

        //10-01-20  12:13PM       <DIR>          Development Programs
        public FtpObject CreateFtpObject(string value)
        {
            // Parses one fixed-column line; with the example above, characters 0-16 give "10-01-20
            // 12:13PM", 18-28 trim to "<DIR>", 30-37 are blank so length stays 0, and 39 onward
            // gives "Development Programs". A line shorter than 39 characters makes Substring
            // throw.
            try
            {
                string strTime = value.Substring(0, 17).Trim();
                string strDirectory = value.Substring(18, 11).Trim();
                string strLength = value.Substring(30, 8).Trim();
                string strName = value.Substring(39).Trim();

                DateTime createTime = DateTime.MinValue;
                // Parsing follows the current culture; an unparsed time leaves DateTime.MinValue.
                DateTime.TryParse(strTime, out createTime);

                long length = 0;
                long.TryParse(strLength, out length);

                FtpObject ftpObject = null;

                // Only a middle column equal to <DIR>, ignoring case, makes a directory, which
                // keeps no length; every other line becomes a file.
                if (string.Compare(strDirectory, "<DIR>", true) == 0)
                {
                    FtpDirectory ftpDirectory = new FtpDirectory();
                    ftpDirectory.Name = strName;
                    ftpDirectory.CreateDateTime = createTime;

                    ftpObject = ftpDirectory;
                }
                else
                {
                    FtpFile ftpFile = new FtpFile();
                    ftpFile.Name = strName;
                    ftpFile.Length = length;
                    ftpFile.CreateDateTime = createTime;

                    ftpObject = ftpFile;
                }

                return ftpObject;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
