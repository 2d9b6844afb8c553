/*
 * Describes a standalone check mark to the style builder. It uses a small host control,
 * VsbRadCheckMarkControl, whose created child is a RadCheckmark holding a centred image primitive.
 * The metadata reads that checkmark back through CheckMark and registers it recursively. It
 * renames the resulting item and its first child element, then adds an item-style relation for
 * that first child item. Clicking the host cycles the check state so each state can be previewed.
 */
using System;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Themes;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;

namespace VisualStyleBuilder.Design
{
    public class VsbCheckmarkMetadata : VsbGenericControlMetadata<VsbRadCheckMarkControl>
    {
        public VsbCheckmarkMetadata():base("RadCheckmark")
        { 
        }

        /// <summary>
        /// The toolbox icon is taken from RadCheckBox instead of the preview control type.
        /// </summary>
        protected override Type ToolboxBitmapType 
        {
            get
            {
                return typeof(RadCheckBox);
            }
        }

        protected override VsbRadCheckMarkControl CreatePreviewControl()
        {
            return new VsbRadCheckMarkControl();
        }

		protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            // Relies on child metadata index 0 being the checkmark item that RegisterChildInfos
            // adds.
            this.AddRelationForItem(this.GetChildMetadata<VsbItemMetadata>(0), BuilderRegistrationType.ItemStyle);
        }
		
		protected override void RegisterChildInfos(VsbRadCheckMarkControl control)
        {
            this.AddItemInfoFromElementRecursive(control.CheckMark);
            VsbItemMetadata checkMarkInfo = this.GetChildMetadata<VsbItemMetadata>(0);
            checkMarkInfo.DisplayText = "RadCheckmark";
            // The checkmark item's first child element metadata is given the same display name as
            // the item.
            checkMarkInfo.GetChildMetadata<VsbElementMetadata>(0).DisplayText = "RadCheckmark";
        }
    }

    public class VsbRadCheckMarkControl : RadControl
    {
        public Telerik.WinControls.UI.RadCheckmark CheckMark
        {
            get
            {
                // Reads the root's first child, which CreateChildItems adds; the as-cast returns
                // null if another element sits there.
                return this.RootElement.Children[0] as Telerik.WinControls.UI.RadCheckmark;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Cycles Indeterminate to Off to On and back to Indeterminate; a checkmark that is On
            // becomes Indeterminate after one click and Off after two.
            if (this.CheckMark.CheckState == ToggleState.Indeterminate)
            {
                this.CheckMark.CheckState = ToggleState.Off;
            }
            else if (this.CheckMark.CheckState == ToggleState.Off)
            {
                this.CheckMark.CheckState = ToggleState.On;
            }
            else
            {
                this.CheckMark.CheckState = ToggleState.Indeterminate;
            }
        }

        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            RadCheckmark checkMarkElement = new RadCheckmark();
            checkMarkElement.EnableVisualStates = true;
            ImagePrimitive imagePrimitive = new ImagePrimitive();
            imagePrimitive.Alignment = ContentAlignment.MiddleCenter;
            checkMarkElement.Children.Add(imagePrimitive);
            parent.Children.Add(checkMarkElement);
        }

        public override string ThemeClassName
        {
            get
            {
                // The getter returns "RadCheckmark" whatever was assigned, though the setter still
                // passes the value to the base.
                return "RadCheckmark";
            }
            set
            {
                base.ThemeClassName = value;
            }
        }

        protected override Size DefaultSize
        {
            get
            {
                // The host defaults to 32 by 32 pixels when no size is set.
                return new Size(32, 32);
            }
        }
    }
}
