namespace BRILELIN.Framework.Driver
{
    /// <summary>
    /// Interface Driver
    /// </summary>
    public interface IDriver
    {
        #region events
        /// <summary>
        /// driver connected event
        /// </summary>
        event IConnectionChangeEventHandler ConnectedEvent;

        /// <summary>
        /// driver disconnected event
        /// </summary>
        event IConnectionChangeEventHandler DisconnectedEvent;

        /// <summary>
        /// receiving Data event
        /// </summary>
        event IDataReceivedEventHandler DataReceivedEvent;

        /// <summary>
        /// generate Log event
        /// </summary>
        event ILogEventHandler LogEvent;
        #endregion

        #region Method
        /// <summary>
        /// Initialize
        /// </summary>
        bool Initialize();

        /// <summary>
        /// Terminate
        /// </summary>
        bool Terminate();

        /// <summary>
        /// Send the data
        /// </summary>
        bool SendData(object data);

        /// <summary>
        /// get the specific data
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        object GetData(object key);

        /// <summary>
        /// Get the driver type(SECS, Tibrv, Wcf, Etc...)
        /// </summary>
        /// <returns></returns>
        eDriverType GetDriverType();

        /// <summary>
        /// Get the receive message
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        object GetMessage(string name);

        /// <summary>
        /// Get driver object
        /// </summary>
        /// <returns></returns>
        object GetDriverObject();
        #endregion
    }

    /// <summary>
    /// Driver type
    /// </summary>
    public enum eDriverType
    {
        /// <summary>
        /// SECS
        /// </summary>
        SECS = 1,

        /// <summary>
        /// Tibco
        /// </summary>
        TIBRV = 2,

        /// <summary>
        /// WCF
        /// </summary>
        WCF = 3,

        /// <summary>
        /// Etc
        /// </summary>
        ETC = 100,

    }

    /// <summary>
    /// Log level enumeration
    /// </summary>
    public enum eLogLevel
    {
        /// <summary>
        /// Debug
        /// </summary>
        Debug,

        /// <summary>
        /// Information
        /// </summary>
        Info,

        /// <summary>
        /// Warning
        /// </summary>
        Warn,

        /// <summary>
        /// Error
        /// </summary>
        Error
    }
}
