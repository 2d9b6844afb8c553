/*
    TIB/Rendezvous
    ▷ Transport 방식
    ① Distributed Messaging (==UDP Protocol)
    메시지는 단 한번만 보냅니다. 따라서 손실이 있을 수 있습니다
    ② Reliable Messaging
    받았는지 여부를 한번씩 확인하는 형식으로 UDP Protocol입니다
    ③ Certified Delivery Messaging
    받았는지 여부를 바로 확인합니다
    확인하다가 Error가 발생되면 통보를 받아 확인할 수도 있습니다
 */
namespace FENVATEC.TIB
{
    /// <summary>
    /// Delivery modes; the numbers are fixed and start at 1, so the default zero names no mode.
    /// </summary>
    public enum TransportType
    {
        Reliable = 1,
        Certiry = 2,
        Distributed = 3
    }
}
