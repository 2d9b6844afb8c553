/*
 * A menu item that holds one VsbMetadataAction in Action and takes its theme styling from plain
 * RadMenuItem rather than its own type.
 */
using System;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design;

public class RadMenuActionItem : RadMenuItem
{
    private VsbMetadataAction associatedAction;

    public VsbMetadataAction Action
    {
        get => associatedAction;
        set => associatedAction = value;
    }

    protected override Type ThemeEffectiveType => typeof(RadMenuItem);
}
