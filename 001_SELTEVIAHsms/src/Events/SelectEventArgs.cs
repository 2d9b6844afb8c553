namespace SELTEVIA.Hsms.Events
{
    #region using

    using System;

    #endregion

    /// <summary>
    /// Select event argument
    /// </summary>
    public class SelectEventArgs : EventArgs
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public SelectEventArgs()
        {

        }
        #endregion
    }
}
