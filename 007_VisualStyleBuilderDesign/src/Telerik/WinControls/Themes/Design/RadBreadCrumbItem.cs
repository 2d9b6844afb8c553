/*
 * A single breadcrumb crumb built from a themed fill, a border and an image-and-text panel whose
 * text mirrors the item's Text. RadBreadCrumbElement sets the CrumbSelected flag when the item is
 * inserted, and the item copies that flag onto its descendant elements so theme rules on the
 * primitives can respond to it. Clicks are passed on to the hosting RadBreadCrumb's
 * BreadCrumbClicked delegate.
 */
using System;
using Telerik.WinControls.Primitives;

using Telerik.WinControls.Layouts;

using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Telerik.WinControls.Themes.Design
{
    public class RadBreadCrumbItem : RadItem
    {
        /// <summary>
        /// Registered with a default of false and the CanInheritValue option.
        /// </summary>
        public static RadProperty CrumbSelectedProperty =
            RadProperty.Register("CrumbSelected",
            typeof(bool), typeof(RadBreadCrumbItem),
            new RadElementPropertyMetadata(
            false, ElementPropertyOptions.CanInheritValue));

        public bool CrumbSelected
        {
            get
            {
                return ((bool)this.GetValue(CrumbSelectedProperty));
            }
            set
            {
                this.SetValue(CrumbSelectedProperty, value);
            }
        }

        #region Construstors

        public RadBreadCrumbItem() : this("", null)
        { }
        public RadBreadCrumbItem(string text) : this(text, null)
        { }
        /// <summary>
        /// Tag holds the optional element; the shorter constructors pass an empty text and a null
        /// element.
        /// </summary>
        public RadBreadCrumbItem(string text, RadElement element)
        {
            this.Text = text;
            this.Tag = element;
        }
        #endregion

        /// <summary>
        /// Children are added in the order fill, border, then layout panel, and the Class values
        /// name the parts the breadcrumb theme styles.
        /// </summary>
        protected override void CreateChildElements()
        {
            this.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;

            this.Class = "BreadCrumbItem";

            FillPrimitive baseFill = new FillPrimitive();
            baseFill.Class = "BreadCrumbItemFill";
            this.Children.Add(baseFill);

            BorderPrimitive border = new BorderPrimitive();
            border.Class = "BreadCrumbItemBorder";
            this.Children.Add(border);

            ImageAndTextLayoutPanel panel = new ImageAndTextLayoutPanel();
            panel.Class = "BreadCrumbItemLayout";
            panel.TextImageRelation = TextImageRelation.ImageBeforeText;
            

            ImagePrimitive image = new ImagePrimitive();
            image.Class = "BreadCrumbItemImage";
            // These flags tell the ImageAndTextLayoutPanel which child is the image and which is
            // the text, so ImageBeforeText can place the image first.
            image.SetValue(ImageAndTextLayoutPanel.IsImagePrimitiveProperty, true);
            
            

            panel.Children.Add(image);

            TextPrimitive text = new TextPrimitive();
            text.Class = "BreadCrumbItemText";
            text.SetValue(ImageAndTextLayoutPanel.IsTextPrimitiveProperty, true);            
            // Two-way binding keeps the primitive's text and the item's Text in step whichever
            // side changes.
            text.BindProperty(TextPrimitive.TextProperty, this, TextProperty, PropertyBindingOptions.TwoWay);

            panel.Children.Add(text);

            this.Children.Add(panel);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The cast assumes the item is hosted by a RadBreadCrumb. If there is no element tree
            // or no handler is assigned, the click does nothing further.
            if (this.ElementTree != null)
                if (((RadBreadCrumb)this.ElementTree.Control).BreadCrumbClicked != null)
                    ((RadBreadCrumb)this.ElementTree.Control).BreadCrumbClicked(this, EventArgs.Empty);                
        }


        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CrumbSelectedProperty)
            {
                // Every element from ChildrenHierarchy receives the new value, so theme states on
                // the primitives follow the item's selection.
                foreach (RadElement child in this.ChildrenHierarchy )
                {
                    child.SetValue(CrumbSelectedProperty, e.NewValue); 
                }
            }
        }
    }
}
