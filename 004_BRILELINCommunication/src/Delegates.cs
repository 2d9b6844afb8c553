using System.Collections.Generic;

namespace BRILELIN.Communication
{
    public delegate void ConnetionStateChangeEventHandler(string name);

    public delegate void MessageReceivedEventHandler(string name, string cmd, Dictionary<string, string> args);

    public delegate void LogEventHandler(string name, string log);

    public delegate void WaitCallBackCountChangedEventHandler(string name, int count);

    /// <summary>
    /// Called once per command sent with a callback: with the reply, or with args null on timeout.
    /// </summary>
    public delegate void CallBackHandler(string name, string cmd, Dictionary<string, string> args);
}
