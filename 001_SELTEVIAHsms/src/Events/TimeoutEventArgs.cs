/*
 * Event data for a timer expiry. The constructor records which timer expired and picks a fixed
 * text for it, and callers can only read both values afterwards.
 */
namespace SELTEVIA.Hsms.Events
{
    #region using

    using System;

    #endregion

    /// <summary>
    /// Timeout event argument
    /// </summary>
    public class TimeoutEventArgs : EventArgs
    {
        #region  Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="timerType">Timeout type</param>
        public TimeoutEventArgs(TimerType timerType)
        {
            this.TimerType = timerType;
            // Each listed timer gets its own text. A timer value with no case here leaves
            // Description null, so handlers should not assume it is set.
            switch (timerType)
            {
                case TimerType.T3:
                    Description = "Reply timeout";
                    break;
                case TimerType.T5:
                    Description = "Connect Separation timeout";
                    break;
                case TimerType.T6:
                    Description = "Control timeout";
                    break;
                case TimerType.T7:
                    Description = "Connection idle timeout";
                    break;
                case TimerType.T8:
                    Description = "Network intercharacter timeout";
                    break;
                case TimerType.Linktest:
                    Description = "Linktest timeout";
                    break;
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// Timeout type (Default:T3)
        /// </summary>
        public TimerType TimerType
        {
            // Only the constructor sets this, so it stays fixed for every handler that receives
            // the same args.
            get;
            private set;
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get;
            private set;
        }
        #endregion
    }
}
