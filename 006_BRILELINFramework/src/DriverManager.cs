/*
 * Keeps a registry of driver wrappers keyed by name, starts and stops them as a group, and
 * forwards lookups and sends by name. Add wraps an IDriver in a DriverWapper, sets its name and
 * logging settings, and subscribes the manager's relay handlers to the wrapper's four events.
 * Remove stops the wrapper and unsubscribes those handlers before dropping it. Each relay raises
 * the manager event of the same name, so subscribers get every registered driver's traffic through
 * one object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRILELIN.Framework.Driver;

namespace BRILELIN.Framework
{
    [Serializable]
    class DriverManager
    {
        private Dictionary<string, DriverWapper> m_DriverList;

        public DriverManager()
        {
            m_DriverList = new Dictionary<string, DriverWapper>();
        }        

        public event DriverWapper.ConnectionChangeEventHandler Connected;
        public event DriverWapper.ConnectionChangeEventHandler Disconnected;
        public event DriverWapper.MessageReceivedHandler MessageReceived;
        public event DriverWapper.LogEventHandler LogEvent;

        public void Start()
        {
            foreach (var item in m_DriverList.Values) {
                item.Start();
            }
        }

        public void Stop()
        {
            foreach (var item in m_DriverList.Values) {
                item.Stop();
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the name is already registered. Otherwise the
        /// wrapper is stored before its events are wired. The driver is not started here; that
        /// waits for Start.
        /// </summary>
        public bool Add(string driverName, string driverFileName, IDriver driver, string logPath, bool isHourlyLog, int logBackupDays)
        {
            if (m_DriverList.ContainsKey(driverName)) return false;

            var drv = new DriverWapper(driver);
            drv.Name = driverName;
            drv.DriverFileName = driverFileName;
            drv.LogPath = logPath;
            drv.IsHourlyLog = isHourlyLog;
            drv.LogBackupDays = logBackupDays;

            m_DriverList.Add(driverName, drv);
            drv.Connected += new DriverWapper.ConnectionChangeEventHandler(drv_Connected);
            drv.Disconnected += new DriverWapper.ConnectionChangeEventHandler(drv_Disconnected);
            drv.MessageReceived += new DriverWapper.MessageReceivedHandler(drv_MessageReceived);
            drv.LogEvent += new DriverWapper.LogEventHandler(drv_LogEvent);

            return true;
        }

        /// <summary>
        /// Unknown names are ignored. Each -= builds a new delegate, which still removes the
        /// earlier subscription because delegate equality compares target and method.
        /// </summary>
        public void Remove(string driverName)
        {
            if (m_DriverList.ContainsKey(driverName))
            {
                var drv = m_DriverList[driverName];
                drv.Stop();
                drv.Connected -= new DriverWapper.ConnectionChangeEventHandler(drv_Connected);
                drv.Disconnected -= new DriverWapper.ConnectionChangeEventHandler(drv_Disconnected);
                drv.MessageReceived -= new DriverWapper.MessageReceivedHandler(drv_MessageReceived);
                drv.LogEvent -= new DriverWapper.LogEventHandler(drv_LogEvent);

                m_DriverList.Remove(driverName);
            }
        }
        public IList<string> GetDriverNameList()
        {
            // Names containing "_GEM" are hidden from the list, e.g. {"PLC1", "EQ_GEM"} yields
            // {"PLC1"}. Those entries stay registered and can still be reached by exact name.
            return m_DriverList.Keys.ToList().Where(name => !name.Contains("_GEM")).ToList();
        }
        public eDriverType GetDriverType(string driverName)
        {
            // Unlike the other lookups, this does not check the name first, so an unknown name
            // makes the dictionary indexer throw KeyNotFoundException.
            return m_DriverList[ driverName ].DriverType;
        }
        
        public IDriver _GetDriver(string driverName)
        {
            if (!m_DriverList.ContainsKey(driverName)) return null;
            return m_DriverList[driverName]._GetDriver();
        }

        public bool SendData(string driverName, object data)
        {
            // Returns false for an unknown name, so the wrapper is only asked to send when it
            // exists. Otherwise the result is the wrapper's own.
            return m_DriverList.ContainsKey(driverName) && m_DriverList[driverName].SendData(data);                
        }

        /// <summary>
        /// Each relay raises the event only when the manager has subscribers, passing the wrapper's
        /// arguments unchanged.
        /// </summary>
        void drv_Connected(string driverName, string driverFileName)
        {
            if (Connected != null) Connected(driverName, driverFileName);
        }

        void drv_Disconnected(string driverName, string driverFileName)
        {
            if (Disconnected != null) Disconnected(driverName, driverFileName);
        }

        void drv_MessageReceived(string driverName, string driverFileName, string messageName, object messageData)
        {
            if (MessageReceived != null) MessageReceived(driverName, driverFileName, messageName, messageData);
        }

        void drv_LogEvent(string driverName, string log)
        {
            if (LogEvent != null) LogEvent(driverName, log);
        }
    }
}
