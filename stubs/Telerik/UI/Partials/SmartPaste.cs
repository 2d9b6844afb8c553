// Stand-in for the smart paste button of Telerik.WinControls.UI: a click asks for a smart paste
// through SmartPasteRequest.
using System;

namespace Telerik.WinControls.UI
{
    public partial class RadSmartPasteButton
    {
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.SmartPasteRequest?.Invoke(this, new SmartPasteButtonRequestEventArgs());
        }
    }
}
