/*
 * Packages the details of one edit to a style repository so they can travel as a single message:
 * the repository, the edited property's name and value, an animation flag and the kind of edit.
 * Each value is set by the constructor and can only be read afterwards, because no field is
 * assigned anywhere else.
 */
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class RepositoryItemEditedMessageData
    {
        private StyleRepository editedRepositoryItem;
        private string propertyName;
        private RepositoryItemEditAction editAction;
        private bool isAnimated;
        private object propertyValue;

        /// <summary>
        /// Arguments are stored as given, with no null checks. Note that action is the last
        /// parameter but is exposed as EditAction.
        /// </summary>
        public RepositoryItemEditedMessageData(StyleRepository editedRepositoryItem, string propertyName, object propertyValue, bool isAnimated, RepositoryItemEditAction action)
        {
            this.editedRepositoryItem = editedRepositoryItem;
            this.propertyName = propertyName;
            this.editAction = action;
            this.propertyValue = propertyValue;
            this.isAnimated = isAnimated;
        }

        public object PropertyValue
        {
            get { return propertyValue; }
        }

        public bool IsAnimated
        {
            get
            {
                return this.isAnimated;
            }
        }

        public RepositoryItemEditAction EditAction
        {
            get
            {
                return this.editAction;
            }
        }

        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }
        }

        public StyleRepository RepositoryItem
        {
            get
            {
                return this.editedRepositoryItem;
            }
        }
    }
}
