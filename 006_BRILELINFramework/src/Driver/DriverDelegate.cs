using BRILELIN.Framework.Service.OPC;

namespace BRILELIN.Framework.Driver
{
    /// <summary>
    /// Connection status change event delegate
    /// </summary>
    public delegate void IConnectionChangeEventHandler();

    /// <summary>
    /// Receive data event delegate
    /// </summary>
    /// <param name="messageName"></param>
    /// <param name="data"></param>
    public delegate void IDataReceivedEventHandler(string messageName, object data);

    /// <summary>
    /// Log event delegate
    /// </summary>
    /// <param name="level"></param>
    /// <param name="log"></param>
    /// <param name="writeDriverLog"></param>
    public delegate void ILogEventHandler(eLogLevel level, string log, bool writeDriverLog = true);
}
