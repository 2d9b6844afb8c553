using Telerik.WinControls;
using Telerik.WinControls.UI;


namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents visualization of RadLabel's elements for Visual StyleBuilder's preview tree.
    /// </summary>
    public class VsbLabelMetadata : VsbGenericControlMetadata<RadLabel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VsbLabelMetadata"/> class.
        /// </summary>
        public VsbLabelMetadata() : base("RadLabel")
        {
            // Style lookups are matched against the label root element type rather than the
            // control's own type.
            this.StyleRelatedElementType = typeof(RadLabelRootElement);
        }

        /// <summary>
        /// Creates the Style Builder Registration.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            // This builds a new group instead of calling the base, so the only registration is the
            // element-type default for RadLabelRootElement under the preview handler's theme
            // class.
            var group = new StyleGroup();
            group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeDefault.ToString(), typeof(RadLabelRootElement).FullName,
                                                          this.PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
            AddStyleBuilderRegistration(group);
        }


        protected override RadLabel CreatePreviewControl()
        {
            return new RadLabel() { Text = "RadLabel" };
        }

        /// <summary>
        /// Builds the full elements hierarchy for RadLabel
        /// </summary>
        protected override void RegisterChildInfos(RadLabel control)
        {
            base.RegisterChildInfos(control);
            AddItemInfoFromElementRecursive(control.LabelElement);
        }
    }
}
