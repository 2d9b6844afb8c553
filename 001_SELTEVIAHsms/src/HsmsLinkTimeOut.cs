/*
 * Wraps a System.Threading.Timer that is created stopped. Once started, it calls the given
 * callback every interVal milliseconds until it is stopped.
 */
using System.Threading;

namespace SELTEVIA.Hsms
{
    internal class HsmsLinkTimeOut : IHsmsLinkTimeOut
    {
        private Timer timer;

        private TimerType type; long interVal;
             
        /// <summary>
        /// This constructor leaves timer null, so only instances built with the three-argument
        /// constructor can be started or stopped.
        /// </summary>
        public HsmsLinkTimeOut(){}

        public HsmsLinkTimeOut(TimerType type, long interVal, TimerCallback callBack)
        {
            this.type = type;
            this.interVal = interVal;
            timer = new Timer(callBack, null, Timeout.Infinite, Timeout.Infinite);
        }


        public void StartTimerOut()
        {
            timer.Change(interVal, interVal);
        }

        public void StopTimerOut()
        {
            timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
    }
}
