/*
 * Runs GEM start-up as a state machine kept in GEMInitState. SecsDriverConnected opens
 * communication, and each later ProcessGEMInit call receives a stream and function and moves the
 * state on. The order is optional clock sync (S2F31), then report setup through DisableAll
 * (S2F37), UnlinkAll (S2F35), UndefineAll and Define (S2F33), Link (S2F35) and Enable (S2F37),
 * then stopping and restarting traces. Report steps advance only on their matching reply.
 * ProcessGEMInitRetry resends the current step's request, and a delayed pool task also writes the
 * state.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRILELIN.Framework.Service.GEM
{
    class InitHelper
    {
        private IGEMService gemService;
        private SendHelper sendHelper;

        public InitHelper(IGEMService gemService)
        {
            GEMInitState = eGEMInitState.None;
            this.gemService = gemService;
            this.sendHelper = new SendHelper(gemService);
        }

        /// <summary>
        /// Sends S1F13 unless it is disabled, otherwise S1F1 unless that is disabled, otherwise
        /// nothing; without settings nothing is sent.
        /// </summary>
        public void SecsDriverConnected()
        {
            if (gemService.GEMSetting == null)
                return;

            if (gemService.GEMSetting.DisableS1F13.Equals(false))
                sendHelper.MessageSend("S1F13");
            else if (gemService.GEMSetting.DisableS1F1.Equals(false))
                sendHelper.MessageSend("S1F1");
        }

        /// <summary>
        /// Moves at most one step per call and does nothing without settings; Complete has no case,
        /// so calls after the sequence ends are ignored.
        /// </summary>
        public void ProcessGEMInit(int stream, int function)
        {
            if (gemService.GEMSetting == null)
                return;

            switch (GEMInitState)
            {
                // Without clock sync and with report setup on, a pool task sets RepConfWait and
                // sleeps ReportConfigStartUpDelay milliseconds (a negative value skips the sleep).
                // It then sets RepConfStart and calls this method again on its own thread, which
                // sends the DisableAll S2F37.
                case eGEMInitState.None:
                    // Clock sync comes first when enabled; the next call, with any stream and
                    // function, lands in TimeSyncReq.
                    if (gemService.GEMSetting.UseTimeSync.Equals(true))
                    {
                        GEMInitState = eGEMInitState.TimeSyncReq;
                        sendHelper.MessageSend("S2F31", gemService.GEMSetting.TIMEDATE_Pattern);
                    }
                    else if (gemService.GEMSetting.DisableS2F33.Equals(true))
                    {
                        // Report setup is skipped: go straight to stopping traces if they are
                        // used, otherwise stay in None so later calls repeat this check.
                        if (gemService.GEMSetting.UseTraceData.Equals(true))
                        {
                            GEMInitState = eGEMInitState.TraceStop;
                            gemService.StopTraceAll();
                        }
                        return;
                    }
                    else
                        Task.Factory.StartNew(() => { GEMInitState = eGEMInitState.RepConfWait; if (gemService.GEMSetting.ReportConfigStartUpDelay >= 0) Thread.Sleep(gemService.GEMSetting.ReportConfigStartUpDelay); GEMInitState = eGEMInitState.RepConfStart; this.ProcessGEMInit(stream, function); });    
                    break;
                case eGEMInitState.TimeSyncReq:
                    // Any call after S2F31 moves on without checking for S2F32: into the same
                    // delayed report setup as None, or to trace stop, or, with neither, the state
                    // stays TimeSyncReq.
                    if (gemService.GEMSetting.DisableS2F33.Equals(false))
                        Task.Factory.StartNew(() => { GEMInitState = eGEMInitState.RepConfWait; if (gemService.GEMSetting.ReportConfigStartUpDelay >= 0) Thread.Sleep(gemService.GEMSetting.ReportConfigStartUpDelay); GEMInitState = eGEMInitState.RepConfStart; this.ProcessGEMInit(stream, function); });
                    else if (gemService.GEMSetting.UseTraceData.Equals(true))
                    {
                        GEMInitState = eGEMInitState.TraceStop;
                        gemService.StopTraceAll();
                    }
                    break;
                case eGEMInitState.RepConfStart:
                    if (gemService.GEMSetting.DisableS2F33.Equals(true)) return;
                    GEMInitState = eGEMInitState.DisableAll;
                    sendHelper.MessageSend("S2F37", GEMInitState, gemService.GEMSetting);
                    break;
                case eGEMInitState.DisableAll:
                    if (gemService.GEMSetting.DisableS2F33.Equals(true)) return;
                    // Each report step waits for the reply to its own request (here S2F38) and
                    // ignores other traffic; while DisableS2F33 is true the state stays where it
                    // is.
                    if (stream.Equals(2) && function.Equals(38))
                    {
                        GEMInitState = eGEMInitState.UnlinkAll;
                        sendHelper.MessageSend("S2F35", GEMInitState, gemService.GEMSetting);
                    }
                    break;
                case eGEMInitState.UnlinkAll:
                    if (gemService.GEMSetting.DisableS2F33.Equals(true)) return;
                    if (stream.Equals(2) && function.Equals(36))
                    {
                        GEMInitState = eGEMInitState.UndefineAll;
                        sendHelper.MessageSend("S2F33", GEMInitState, gemService.GEMSetting);
                    }
                    break;
                case eGEMInitState.UndefineAll:
                    if (gemService.GEMSetting.DisableS2F33.Equals(true)) return;
                    // UndefineAll and Define both send S2F33, so both wait for S2F34.
                    if (stream.Equals(2) && function.Equals(34))
                    {
                        GEMInitState = eGEMInitState.Define;
                        sendHelper.MessageSend("S2F33", GEMInitState, gemService.GEMSetting);
                    }
                    break;
                case eGEMInitState.Define:
                    if (gemService.GEMSetting.DisableS2F33.Equals(true)) return;
                    if (stream.Equals(2) && function.Equals(34))
                    {
                        GEMInitState = eGEMInitState.Link;
                        sendHelper.MessageSend("S2F35", GEMInitState, gemService.GEMSetting);
                    }
                    break;
                case eGEMInitState.Link:
                    if (gemService.GEMSetting.DisableS2F33.Equals(true)) return;
                    if (stream.Equals(2) && function.Equals(36))
                    {
                        GEMInitState = eGEMInitState.Enable;
                        sendHelper.MessageSend("S2F37", GEMInitState, gemService.GEMSetting);
                    }
                    break;
                case eGEMInitState.Enable:
                    // Without trace data the sequence ends here: the state stays Enable and never
                    // reaches Complete.
                    if (gemService.GEMSetting.UseTraceData.Equals(false)) return;
                    if (stream.Equals(2) && function.Equals(38))
                    {
                        GEMInitState = eGEMInitState.TraceStop;
                        gemService.StopTraceAll();
                    }
                    break;
                // TraceStop and TraceStart advance on the next call, with any stream and function.
                case eGEMInitState.TraceStop:
                    if (gemService.GEMSetting.UseTraceData.Equals(false)) return;
                    GEMInitState = eGEMInitState.TraceStart;
                    gemService.StartTraceAll();
                    break;
                case eGEMInitState.TraceStart:
                    GEMInitState = eGEMInitState.Complete;
                    break;
                // Calls that arrive during the start-up delay are ignored, because the delayed
                // task resumes the sequence itself.
                case eGEMInitState.RepConfWait:
                    break;
            }
        }

        /// <summary>
        /// Resends the current state's request, e.g. S2F35 again in UnlinkAll, and leaves the state
        /// unchanged; None, TimeSyncReq, RepConfWait, RepConfStart and Complete resend nothing.
        /// </summary>
        public void ProcessGEMInitRetry()
        {
            if (gemService.GEMSetting == null)
                return;

            switch (GEMInitState)
            {
                case eGEMInitState.DisableAll:
                    sendHelper.MessageSend("S2F37", GEMInitState, gemService.GEMSetting);
                    break;
                case eGEMInitState.UnlinkAll:
                    sendHelper.MessageSend("S2F35", GEMInitState, gemService.GEMSetting);
                    break;
                case eGEMInitState.UndefineAll:
                    sendHelper.MessageSend("S2F33", GEMInitState, gemService.GEMSetting);
                    break;
                case eGEMInitState.Define:
                    sendHelper.MessageSend("S2F33", GEMInitState, gemService.GEMSetting);
                    break;
                case eGEMInitState.Link:
                    sendHelper.MessageSend("S2F35", GEMInitState, gemService.GEMSetting);
                    break;
                case eGEMInitState.Enable:
                    sendHelper.MessageSend("S2F37", GEMInitState, gemService.GEMSetting);
                    break;
                case eGEMInitState.TraceStop:
                    gemService.StopTraceAll();
                    break;
                case eGEMInitState.TraceStart:
                    gemService.StartTraceAll();
                    break;
            }
        }

        /// <summary>
        /// Shared with the delayed pool task, which writes RepConfWait and RepConfStart.
        /// </summary>
        public eGEMInitState GEMInitState { get; set; }
    }
}
