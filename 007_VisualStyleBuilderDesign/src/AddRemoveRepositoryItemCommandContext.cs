/*
 * Carries the inputs of an add or remove repository item command: the repository item view model,
 * a flag for removing associations, and a map from style groups to lists of property setting
 * groups. The constructor fixes all three references, and the read-only properties return them
 * unchanged. No null checks are made. AddRepositoryItemCommand reads these contexts from a batch.
 */
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    public class AddRemoveRepositoryItemCommandContext
    {
        private RepositoryItemViewModelBase repItem;
        private System.Collections.Generic.Dictionary<Telerik.WinControls.StyleGroup, System.Collections.Generic.List<Telerik.WinControls.PropertySettingGroup>> associationInfo;
        private bool removeAssociations;

        public AddRemoveRepositoryItemCommandContext(
            RepositoryItemViewModelBase item,
            bool removeAssociations,
            System.Collections.Generic.Dictionary<Telerik.WinControls.StyleGroup, System.Collections.Generic.List<Telerik.WinControls.PropertySettingGroup>> associationInfo)
        {
            this.repItem = item;
            this.removeAssociations = removeAssociations;
            this.associationInfo = associationInfo;
        }

        public bool RemoveAssociations
        {
            get
            {
                return this.removeAssociations;
            }
        }

        public RepositoryItemViewModelBase RepositoryItem
        {
            get
            {
                return this.repItem;
            }
        }

        public System.Collections.Generic.Dictionary<Telerik.WinControls.StyleGroup, System.Collections.Generic.List<Telerik.WinControls.PropertySettingGroup>> AssociationInfo
        {
            get
            {
                return this.associationInfo;
            }
        }
    }
}
