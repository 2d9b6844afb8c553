using System.Collections.Generic;
using System.Threading;

namespace SELTEVIA.Hsms
{
    /// <summary>
    /// The HSMS timers: T5-T8 (HsmsTimeOut, raise TimeOutEvent) and the link test
    /// (HsmsLinkTimeOut, calls the link test callback; each Start restarts its interval).
    /// </summary>
    internal class HsmsTimeOutManager
    {
        public event TimeOutEventHandler TimeOutEvent;

        private readonly Dictionary<TimerType, HsmsTimeOut> timers = new Dictionary<TimerType, HsmsTimeOut>();
        private readonly HsmsLinkTimeOut linkTest;
        private readonly LogEventHandler log;

        public HsmsTimeOutManager(CommParameters parameters, TimerCallback linkTestCallback, LogEventHandler log)
        {
            this.log = log;
            add(TimerType.T5, parameters.T5);
            add(TimerType.T6, parameters.T6);
            add(TimerType.T7, parameters.T7);
            add(TimerType.T8, parameters.T8);

            // A link test interval of zero or less turns the link test off.
            if (parameters.LinkTestInterval > 0)
            {
                linkTest = new HsmsLinkTimeOut(TimerType.Linktest, parameters.LinkTestInterval, linkTestCallback);
            }
        }

        private void add(TimerType type, int interval)
        {
            HsmsTimeOut timer = new HsmsTimeOut(type, interval);
            timer.TimeOutEvent += (t, i) =>
            {
                TimeOutEventHandler handler = TimeOutEvent;
                if (handler != null) handler(t, i);
            };
            timers.Add(type, timer);
        }

        public void Start(TimerType type)
        {
            if (log != null) log(string.Format("Start {0}", type));
            if (type == TimerType.Linktest)
            {
                if (linkTest != null) linkTest.StartTimerOut();
            }
            else if (timers.ContainsKey(type))
            {
                timers[type].StartTimerOut();
            }
        }

        public void Stop(TimerType type)
        {
            if (log != null) log(string.Format("Stop {0}", type));
            if (type == TimerType.Linktest)
            {
                if (linkTest != null) linkTest.StopTimerOut();
            }
            else if (timers.ContainsKey(type))
            {
                timers[type].StopTimerOut();
            }
        }

        /// <summary>
        /// Stops T5-T8; the link test is stopped on its own.
        /// </summary>
        public void StopAll()
        {
            foreach (HsmsTimeOut timer in timers.Values)
            {
                timer.StopTimerOut();
            }
        }
    }
}
