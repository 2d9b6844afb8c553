/*
 * Names the two connection modes, Active and Passive, as a public enum.
 */
namespace SELTEVIA.Hsms
{
    public enum ConnectMode
    {
        Active,
        Passive
    }
}
