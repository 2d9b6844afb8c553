using System;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// A page of the settings dialog: edits the settings object it was given, filled from it when
    /// the page loads.
    /// </summary>
    public class VsbSettingsPage : UserControl
    {
        private VsbSettings settings;

        public VsbSettingsPage()
        {
        }

        public VsbSettingsPage(VsbSettings settings)
        {
            this.settings = settings;
        }

        public VsbSettings Settings
        {
            get { return this.settings; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.settings != null)
            {
                this.InitializeFromSettings();
            }
        }

        protected virtual void InitializeFromSettings()
        {
        }
    }

    /// <summary>
    /// The settings page of the preview view. The preview view has no setting of its own in
    /// VsbSettings, so the page edits none.
    /// </summary>
    public class VsbPreviewViewSettings : VsbSettingsPage
    {
        public VsbPreviewViewSettings(VsbSettings settings)
            : base(settings)
        {
            this.Text = "Preview View";
        }
    }
}
