/*
 * Describes a web cam control for the style builder. The preview runs its element in simulation
 * mode over a tiled background image. The element's theme-effective type gets an element
 * registration. The metadata tree lists the web cam element and the camera border as two top-level
 * entries.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Design.Properties;

namespace VisualStyleBuilder.Design
{
    public class VsbWebCamMetadata : VsbGenericControlMetadata<RadWebCam>
    {
        /// <summary>
        /// The same instance that CreatePreviewControl builds and returns.
        /// </summary>
        RadWebCam webCam;
        public VsbWebCamMetadata()
            : base(nameof(RadWebCam))
        {

        }

        protected override RadWebCam CreatePreviewControl()
        {
            this.webCam = new RadWebCam(true);
            this.webCam.BindingContext = new BindingContext();
            this.webCam.Size = new Size(400, 300);
            ((RadWebCam)this.webCam).WebCamElement.IsSimulationMode = true;
            // The element tree is loaded after simulation mode is set on the element, and the
            // background image is assigned after loading.
            this.webCam.LoadElementTree();
            this.webCam.BackgroundImage = Resources.MapVsbTile;
            return this.webCam;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            StyleGroup registration = this.GetStyleBuilderRegistration();
            var elementType = this.TypedPreviewControl.WebCamElement.GetThemeEffectiveType();
            registration.Registrations.Add(new StyleRegistration(string.Format("{0}", BuilderRegistrationType.Element), elementType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadWebCam control)
        {
            VsbItemMetadata webCamElementInfo = new VsbItemMetadata(control.WebCamElement);
            this.AddChildMetadata(webCamElementInfo);

            VsbItemMetadata webCamBorderElementInfo = new VsbItemMetadata(control.CameraBorderElement);
            // The border sits beside the web cam element rather than under it, shown as WebCam
            // Border.
            webCamBorderElementInfo.DisplayText = "WebCam Border";
            this.AddChildMetadata(webCamBorderElementInfo);
        }
    }
}
