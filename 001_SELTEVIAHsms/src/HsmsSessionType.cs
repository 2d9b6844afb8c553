/*
 * Session type codes: Data 0, SelectReq to RejectReq 1 to 7, SeparateReq 9, None 0x99.
 */
namespace SELTEVIA.Hsms
{
    internal enum HsmsSessionType
    {
        Data,
        SelectReq,
        SelectRsp,
        DeselectReq,
        DeselectRsp,
        LinktestReq,
        LinktestRsp,
        RejectReq,
        SeparateReq   = 0x09,
        None          = 0x99
    }
}
