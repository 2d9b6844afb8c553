/*
 * Declares what a settings editor control must provide: a designer and an element it works on, a
 * check for which element types it supports, and an animation switch.
 */
using System;

using VisualStyleBuilder.Design;

namespace Telerik.WinControls.Themes.Design
{
    #region Interfaces

    public interface ISettingsControl
    {
        IVisualStyleBuilder Designer { get; set; }
        RadElement Element { get; set; }

        bool IsSupportedElementType(Type type);
        bool EnableAnimation { get; set; }
    }

    #endregion
}
