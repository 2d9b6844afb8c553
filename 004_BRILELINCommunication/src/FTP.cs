/*
 * Declares an empty FTP class with no fields, methods or behavior.
 */
namespace BRILELIN.Communication
{
    public class FTP
    {
    }
}
