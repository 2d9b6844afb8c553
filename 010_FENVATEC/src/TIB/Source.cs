/*
 * Holds timeout messages for send-request and send-reply operations as named string constants.
 */
namespace FENVATEC.TIB
{
    public static class Source
    {
        public const string S10001 = "SendRequest Timeout: SendReply 메시지를 지정된 시간내에 전송하지 못하였습니다";
        public const string S10002 = "SendReply Timeout: SendReply 메시지를 지정된 시간내에 수신하지 못하였습니다";
    }
}
