/*
 * Raises TimeOutEvent with its timer type and interval each time a System.Timers.Timer elapses.
 * StartTimerOut creates and starts a timer only if none exists, so repeated starts do nothing.
 * StopTimerOut stops and disposes the timer, so the next start builds a fresh one.
 */
using System.Timers;

namespace SELTEVIA.Hsms
{
    internal class HsmsTimeOut : IHsmsLinkTimeOut
    {
        private System.Timers.Timer timer;

        private TimerType type; double interVal;

        public event TimeOutEventHandler TimeOutEvent;

        public HsmsTimeOut()
        {

        }

        public HsmsTimeOut(TimerType type, double interVal)
        {
            this.type = type;
            this.interVal = interVal;

        } 

        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            TimeOutEvent(this.type, this.interVal);
        }

        public void StartTimerOut()
        {
            if (timer == null)
            {
                // interVal is in milliseconds, and the timer keeps firing at that period until it
                // is stopped.
                timer = new System.Timers.Timer(interVal);
                timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                timer.Start();
            }
        }

        public void StopTimerOut()
        {
            if (timer != null && timer.Enabled)
            {
                timer.Stop();
                timer.Dispose();
                timer = null;
            }
        }
    }
}
