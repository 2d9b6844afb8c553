/*
 * Holds the presentation type; Secs2, value zero, is its only member.
 */
namespace SELTEVIA.Hsms
{
    internal enum HsmsPresentationType
    {
        Secs2 = 0x00,
    }
}
