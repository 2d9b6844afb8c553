/*
 * Starts and stops traces by sending S2F23 through SendHelper with the trace id, a start (true) or
 * stop (false) flag, and the settings. The single-trace calls need the id to be in TRIDList and
 * log an error otherwise. StartTraceAll covers only traces marked Use, while StopTraceAll covers
 * every id. With no settings, every method returns without sending.
 */
using SELTEVIA.Hsms.SECSII;
using BRILELIN.Framework.Driver;
using System;

namespace BRILELIN.Framework.Service.GEM
{
    class TraceHelper
    {
        private IGEMService gemService;
        private SendHelper sendHelper;

        public TraceHelper(IGEMService gemService)
        {
            this.gemService = gemService;
            this.sendHelper = new SendHelper(gemService);
        }

        public void StartTrace(string trid)
        {
            if (gemService.GEMSetting == null) return;

            if (!gemService.GEMSetting.TRIDList.ContainsKey(trid))
            {
                BRILELINApplication.GetBRILELINApplication().ErrorLogWrite(string.Format("[StartTrace] Cannot find trid:{0}", trid));
                return;
            }

            sendHelper.MessageSend("S2F23", trid, true, gemService.GEMSetting);
        }

        public void StartTraceAll()
        {
            if (gemService.GEMSetting == null) return;
            SendS2F23();
        }

        public void StopTrace(string trid)
        {
            if (gemService.GEMSetting == null) return;

            if (!gemService.GEMSetting.TRIDList.ContainsKey(trid))
            {
                BRILELINApplication.GetBRILELINApplication().ErrorLogWrite(string.Format("[StopTrace] Cannot find trid:{0}", trid));
                return;
            }

            sendHelper.MessageSend("S2F23", trid, false, gemService.GEMSetting);
        }

        public void StopTraceAll()
        {
            if (gemService.GEMSetting == null) return;
            SendS2F23_StopAll();
        }

        private void SendS2F23()
        {
            // A null TRIDList sends nothing and logs nothing.
            if (gemService.GEMSetting.TRIDList != null)
            {
                // Sends one S2F23 per selected id, e.g. three ids with two marked Use give two
                // messages.
                foreach (string trid in gemService.GEMSetting.TRIDList.Keys)
                {
                    if (gemService.GEMSetting.TRIDList[trid].Use.Equals(true))
                        sendHelper.MessageSend("S2F23", trid, true, gemService.GEMSetting);
                }
            }
        }

        /// <summary>
        /// Stops every configured trace, so the ones in use start afresh (and their S2F24 moves
        /// the GEM init on).
        /// </summary>
        private void SendS2F23_StopAll()
        {
            if (gemService.GEMSetting.TRIDList != null)
            {
                foreach (string trid in gemService.GEMSetting.TRIDList.Keys)
                {
                    sendHelper.MessageSend("S2F23", trid, false, gemService.GEMSetting);
                }
            }
        }
    }
}
