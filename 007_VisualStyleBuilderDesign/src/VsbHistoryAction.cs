using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// A history action for Vsb that keeps a copy of its message together with the current view selection.
    /// </summary>
    public abstract class VsbHistoryAction : HistoryAction
    {
        #region Fields

        private VsbMessage message;

        #endregion

        #region Constructors

        public VsbHistoryAction(VsbMessage message)
        {
            this.message = new VsbMessage(message);
            // Set after building the message, so this selection replaces any the passed message
            // carried, and is taken when the step is created, not later.
            this.message.Selection = new VsbViewSelection(VSBApplication.Instance.ViewSelection);
        }

        #endregion

        #region Properties

        public VsbMessage Message
        {
            get
            {
                return this.message;
            }
        }

        #endregion
    }
}
