/*
 * Records one property-setting edit on an element so that it can be undone and redone through the
 * application's message dispatch. The constructor captures two things for undo: whether the
 * selection's style group already held a setting for the property, and the element's current
 * value. Undo uses them to choose between restoring the old value and removing the setting. Every
 * undo or redo dispatches a fresh ElementEdited message built on a copy of the stored data, then
 * repaints the visible property grid cells.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using Telerik.WinControls;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;

    public class EditElementHistoryAction : VsbHistoryAction
    {
        private ElementEditedMessageData messageData;
        private bool modifyValue;
        private Object oldValue;

        public EditElementHistoryAction(VsbMessage message) :
            base(message)
        {
            this.messageData = message.Data as ElementEditedMessageData;
            PropertySettingGroup groupStyle = StylesheetHelper.Instance.GetSelectionStyles(message.Selection);
            // True only when the selection has a style group that already contains a setting for
            // this property. When it is false, undoing a modify removes the setting instead of
            // writing a value back.
            this.modifyValue = groupStyle != null && groupStyle.FindSetting(this.messageData.Property) != null;
            this.oldValue = this.messageData.Element.GetValue(messageData.Property);

            string editAction;
            if (this.messageData.Action == ElementEditAction.ModifyPropertySetting)
            {
                editAction = "Modify setting for property ";
            }
            else
            {
                // For a removal, the value read at construction becomes NewValue. Undo turns the
                // action into a modify, so it writes this value back.
                messageData.NewValue = this.messageData.Element.GetValue(this.messageData.Property);
                editAction = "Remove setting for property ";
            }
            this.DisplayText = editAction + this.messageData.Property.Name;
        }

        public override bool Undo()
        {
            this.DispatchMessage(true);
            return true;
        }

        public override bool Redo()
        {
            this.DispatchMessage(false);
            return true;
        }

        private void DispatchMessage(bool undo)
        {
            // Works on a copy so that the stored data keeps its original Action and NewValue
            // across repeated undo and redo.
            ElementEditedMessageData data = new ElementEditedMessageData(this.messageData);
            if (undo)
            {
                switch (this.messageData.Action)
                {
                    case ElementEditAction.ModifyPropertySetting:
                        {
                            if (this.modifyValue == false)
                            {
                                data.Action = ElementEditAction.RemovePropertySetting;
                            }
                            else
                            {
                                data.NewValue = this.oldValue;
                            }
                            break;
                        }
                    case ElementEditAction.RemovePropertySetting:
                        {
                            data.Action = ElementEditAction.ModifyPropertySetting;
                            break;
                        }
                }
            }
            VsbMessage message = new VsbMessage((int)MessageType.ElementEdited, data, this.Message.Sender, this.Message.Selection);
            VSBApplication.Instance.DispatchMessage(message);
            VSBApplication.Instance.View.InvalidateVisiblePropertyGridCells();
        }
    }
}
