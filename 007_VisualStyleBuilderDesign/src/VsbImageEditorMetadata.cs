/*
 * Describes the RadImageEditor control to the style builder. It builds a 600x400 preview editor
 * showing the bundled splash image, adds a canvas-color style registration keyed by the editor
 * element's theme type, and lays out a metadata tree. The tree runs from the editor element to the
 * commands element with Open, Save, Undo and Redo buttons, the canvas element with Accept and
 * Cancel buttons, and the zoom element. Registrations read the preview through
 * TypedPreviewControl, so a preview must exist before they run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

using VisualStyleBuilder.Design.Properties;

namespace VisualStyleBuilder.Design
{
    public class VsbImageEditorMetadata : VsbGenericControlMetadata<RadImageEditor>
    {
        private RadImageEditor imageEditor;
        private Dictionary<Type, object> elementSet = new Dictionary<Type, object>();

        public VsbImageEditorMetadata()
            : base("RadImageEditor")
        {
        }

        protected override RadImageEditor CreatePreviewControl()
        {
            // The new editor is also kept in a field as well as being returned.
            this.imageEditor = new RadImageEditor();
            this.imageEditor.Size = new Size(600, 400);

            // Opening the embedded splash resource gives the preview canvas an image to show
            // instead of an empty surface.
            this.imageEditor.OpenImage(Resources.splash);
            this.imageEditor.LoadElementTree();

            return this.imageEditor;
        }

        protected override void CreateDefaultRegistrations()
        {
            // The base registrations are added first, and the canvas-color entry is then appended
            // to the same style group.
            base.CreateDefaultRegistrations();

            StyleGroup sg = this.GetStyleBuilderRegistration();

            // The registration is keyed by the full name of the element's theme-effective type;
            // the three empty strings leave the remaining fields of the registration blank.
            Type imageEditorElementType = this.TypedPreviewControl.ImageEditorElement.GetThemeEffectiveType();
            sg.Registrations.Add(new StyleRegistration(BuilderRegistrationType.CanvasColor.ToString(),
                imageEditorElementType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadImageEditor control)
        {
            VsbItemMetadata mainMetadata = new VsbItemMetadata(control.ImageEditorElement);
            this.AddChildMetadata(mainMetadata);

            ImageEditorCommandsElement commandsElement = control.ImageEditorElement.CommandsElement;
            VsbItemMetadata commandMetadata = new VsbItemMetadata(commandsElement);
            mainMetadata.AddChildMetadata(commandMetadata);

            VsbItemMetadata buttonMetadata = new VsbItemMetadata(commandsElement.OpenButton);
            buttonMetadata.DisplayText = "Open Button";
            // The button metadata is passed both as the target and alongside its own element, so
            // the button's element infos attach to its own node.
            buttonMetadata.AddElementInfos(buttonMetadata, commandsElement.OpenButton);

            commandMetadata.AddChildMetadata(buttonMetadata);

            // The variable is reused, but each earlier node was already added to commandMetadata,
            // so it stays in the tree.
            buttonMetadata = new VsbItemMetadata(commandsElement.SaveButton);
            buttonMetadata.DisplayText = "Save Button";
            buttonMetadata.AddElementInfos(buttonMetadata, commandsElement.SaveButton);

            commandMetadata.AddChildMetadata(buttonMetadata);

            buttonMetadata = new VsbItemMetadata(commandsElement.UndoButton);
            buttonMetadata.DisplayText = "Undo Button";
            buttonMetadata.AddElementInfos(buttonMetadata, commandsElement.UndoButton);

            commandMetadata.AddChildMetadata(buttonMetadata);

            buttonMetadata = new VsbItemMetadata(commandsElement.RedoButton);
            buttonMetadata.DisplayText = "Redo Button";
            buttonMetadata.AddElementInfos(buttonMetadata, commandsElement.RedoButton);

            commandMetadata.AddChildMetadata(buttonMetadata);

            ImageEditorCanvasElement canvasElement = control.ImageEditorElement.CanvasElement;

            VsbItemMetadata canvasMetadata = new VsbItemMetadata(canvasElement);
            mainMetadata.AddChildMetadata(canvasMetadata);

            // The canvas's own buttons hang under the canvas node rather than the commands node,
            // which keeps the two groups apart in the tree.
            buttonMetadata = new VsbItemMetadata(canvasElement.AcceptButton);
            buttonMetadata.DisplayText = "Accept Button";
            buttonMetadata.AddElementInfos(buttonMetadata, canvasElement.AcceptButton);

            canvasMetadata.AddChildMetadata(buttonMetadata);

            buttonMetadata = new VsbItemMetadata(canvasElement.CancelButton);
            buttonMetadata.DisplayText = "Cancel Button";
            buttonMetadata.AddElementInfos(buttonMetadata, canvasElement.CancelButton);

            canvasMetadata.AddChildMetadata(buttonMetadata);

            // The zoom element gets a plain node with no display text or element infos of its own.
            VsbItemMetadata zoomMetadata = new VsbItemMetadata(control.ImageEditorElement.ZoomElement);
            mainMetadata.AddChildMetadata(zoomMetadata);
        }
    }
}
