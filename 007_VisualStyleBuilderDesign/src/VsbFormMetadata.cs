using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents visualization of RadForm's element tree for Visual StyleBuilder's preview tree.
    /// </summary>
    public class VsbFormMetadata : VsbGenericControlMetadata<RadForm>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VsbFormMetadata"/> class.
        /// </summary>
        public VsbFormMetadata() : base("RadForm")
        {

        }

        /// <summary>
        /// Creates a RadForm instance.
        /// </summary>
        protected override RadForm CreatePreviewControl()
        {
            RadForm radForm = new RadForm();
            // A non-top-level form can be hosted inside the preview area like an ordinary child
            // control.
            radForm.TopLevel = false;
            radForm.Size = new System.Drawing.Size(500, 400);
            // The handler is attached before Show so that the first Shown event reaches it.
            radForm.Shown += new System.EventHandler(Form_Shown);
            radForm.Show();
            radForm.FormClosing += new FormClosingEventHandler(form_FormClosing);

            // The behavior is replaced after the form is shown, so the form is already shown when
            // the custom behavior takes over.
            radForm.FormBehavior = new VsbFormBehavior(radForm, true);
            return radForm;
        }

        private void Form_Shown(object sender, System.EventArgs e)
        {
            RadForm radForm = sender as RadForm;
            // These parts are forced visible so that each of them appears in the preview and can
            // be styled.
            radForm.FormElement.Border.Visibility = ElementVisibility.Visible;
            radForm.FormElement.ImageBorder.Visibility = ElementVisibility.Visible;
            radForm.FormElement.TitleBar.HelpButton.Visibility = ElementVisibility.Visible;
        }

        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is always cancelled, so the title bar close button cannot dispose the
            // preview form.
            e.Cancel = true;
        }

        /// <summary>
        /// Builds child elements hierarchy.
        /// </summary>
        protected override void RegisterChildInfos(RadForm control)
        {
            base.RegisterChildInfos(control);
            AddChildMetadata(new VsbFormElementMetadata(control.FormElement));
        }

        class VsbFormBehavior : RadFormBehavior
        {
            public VsbFormBehavior(Telerik.WinControls.IComponentTreeHandler treeHandler, bool shouldCreateChildren)
                : base(treeHandler, shouldCreateChildren)
            {

            }

            /// <summary>
            /// Gets a value indicating whether the form is maximized when it is a child of a <see cref="RadMdiControl"/>.
            /// </summary>
            /// <returns>true if the form is currently maximized; otherwise, false.
            /// </returns>
            protected override bool IsMdiChildMaximized
            {
                get
                {
                    // Always reports maximized, whatever the form's real window state is.
                    return true;
                }
            }
        }
    }
}
