/*
 * Small data holders for the PLC layer. LogArgs stamps a log entry with its creation time.
 * CommandOrder pairs a device name, start address and point count with the byte command built for
 * them.
 */
using SELTEVIA.MelsecQ.Utils;
using System;
using System.Xml.Serialization;

namespace SELTEVIA.MelsecQ.Model
{
    class LogArgs
    {
        public LogArgs(eLogLevel lv, string msgName ,string log)
        {
            // Captured once at construction, in local time with milliseconds, as text.
            this.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            this.LogLevel = lv;
            this.Log = log;
            this.MessageName = msgName;
        }
        public string CreateTime { get; private set; }
        public eLogLevel LogLevel { get; private set; }
        public string MessageName { get; private set; }
        public string Log { get; private set; }
    }

    [Serializable()]
    class CommandOrder
    {
        public CommandOrder(string device, int startAddress, int devivePoint, byte[] command)
        {
            this.Device = device;
            this.DevicePoint = devivePoint;
            this.StartAddress = startAddress;
            this.Command = command;
        }
        public int DevicePoint { get; private set; }
        public int StartAddress { get; private set; }
        public string Device { get; private set; }
        /// <summary>
        /// The only settable member, so the command bytes can be replaced after construction.
        /// </summary>
        public byte[] Command { get; set; }
    }
}
