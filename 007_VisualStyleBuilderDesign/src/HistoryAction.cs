/*
 * Base for an undoable step kept by HistoryService. It holds a display text, a name, and the
 * service that owns it while attached. Unless a subclass overrides them, Undo and Redo return
 * false, and CanUndo and CanRedo return true. Disposing the action detaches it from its owner.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls;

    public abstract class HistoryAction : DisposableObject
    {
        private string displayText;
        private string name;
        private HistoryService owner;

        public HistoryAction() : this(string.Empty)
        {
        }

        public HistoryAction(string displayText)
        {
            this.name = string.Empty;
            this.displayText = displayText;
        }

        protected override void DisposeManagedResources()
        {
            this.Detach();
            base.DisposeManagedResources();
        }

        /// <summary>
        /// HistoryService calls this when it pushes the action onto its undo stack and calls Detach
        /// when it drops the action. Owner is null before attachment and after detachment.
        /// </summary>
        protected internal virtual void Attach(HistoryService owner)
        {
            this.owner = owner;
        }

        protected internal virtual void Detach()
        {
            this.owner = null;
        }

        public virtual bool CanUndo()
        {
            return true;
        }

        public virtual bool CanRedo()
        {
            return true;
        }

        public virtual bool Undo()
        {
            return false;
        }

        public virtual bool Redo()
        {
            return false;
        }

        public HistoryService Owner
        {
            get { return this.owner; }
        }

        public string DisplayText
        {
            get { return this.displayText; }
            set { this.displayText = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
    }
}
