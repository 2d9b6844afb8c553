/*
 * Listing entry for a file, adding its byte Length, which defaults to 0.
 */
namespace FENVATEC.NETWORK
{
    public class FtpFile : FtpObject
    {
        public long Length { get; set; } = 0;

        public FtpFile()
        {
        }

        public FtpFile(string name, long length)
        {
            this.Name = name;
            this.Length = length;
        }
    }
}
