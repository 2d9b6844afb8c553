namespace SELTEVIA.Hsms
{
    /// <summary>
    /// HSMS의 SELECT 과정에서 응답해줄 상태 값
    /// </summary>
    internal enum HsmsSelectStatus
    {
        /// <summary>
        /// Communication Established. If successful communications are established, this is returned.
        /// </summary>
        CommunicationEstablished,

        /// <summary>
        /// Communication Already Active. If the entity is already selected temporarily set up to talk with another entitiy
        /// </summary>
        CommunicationAlreadyActive,

        /// <summary>
        /// Connection Not Ready. If the entity is not ready to communicate, either because no process program is loaded in the currently active station, or because it is unable to support another connection.
        /// </summary>
        ConnectionNotReady,

        /// <summary>
        /// Connection Exhaust. If the entity has completed its connection manufacturing limit of remote and local connections.
        /// </summary>
        ConnectExhaust,
    }
}
