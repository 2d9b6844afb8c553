/*
 * Undo and redo for associating several style repositories with one item state at once. Undo sends
 * one remove-association message per repository and redo one add-association message, each
 * carrying the original selection and the state as sender.
 */
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.Styles;

namespace VisualStyleBuilder.Design
{
    public class RepositoryAssociationBatchHistoryAction : VsbHistoryAction
    {
        ItemStateViewModel state;
        List<StyleRepository> items;

        public RepositoryAssociationBatchHistoryAction(VsbMessage msg)
            : base(msg)
        {
            // Message data must be an object array with the ItemStateViewModel at index 0 and the
            // List<StyleRepository> at index 1.
            object[] items = (object[])msg.Data;
            this.state = (ItemStateViewModel)items[0];
            this.items = (List<StyleRepository>)items[1];
        }

        public override bool Undo()
        {
            this.DispatchMessages(MessageIds.REMOVE_REPOSITORY_ASSOCIATION_MESSAGE_ID);
            return base.Undo();
        }

        public override bool Redo()
        {
            this.DispatchMessages(MessageIds.ADD_REPOSITORY_ASSOCIATION_MESSAGE_ID);
            return base.Redo();
        }

        private void DispatchMessages(int messageId)
        {
            // Recording is off while replaying so these messages are not logged as new history;
            // afterwards the preview cache is reset.
            this.state.HistoryRecordingEnabled = false;
            foreach (StyleRepository rep in this.items)
            {
                VsbMessage msg = new VsbMessage(messageId, rep, this.state);
                msg.Selection = this.Message.Selection;
                VSBApplication.Instance.DispatchMessage(msg);
            }
            this.state.HistoryRecordingEnabled = true;
            this.state.ResetPreviewCache(true);
        }
    }
}
