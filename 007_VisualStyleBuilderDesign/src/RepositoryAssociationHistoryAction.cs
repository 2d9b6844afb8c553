/*
 * Undoes or redoes a repository-item association change. It dispatches a message of the opposite
 * or the same type for the same item and selection, then resets the selected state's preview
 * cache.
 */
namespace VisualStyleBuilder.Design
{
    public class RepositoryAssociationHistoryAction : VsbHistoryAction
    {
        public RepositoryAssociationHistoryAction(VsbMessage message) :
            base(message)
        {
        }

        public override bool Undo()
        {
            this.PerformAction(true);
            return true;
        }

        public override bool Redo()
        {
            this.PerformAction(false);
            return true;
        }

        private void PerformAction(bool undo)
        {
            Telerik.WinControls.StyleRepository repositoryItem = this.Message.Data as Telerik.WinControls.StyleRepository;
            if (repositoryItem == null)
            {
                // When the recorded message carried no repository item, the item selected in the
                // recorded selection is used. The dispatched message then names that item rather
                // than null, which sends the handler down its explicit-item branch.
                repositoryItem = this.Message.Selection.SelectedRepositoryItem.RepositoryItem;
            }

            int type = this.Message.Id;
            if (undo)
            {
                // On undo, associate and reset swap places. Any other id is dispatched again as it
                // was recorded, as redo always does.
                switch (this.Message.Id)
                {
                    case (int)MessageType.AssociateRepositoryItem:
                        {
                            type = (int)MessageType.ResetRepositoryItemAssociation;
                            break;
                        }
                    case (int)MessageType.ResetRepositoryItemAssociation:
                        {
                            type = (int)MessageType.AssociateRepositoryItem;
                            break;
                        }
                }
            }

            VsbMessage message = new VsbMessage(type, repositoryItem, this, this.Message.Selection);
            VSBApplication.Instance.DispatchMessage(message);
            this.Message.Selection.SelectedState.ResetPreviewCache(true);
        }
    }
}
