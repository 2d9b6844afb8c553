/*
 * Acts as a GEM layer over a SECS driver: it implements IDriver itself, listens to the wrapped
 * driver's connection and data events, and tracks the host control state. Received Stream 1 and
 * Stream 2 messages move the online/offline state and drive the initialization sequence run by
 * InitHelper, while replies and sends go through SendHelper. Stream 6 event reports (S6F11) and
 * trace data (S6F1) are decoded against the event, report, variable and trace lists in
 * GEMSettings. The decoded data is raised through DataReceivedEvent under keys such as "CEID=100"
 * or "TRID=1". CollectionEventData holds one decoded event report and offers lookups by position,
 * by variable ID, and by report ID with index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRILELIN.Framework.Driver;
using SELTEVIA.Hsms.SECSII;

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    class GEMService : IDriver, IGEMService
    {
        #region IDriver 인터페이스
        public event IConnectionChangeEventHandler ConnectedEvent;
        public event IConnectionChangeEventHandler DisconnectedEvent;
        public event IDataReceivedEventHandler DataReceivedEvent;
        public event ILogEventHandler LogEvent;

        /// <summary>
        /// Each helper is built with a reference to this instance, and sending, tracing and the
        /// initialization sequence are handed to them.
        /// </summary>
        SendHelper sendHelper;
        TraceHelper traceHelper;
        InitHelper initHelper;
        GEMSettings gemSetting;

        /// <summary>
        /// The helpers are created before the SECS driver's events are subscribed, so they already
        /// exist when the first connection or data event arrives. Only the connection and data
        /// events of that driver are subscribed.
        /// </summary>
        public GEMService(IDriver secsDrv, GEMSettings gemSetting)
        {
            this.gemSetting = gemSetting;
            this.sendHelper = new SendHelper(this);
            this.traceHelper = new TraceHelper(this);
            this.initHelper = new InitHelper(this);

            ControlState = eControlState.Offline;
            SECSDriver = secsDrv;
            SECSDriver.ConnectedEvent += new IConnectionChangeEventHandler(SECSDriver_ConnectedEvent);
            SECSDriver.DisconnectedEvent += new IConnectionChangeEventHandler(SECSDriver_DisconnectedEvent);
            SECSDriver.DataReceivedEvent += new IDataReceivedEventHandler(SECSDriver_DataReceivedEvent);
        }

        /// <summary>
        /// Swaps the settings used by later parsing and replies. A null value makes
        /// SECSDriver_DataReceivedEvent drop every message until settings are set again.
        /// </summary>
        public void SetGemSetting(GEMSettings gemSetting)
        {
            this.gemSetting = gemSetting;
        }


        /// <summary>
        /// Raises this object's ConnectedEvent and returns true without touching the SECS driver.
        /// </summary>
        public bool Initialize()
        {
            ConnectedEvent();
            return true;
        }

        /// <summary>
        /// Clears the SECSDriver reference before raising DisconnectedEvent. The handlers the
        /// constructor attached to that driver are not removed.
        /// </summary>
        public bool Terminate()
        {
            SECSDriver = null;
            DisconnectedEvent();
            return true;
        }

        /// <summary>
        /// Expects a SecsMessage; any other object makes the cast throw InvalidCastException.
        /// </summary>
        public bool SendData(object data)
        {
            return this.sendHelper.MessageSend((SecsMessage)data);
        }


        private void loggerInfo(string log)
        {
            if (LogEvent != null) LogEvent(eLogLevel.Info, log, true);
        }

        private void loggerError(string log)
        {
            if (LogEvent != null) LogEvent(eLogLevel.Error, log, true);
        }

        private void loggerError(string log, Exception ex)
        {
            // Appends the exception's full ToString, stack trace included, after the given text.
            if (LogEvent != null) LogEvent(eLogLevel.Error, string.Format("{0}: {1}", log, ex.ToString()), true);
        }

        void SECSDriver_ConnectedEvent()
        {
            this.initHelper.SecsDriverConnected();
        }

        /// <summary>
        /// A lost link resets both the control state and the init state, so the next S1F1, S1F2,
        /// S1F13 or S1F14 exchange can start initialization again.
        /// </summary>
        void SECSDriver_DisconnectedEvent()
        {
            ControlState = eControlState.Offline;
            this.initHelper.GEMInitState = eGEMInitState.None;
        }

        void SECSDriver_LogEvent(eLogLevel level, string log)
        {
        }

        /// <summary>
        /// Status notifications with those four names are dropped. So is every message while
        /// gemSetting is null and any data that is not a SecsMessage. Exceptions from parsing or
        /// replying are logged here and not passed back to the SECS driver.
        /// </summary>
        void SECSDriver_DataReceivedEvent(string messageName, object data)
        {
            if (new string[] { "TIMEOUT", "ERROR", "ReplyTimeout", "TransactionAborted" }.Contains(messageName))
                return;

            if (gemSetting == null)
                return;

            try
            {
                var msg = data as SecsMessage;
                if (msg == null) return;

                if (messageName.Equals("TransactionAborted")) this.ControlState = eControlState.Offline;
                else
                {
                    #region S1
                    if (msg.Stream == 1)
                    {
                        switch (msg.Function)
                        {
                            // S1F15 and S1F17 requests get no reply and no state change here.
                            case 15:    //S1F15
                            case 17:    //S1F17
                                break;
                            // An S1F1 request or its S1F2 reply marks the host Online.
                            // Initialization starts only when its state is None, so a repeated
                            // S1F1 does not restart a sequence already under way.
                            case 1:     //S1F1
                                //do reply if enabled
                                if (!gemSetting.DisableS1F1)
                                    this.sendHelper.ReplyMessageSend("S1F2", msg, null);
                                this.ControlState = eControlState.Online;
                                if (this.initHelper.GEMInitState == eGEMInitState.None)
                                    this.initHelper.ProcessGEMInit(msg.Stream, msg.Function);
                                break;
                            case 2:     //S1F2
                                this.ControlState = eControlState.Online;
                                if (this.initHelper.GEMInitState == eGEMInitState.None)
                                    this.initHelper.ProcessGEMInit(msg.Stream, msg.Function);
                                break;
                            // An S1F16 with code 0 completes the offline change only when this
                            // side is in AttemptOffline, and it then resets initialization as
                            // well.
                            case 16:    //S1F16
                                if (msg.Items[0].Value.ToStr() == "0" && this.ControlState == eControlState.AttemptOffline)
                                {
                                    this.ControlState = eControlState.Offline;
                                    this.initHelper.GEMInitState = eGEMInitState.None;
                                }
                                break;
                            // With code 0, S1F18 completes a pending AttemptOnline and may start
                            // initialization. With code 2 it sets Online from any state without
                            // starting initialization. Any other code changes nothing.
                            case 18:    //S1F18
                                // set state automatic
                                if (msg.Items[0].Value.ToStr() == "0" && this.ControlState == eControlState.AttemptOnline)
                                {
                                    this.ControlState = eControlState.Online;
                                    if (this.initHelper.GEMInitState == eGEMInitState.None)
                                        this.initHelper.ProcessGEMInit(msg.Stream, msg.Function);
                                }
                                else if (msg.Items[0].Value.ToStr() == "2")
                                {
                                    this.ControlState = eControlState.Online;
                                }
                                break;
                            // S1F13 is always answered with S1F14. With S1F1 enabled, an S1F1 goes
                            // out only while Offline, and Online follows when its S1F2 arrives.
                            // With S1F1 disabled, the state goes Online at once.
                            case 13:
                                //Establish communications
                                this.sendHelper.ReplyMessageSend("S1F14", msg, null);
                                if (!gemSetting.DisableS1F1)
                                {
                                    if (this.ControlState == eControlState.Offline)
                                        this.sendHelper.MessageSend("S1F1");
                                }
                                else
                                {
                                    this.ControlState = eControlState.Online;
                                    if (this.initHelper.GEMInitState == eGEMInitState.None)
                                        this.initHelper.ProcessGEMInit(msg.Stream, msg.Function);
                                }
                                break;
                            // The acknowledge is the first element of the first item. A value of 0
                            // continues; any other value, e.g. 1, leaves the state unchanged.
                            case 14:
                                if (msg.Items[0][0].Value.IsAck())
                                {
                                    if (!gemSetting.DisableS1F1)
                                    {
                                        this.sendHelper.MessageSend("S1F1");
                                    }
                                    else
                                    {
                                        this.ControlState = eControlState.Online;
                                        if (this.initHelper.GEMInitState == eGEMInitState.None)
                                            this.initHelper.ProcessGEMInit(msg.Stream, msg.Function);
                                    }
                                }
                                break;
                        }
                    }
                    #endregion
                    #region S2
                    else if (msg.Stream == 2)
                    {
                        switch (msg.Function)
                        {
                            // S2F33, S2F35 and S2F37 requests are accepted without a reply here.
                            case 33:    //S2F33
                                break;
                            case 35:    //S2F35
                                break;
                            case 37:    //S2F37
                                break;
                            // Replies with acknowledge 0 to S2F23, S2F33, S2F35 and S2F37 advance
                            // the initialization sequence. A non-zero acknowledge does not advance
                            // it here.
                            case 24:    //S2F24
                            case 34:
                            case 36:
                            case 38:
                                if (msg.Items[0].Value.IsAck())
                                    this.initHelper.ProcessGEMInit(msg.Stream, msg.Function);
                                break;
                            case 17:    //S2F17
                                // S2F17 is answered with the current time formatted by
                                // TIMEDATE_Pattern from the settings.
                                this.sendHelper.ReplyMessageSend("S2F18", msg, gemSetting.TIMEDATE_Pattern);
                                break;
                            // S2F32 advances initialization without its acknowledge being checked.
                            case 32:
                                this.initHelper.ProcessGEMInit(msg.Stream, msg.Function); 
                                break;
                            default:
                                //do nothing...
                                break;
                        }
                    }
                    #endregion
                    #region S6
                    else if (msg.Stream == 6)
                    {
                        // Only S6F11 and S6F1 are decoded. A null result from either parser raises
                        // nothing, so events or traces missing from the settings never reach
                        // subscribers.
                        if (msg.Function == 11)
                        {
                            var evData = ParseS6F11(msg);
                            if (evData != null && DataReceivedEvent != null)
                                DataReceivedEvent(string.Format("CEID={0}", evData.CEID), evData);
                        }
                        else if (msg.Function == 1)
                        {
                            var traceData = ParseS6F1(msg);
                            if (traceData != null && DataReceivedEvent != null) DataReceivedEvent(string.Format("TRID={0}", traceData.TRID), traceData);

                        }
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                loggerError("SECSDriver_DataReceivedEvent()", ex);
            }
        }

        /// <summary>
        /// S6F11 파싱
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private CollectionEventData ParseS6F11(SecsMessage msg)
        {
            // The message is read as Items[0] = {DATAID, CEID, report list}. The CEID is matched
            // as text, so it must equal the CEIDList key exactly, e.g. "100".
            var evData = new CollectionEventData();
            var copyMsg = CopyUtil.DeepCopy<SecsMessage>(msg);  //원본 복사   - 리스트 delete로 일부 잘림 방지
            evData.SystemBytes = copyMsg.SystemBytes;
            evData.WaitBit = copyMsg.WaitBit;
            var ceid = copyMsg.Items[0][1].Value.ToStr();
            // These checks run after the header fields are copied but before any report is read,
            // so an unknown CEID returns null without decoding the reports.
            if (gemSetting.CEIDList == null) return null;
            if (!gemSetting.CEIDList.ContainsKey(ceid)) return null;

            evData.CEID = ceid;
            evData.EventName = gemSetting.CEIDList[evData.CEID].Name;
            evData.DataList = new List<VariableData>();

            string rptid;
            List<SecsItem> varlist;
            List<string> vidList;
            int idx;
            string varid, varname;
            int dataIdx;
            // Each report is {RPTID, value list}. For a known RPTID, the n-th value takes the n-th
            // VID from that report's VIDList. Values past the end of the list get an empty ID and
            // name, e.g. three values against VIDs {"1","2"} give IDs "1", "2", "". For an unknown
            // RPTID, every value is tagged "Invalid RPTID".
            foreach (SecsItem report in copyMsg.Items[0][2].Items)
            {
                rptid = report[0].Value.ToStr();
                varlist = report[1].Items.ToList();
                if (gemSetting.RPTIDList.ContainsKey(rptid))
                {
                    #region
                    vidList = gemSetting.RPTIDList[rptid].VIDList;
                    idx = 0;
                    foreach (SecsItem item in varlist)
                    {
                        varid = "";
                        varname = "";
                        if (idx < vidList.Count)
                        {
                            varid = vidList[idx];
                            varname = gemSetting.VIDList.ContainsKey(varid) ? gemSetting.VIDList[varid].Name : "";
                        }

                        // idx counts positions within this report only and becomes part of the
                        // "rptid:index" lookup key.
                        evData.AddData(new VariableData(varid, varname, rptid, item), idx);
                        idx++;
                    }
                    #endregion
                }
                else
                {
                    #region
                    dataIdx = 0;
                    foreach (SecsItem item in varlist)
                    {
                        evData.AddData(new VariableData("Invalid RPTID", "Invalid RPTID", rptid, item), dataIdx);
                        dataIdx++;
                    }
                    #endregion
                }
            }

            return evData;
        }

        /// <summary>
        /// Trace Data
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private TraceData ParseS6F1(SecsMessage msg)
        {
            // The message is read as Items[0] = {TRID, sample number, STIME, value list}. The
            // header is read before the TRIDList checks, so an unknown TRID returns null after
            // only those reads.
            var data = new TraceData();
            var copyMsg = CopyUtil.DeepCopy<SecsMessage>(msg);  //원본 복사   - 리스트 delete로 일부 잘림 방지
            data.TRID = copyMsg.Items[0][0].Value.ToStr();
            data.SamplingNo = (int)copyMsg.Items[0][1].Value;
            data.STIME = copyMsg.Items[0][2].Value.ToStr();
            data.DataList = new List<VariableData>();

            if (gemSetting.TRIDList == null) return null;
            if (!gemSetting.TRIDList.ContainsKey(data.TRID)) return null;

            List<string> vidList = null;
            if (gemSetting.TRIDList.ContainsKey(data.TRID))
            {
                vidList = gemSetting.TRIDList[data.TRID].VIDList;

                // When the sample number equals the trace's TotalSample, StartTrace for this TRID
                // runs on a worker task so message handling is not held up. For example,
                // TotalSample 10 triggers only on sample 10.
                if (data.SamplingNo == gemSetting.TRIDList[data.TRID].TotalSample)
                    Task.Factory.StartNew(() => { traceHelper.StartTrace(data.TRID); });


            }

            // The value list can hold several sample groups in a row. The VID index wraps to 0 at
            // the end of the list, so values against VIDs {"A","B"} are read as A, B, A, B. With
            // no VID list, every value gets an empty ID and name. Trace values never carry a
            // report ID.
            if (vidList != null && vidList.Count > 0)
            {
                int idx = 0;
                foreach (SecsItem item in copyMsg.Items[0][3].Items)
                {
                    if (idx >= vidList.Count)
                    {
                        idx = 0;
                    }
                    string varType = vidList[idx++];
                    string varName = gemSetting.VIDList.ContainsKey(varType) ? gemSetting.VIDList[varType].Name : "";
                    data.DataList.Add(new VariableData(varType, varName, "", item));
                }
            }
            else
            {
                foreach (SecsItem item in copyMsg.Items[0][3].Items)
                {
                    data.DataList.Add(new VariableData("", "", "", item));
                }
            }
            return data;
        }

        /// <summary>
        /// Sets the init state to RepConfStart and runs the sequence with stream and function 0,
        /// which take the place of a received message.
        /// </summary>
        public void StartGEMInit()
        {
            this.initHelper.GEMInitState = eGEMInitState.RepConfStart;
            this.initHelper.ProcessGEMInit(0, 0);
        }
        #endregion

        /// <summary>
        /// The remaining IDriver queries return fixed values: type ETC, and null for the message,
        /// driver object and data.
        /// </summary>
        public eDriverType GetDriverType()
        {
            return eDriverType.ETC;
        }

        public object GetMessage(string name)
        {
            return null;
        }

        public object GetDriverObject()
        {
            return null;
        }

        public object GetData(object key)
        {
            return null;
        }

        /// <summary>
        /// Trace control is passed straight to TraceHelper.
        /// </summary>
        public void StartTraceAll()
        {
            this.traceHelper.StartTraceAll();
        }

        public void StopTrace(string trid)
        {
            this.traceHelper.StopTrace(trid);
        }

        public void StopTraceAll()
        {
            this.traceHelper.StopTraceAll();
        }

        /// <summary>
        /// Set in the constructor and set to null by Terminate.
        /// </summary>
        public IDriver SECSDriver { get; set; }
        /// <summary>
        /// Changed only by received Stream 1 messages and by disconnects. AttemptOnline and
        /// AttemptOffline are never assigned in this class; S1F16 and S1F18 only test for them.
        /// </summary>
        public eControlState ControlState { get; set; }

        public GEMSettings GEMSetting
        {
            get { return this.gemSetting; }
        }
    }

    /// <summary>
    /// Event 단위 DataList
    /// </summary>    
    [Serializable]
    public class CollectionEventData
    {
        /// <summary>
        /// _findList keys are "rptid:index", e.g. "10:2" for the third value of report 10. _svList
        /// keys are variable IDs.
        /// </summary>
        Dictionary<string,VariableData> _findList = new Dictionary< string,VariableData>();
        Dictionary<string, VariableData> _svList = new Dictionary<string, VariableData>();

        public string CEID { get; set; }
        public string EventName { get; set; }
        public uint SystemBytes { get; internal set; }
        public bool WaitBit { get; internal set; }
        public List<VariableData> DataList { get; set; }
        /// <summary>
        /// An index past the end returns null instead of throwing. A negative index still reaches
        /// the List indexer and throws.
        /// </summary>
        public VariableData this[int index]
        {
            get {
                if (DataList.Count <= index) return null;
                return DataList[index];
            }
        }

        /// <summary>
        /// Looks up a value by variable ID. When the same ID appears in several reports, the one
        /// added last is returned.
        /// </summary>
        public VariableData this[string id]
        {
            get { 
                
                if(_svList.ContainsKey(id))
                    return _svList[id];
                return null;
            }
        }

        public VariableData this[string rptid, int index_in_report]
        {
            get { 
                
                string key = rptid + ":" + index_in_report;
                if(_findList.ContainsKey(key))
                    return _findList[key];
                 return null;
            }
        }

        /// <summary>
        /// Appends the value to DataList and indexes it twice. The position key uses Add, so a
        /// repeated "rptid:index", such as one report ID appearing twice in a message, throws
        /// ArgumentException. The ID key uses assignment, so later values replace earlier ones, and
        /// all "Invalid RPTID" values share one entry. Null or empty IDs are not indexed by ID.
        /// </summary>
        public void AddData(VariableData data, int index_in_report)
        {
            if (DataList == null) DataList = new List<VariableData>();
            DataList.Add(data);
            _findList.Add(data.RPTID + ":" + index_in_report, data);
            if (data.ID != null && data.ID != "")
            {
                _svList[data.ID] = data;
            }
        }
    }
}
