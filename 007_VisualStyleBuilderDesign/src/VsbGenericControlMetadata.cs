/*
 * Generic base for per-control style-builder metadata. Its constructor fixes the order of steps.
 * CreatePreviewControl builds the preview, then the theme role and toolbox image are read from it,
 * a root-element node is added, RegisterChildInfos adds the control-specific nodes, and the two
 * default menu actions are registered. These virtual calls run inside the base constructor, so
 * derived overrides run before any derived constructor body. ResetControlState rebuilds the same
 * tree from the preview control already held. The right-to-left action flips the preview's
 * RightToLeft and reflects the result in a check mark.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.RichTextBox.Model;
    using Telerik.WinControls.RichTextBox.TextGraphics;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.GridView;
    using Telerik.WinControls.UI.StyleBuilder;
    using Telerik.WinControls.UI.TabbedForm;

    /// <summary>
    /// Base class, providing style building support for derived RadControl implementors and their children.
    /// </summary>
    public class VsbGenericControlMetadata<T> : VsbControlMetadata where T : Control, IComponentTreeHandler
    {
        /// <summary>
        /// Built once in the constructor and reused by resets and actions.
        /// </summary>
        private T previewControl;
        private Image metadataImage;

        public VsbGenericControlMetadata(string name)
           : base(name)
        {
            // Must run first, because the theme role, image, root-element node and child infos
            // below all read the preview control.
            this.previewControl = this.CreatePreviewControl();
            this.ItemThemeRole = this.GetDefaultThemeRole();

            this.metadataImage = this.GetMetadataImage();

            this.AddChildMetadata(this.GetDefaultElementMetadata());
            this.RegisterChildInfos(this.previewControl);
            this.RegisterMetadataActions();
        }

        public T TypedPreviewControl
        {
            get
            {
                return this.previewControl;
            }
        }

        public override string StyleRelatedTreeHandlerType
        {
            get
            {
                // When no type has been stored, the preview's ThemeClassName is returned. Once a
                // type is set, the stored value wins.
                string type = base.StyleRelatedTreeHandlerType;

                if (type == null)
                {
                    if (this.previewControl != null)
                    {
                        return this.previewControl.ThemeClassName;
                    }

                    return this.previewControl.GetType().FullName;
                }

                return base.StyleRelatedTreeHandlerType;
            }
            set
            {
                base.StyleRelatedTreeHandlerType = value;
            }
        }

        public override Image MetadataImage
        {
            get { return this.metadataImage; }
        }

        public override Control PreviewControl
        {
            get
            {
                return this.previewControl;
            }
        }

        protected virtual void RegisterMetadataActions()
        {
            // Reset rebuilds the metadata tree and reapplies the theme to the preview. The
            // ampersand marks the menu mnemonic letter.
            VsbMetadataAction resetAction = new VsbMetadataAction("Reset Control Vie&w", this.ResetControlState, null);
            resetAction.ExecutionProperties = ActionExecutionProperties.RebuildMetadataTree | ActionExecutionProperties.ReapplyThemeToPreviewControl;
            this.Actions.Add(resetAction);

            // This action reapplies the theme without rebuilding the tree. UpdateRightToLeftOption
            // sets its check state from the preview's current value.
            VsbMetadataAction rightToLeftAction = new VsbMetadataAction("&Right-to-Left mode", this.ToggleRightToLeft, this.UpdateRightToLeftOption);
            rightToLeftAction.ExecutionProperties = ActionExecutionProperties.ReapplyThemeToPreviewControl;
            this.Actions.Add(rightToLeftAction);
        }

        /// <summary>
        /// Lets derived classes add menu actions whose execution properties come from
        /// CreateExecutionProperties. By default that is a tree rebuild plus a theme reapply.
        /// </summary>
        protected void AddActionItem(string menuItemText, EventHandler<MetadataActionEventArgs> actionHandler, EventHandler<MetadataActionEventArgs> uiInit)
        {
            VsbMetadataAction action = new VsbMetadataAction(menuItemText, actionHandler, uiInit);
            action.ExecutionProperties = this.CreateExecutionProperties(action);
            this.Actions.Add(action);
        }

        protected virtual ActionExecutionProperties CreateExecutionProperties(VsbMetadataAction action)
        {
            return ActionExecutionProperties.RebuildMetadataTree | ActionExecutionProperties.ReapplyThemeToPreviewControl;
        }

        /// <summary>
        /// Clears both child lists, then adds the root-element node and the control children again,
        /// in the same order as the constructor. The preview control itself is not recreated, so
        /// its current state is kept.
        /// </summary>
        protected virtual void ResetControlState(object sender, MetadataActionEventArgs e)
        {
            this.ClearMetadata();
            this.AddChildMetadata(this.GetDefaultElementMetadata());
            this.RegisterChildInfos(this.TypedPreviewControl);
        }

        private void UpdateRightToLeftOption(object sender, MetadataActionEventArgs e)
        {
            // The item is checked only when RightToLeft is Yes. No and Inherit both show it
            // unchecked.
            e.UIProperties.IsChecked = this.TypedPreviewControl.RightToLeft == RightToLeft.Yes;
        }

        /// <summary>
        /// Toggles the value of the <see cref="Control.RightToLeft"/> property between <see cref="RightToLeft.Yes"/> and
        /// <see cref="RightToLeft.No"/>.
        /// </summary>
        protected virtual void ToggleRightToLeft(object sender, MetadataActionEventArgs e)
        {
            // Any value other than Yes, including Inherit, switches to Yes. The check mark is set
            // to match the new value.
            if (this.TypedPreviewControl.RightToLeft == RightToLeft.Yes)
            {
                this.TypedPreviewControl.RightToLeft = RightToLeft.No;
                e.UIProperties.IsChecked = false;
            }
            else
            {
                this.TypedPreviewControl.RightToLeft = RightToLeft.Yes;
                e.UIProperties.IsChecked = true;
            }
        }

        /// <summary>
        /// Leaves only the root-element node, without the control-specific children that
        /// RegisterChildInfos would add.
        /// </summary>
        protected virtual void CreateDefaultControlMetadataTree()
        {
            this.ClearMetadata();
            this.AddChildMetadata(this.GetDefaultElementMetadata());
        }

        protected virtual void ClearMetadata()
        {
            this.ChildItemInfos.Clear();
            this.ChildElementInfos.Clear();
        }

        /// <summary>
        /// Looks up an embedded PNG named after ToolboxBitmapType. For a RadCalendar preview the
        /// name ends in ControlsIcons.RadCalendar.png. If no such resource exists, the stream is
        /// null and the image stays null.
        /// </summary>
        protected virtual Image GetMetadataImage()
        {
            Bitmap image = null;

            Stream stream = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream($"VisualStyleBuilder.Design.Resources.ControlsIcons.{this.ToolboxBitmapType.Name}.png");

            if (stream != null)
            {
                image = new Bitmap(stream);
            }

            return image;
        }

        /// <summary>
        /// Defaults to the preview's runtime type. Overriding it lets a control use another type's
        /// icon name.
        /// </summary>
        protected virtual Type ToolboxBitmapType
        {
            get
            {
                return this.previewControl.GetType();
            }
        }

        /// <summary>
        /// Read from the preview's root element and stored as ItemThemeRole in the constructor.
        /// </summary>
        protected virtual string GetDefaultThemeRole()
        {
            return this.previewControl.RootElement.ThemeRole;
        }

        protected virtual VsbElementMetadata GetDefaultElementMetadata()
        {
            return new VsbElementMetadata(this.previewControl.RootElement);
        }

        /// <summary>
        /// Called once, from the base constructor. Derived classes return their configured preview
        /// control here.
        /// </summary>
        protected virtual T CreatePreviewControl()
        {
            return null;
        }

        /// <summary>
        /// Empty here. Derived classes add their element nodes and call this from their own
        /// overrides.
        /// </summary>
        protected virtual void RegisterChildInfos(T control)
        {
        }
    }
}
