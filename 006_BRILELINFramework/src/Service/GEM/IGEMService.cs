using SELTEVIA.MelsecQ;

using BRILELIN.Framework.Driver;

namespace BRILELIN.Framework.Service.GEM
{
    /// <summary>
    /// GEM service state: control state, settings, the SECS driver, and starting or stopping
    /// traces.
    /// </summary>
    interface IGEMService
    {
        eControlState ControlState { get; set; }

        /// <summary>
        /// GEM Setting Information
        /// </summary>
        GEMSettings GEMSetting { get; }

        IDriver SECSDriver { get; set; }

        /// <summary>
        ///  Trace all
        /// </summary>
        void StartTraceAll();

        /// <summary>
        /// Trace stop the specific Tr_ID
        /// </summary>
        /// <param name="trid"></param>
        void StopTrace(string trid);

        /// <summary>
        /// Trace stop all
        /// </summary>
        void StopTraceAll();
    }
}
