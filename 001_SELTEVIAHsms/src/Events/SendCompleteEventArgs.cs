namespace SELTEVIA.Hsms.Events
{
    #region using

    using System;
    using SELTEVIA.Hsms.SECSII;

    #endregion

    /// <summary>
    /// Send complete event argument
    /// </summary>
    public class SendCompleteEventArgs : EventArgs
    {
        #region properties

        /// <summary>
        /// Message
        /// </summary>
        public SecsMessage Message
        {
            get;
            private set;
        }

        /// <summary>
        /// Result
        /// </summary>
        public bool Result
        {
            get;
            private set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="result">Result</param>
        public SendCompleteEventArgs(SecsMessage message, bool result)
        {
            // The message is kept by reference, so later changes to it show through this argument.
            this.Message = message;
            // Result carries the send outcome as a plain flag, with no further detail on failure.
            this.Result = result;
        }
        #endregion
    }
}
