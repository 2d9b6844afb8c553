/*
 * Provides the RadSmartPasteButton preview, labelled Smart Paste, with a SmartPasteRequest
 * handler. It registers a PaintNonMixed style for the button element's theme type and describes
 * the element through VsbSmartPasteButtonElementMetadata.
 */
using System;
using System.Threading.Tasks;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbSmartPasteButtonMetadata : VsbGenericControlMetadata<RadSmartPasteButton>
    {
        public VsbSmartPasteButtonMetadata() : base("RadSmartPasteButton")
        {
        }

        protected override RadSmartPasteButton CreatePreviewControl()
        {
            var control = new RadSmartPasteButton() { Text = "Smart Paste" };
            control.SmartPasteRequest += this.Button_SmartPasteRequest;
            return control;
        }

        /// <summary>
        /// The handler ignores its arguments and only waits five seconds. Sleep runs inside
        /// Task.Run on a pool thread, so the UI thread stays free while the task is awaited.
        /// </summary>
        private async void Button_SmartPasteRequest(object sender, SmartPasteButtonRequestEventArgs e)
        {
            await Task.Run(() =>
            {
                System.Threading.Thread.Sleep(5000);
            });
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            var styleBuilderRegistration = this.GetStyleBuilderRegistration();
            var type = this.TypedPreviewControl.SmartPasteButtonElement.GetThemeEffectiveType();
            styleBuilderRegistration.Registrations.Add(new StyleRegistration(BuilderRegistrationType.PaintNonMixed.ToString(), type.FullName,
                string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadSmartPasteButton control)
        {
            base.RegisterChildInfos(control);
            // Uses the dedicated element metadata, which orders the element's children itself,
            // instead of a recursive walk.
            this.AddChildMetadata(new VsbSmartPasteButtonElementMetadata(control.SmartPasteButtonElement));
        }
    }
}
