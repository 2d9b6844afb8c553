/*
 * Gives SecsMessageCollection the same CopyUtil.DeepCopy call that SecsMessage uses for one
 * message.
 */
namespace SELTEVIA.Hsms.SECSII
{
    internal static class SecsMessageCollectionExtensions
    {
        internal static SecsMessageCollection DeepCopy(this SecsMessageCollection collection)
        {
            return CopyUtil.DeepCopy<SecsMessageCollection>(collection);
        }
    }
}
