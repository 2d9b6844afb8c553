/*
 * Reason codes numbered upward from 1: STypeNotSupported 1 through EntityNotSelected 4.
 */
namespace SELTEVIA.Hsms
{
    internal enum HsmsReasonCode
    {
        STypeNotSupported = 1,
        PTypeNotSupported,
        TransactionNotOpen,
        EntityNotSelected
    }
}
