using System;

namespace BRILELIN.Framework.Service.GEM
{
    #region GEM related enum
    /// <summary>
    /// SV or DV
    /// </summary>
    public enum eClassification
    {
        /// <summary>
        /// SVID
        /// </summary>
        SV,
        /// <summary>
        /// DVID
        /// </summary>
        DV,
    }

    /// <summary>
    /// SECSII DataType
    /// </summary>
    public enum eSECSDataType
    {
        /// <summary>
        /// String
        /// </summary>
        Ascii,

        /// <summary>
        /// Binary
        /// </summary>
        Binary,

        /// <summary>
        /// Boolean
        /// </summary>
        Boolean,

        /// <summary>
        /// Unsigned byte
        /// </summary>
        U1,
        
        /// <summary>
        /// Unsigned short
        /// </summary>
        U2,
         
        /// <summary>
        /// Unsigned int
        /// </summary>
        U4,

        /// <summary>
        /// Unsigned long
        /// </summary>
        U8,

        /// <summary>
        /// Signed byte
        /// </summary>
        I1,

        /// <summary>
        /// Signed Short
        /// </summary>
        I2,

        /// <summary>
        /// Signed Int
        /// </summary>
        I4,

        /// <summary>
        /// Signed Long
        /// </summary>
        I8,

        /// <summary>
        /// Float
        /// </summary>
        F4,

        /// <summary>
        /// Double
        /// </summary>
        F8,
    }

    /// <summary>
    /// Communications State
    /// </summary>
    internal enum eCommunicationsState
    {
        /// <summary>
        /// Equipment does not wish to communicate. After a power cycle or reset this will be the state until communications are enabled by the host.
        /// </summary>
        NotCommunicating,

        /// <summary>
        /// Equipment wishes to communicate with the host or is communicating with the host.
        /// </summary>
        Communicating,
    }

    /// <summary>
    /// Control State
    /// </summary>
    internal enum eControlState
    {
        /// <summary>
        /// Offline state
        /// </summary>
        Offline,

        /// <summary>
        /// Online state
        /// </summary>
        Online,

        /// <summary>
        /// return to previous control state or to host-initiated control state based on pre-defined rules
        /// </summary>
        AttemptOffline,

        /// <summary>
        /// return to previous control state or to host-initiated control state based on pre-defined rules
        /// </summary>
        AttemptOnline,
    }

    /// <summary>
    /// GEM init phase description
    /// </summary>
    internal enum eGEMInitState
    {
        /// <summary>
        /// None State
        /// </summary>
        None,

        /// <summary>
        /// Time Sync Request State
        /// </summary>
        TimeSyncReq,

        /// <summary>
        /// Wait Replay Confirm 
        /// </summary>
        RepConfWait,

        /// <summary>
        /// Start Replay Confirm 
        /// </summary>
        RepConfStart,

        /// <summary>
        /// Disable ALL Event
        /// </summary>
        DisableAll,
        
        /// <summary>
        /// Unlink Event
        /// </summary>
        UnlinkAll,

        /// <summary>
        /// Undefine Event
        /// </summary>
        UndefineAll,

        /// <summary>
        /// Define Event
        /// </summary>
        Define,

        /// <summary>
        /// Link Event
        /// </summary>
        Link,

        /// <summary>
        /// Enable Event
        /// </summary>
        Enable,

        /// <summary>
        /// Stop Trace Event
        /// </summary>
        TraceStop,

        /// <summary>
        /// Start Trace Event
        /// </summary>
        TraceStart,

        /// <summary>
        /// Init Complete
        /// </summary>
        Complete,
    }
    #endregion GEM related enum

    #region Utility
    /// <summary>
    /// Date Time Pattern
    /// </summary>
    public enum eTimeDatePattern
    {
        /// <summary>
        /// yyyyMMddHHmmss
        /// </summary>
        yyyyMMddHHmmss,

        /// <summary>
        /// yyyyMMddHHmmsscc
        /// </summary>
        yyyyMMddHHmmsscc,

        /// <summary>
        /// yyMMddHHmmss
        /// </summary>
        yyMMddHHmmss,
    };

    /// <summary>
    /// DateTime Pattern
    /// </summary>
    public enum eDSPERPattern
    {
        /// <summary>
        /// HHmmss
        /// </summary>
        HHmmss,

        /// <summary>
        /// HHmmsscc
        /// </summary>
        HHmmsscc,
    };
    #endregion Utility
}
