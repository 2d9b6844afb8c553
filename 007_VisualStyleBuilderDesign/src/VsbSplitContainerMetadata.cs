/*
 * Describes a RadSplitContainer to the visual style builder. CreateDefaultRegistrations adds two
 * style groups: one for the container's root element and one for SplitPanel. CreatePreviewControl
 * builds a nested sample layout. RegisterChildInfos then attaches styleable metadata for the
 * splitter, the container element and the panel elements. RegisterChildInfos reads the control's
 * first splitter and first panel, so the control passed in needs at least two panels.
 */
using Telerik.WinControls;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using System.Drawing;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
	public class VsbSplitContainerMetadata : VsbGenericControlMetadata<RadSplitContainer>
	{
		/// <summary>
		/// Lets a caller or subclass supply the metadata name; the parameterless constructor fixes
		/// it to "RadSplitContainer".
		/// </summary>
		public VsbSplitContainerMetadata(string name)  : base(name)
		{
		}

		public VsbSplitContainerMetadata()
			: base("RadSplitContainer")
		{
		}

		protected override void CreateDefaultRegistrations()
		{
			// Each group holds one registration that maps RootRadElement under a control type, so
			// the container and standalone SplitPanels are styled as separate targets.
			StyleGroup group1 = new StyleGroup();
			group1.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeControlType.ToString(), typeof(RootRadElement).FullName, typeof(RadSplitContainer).FullName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(group1);

			group1 = new StyleGroup();
			group1.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeControlType.ToString(), typeof(RootRadElement).FullName, typeof(SplitPanel).FullName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(group1);
		}

		public override void ResetPreviewControlStyleSettings()
		{
			base.ResetPreviewControlStyleSettings();
			// After the base reset, styles are also cleared directly on the preview control.
			VsbHelperMethods.ClearControlStyles(this.PreviewControl, true);
		}

		protected override RadSplitContainer CreatePreviewControl()
		{
			// The root gets three panels, giving it two splitters, and its middle panel hosts a
			// horizontal container with two panels, so the preview shows both orientations and a
			// nested splitter.
			RadSplitContainer root = new RadSplitContainer();
			root.SplitPanels.Add(new SplitPanel());
			RadSplitContainer innerContainer = new RadSplitContainer(Orientation.Horizontal);
			innerContainer.SplitPanels.Add(new SplitPanel());
			innerContainer.SplitPanels.Add(new SplitPanel());

			SplitPanel panel = new SplitPanel();
			panel.Controls.Add(innerContainer);
			innerContainer.Dock = DockStyle.Fill;
			root.SplitPanels.Add(panel);

			root.SplitPanels.Add(new SplitPanel());
			root.Size = new System.Drawing.Size(400, 400);

			// Builds the element tree and the control before returning, so the splitter and panel
			// elements read later already exist.
			root.LoadElementTree();
			root.CreateControl();
			return root;
		}

		protected override void RegisterChildInfos(RadSplitContainer control)
		{
			// Only the first splitter is described as the sample, which requires at least two
			// panels.
			SplitterElement splitter = control.Splitters[0];
			VsbItemMetadata splitterItem = new VsbItemMetadata(splitter);
			splitterItem.AddChildMetadata(new VsbElementMetadata(splitter.BackgroundFill));
			splitterItem.AddChildMetadata(new VsbElementMetadata(splitter.Border));
			VsbItemMetadata splitterLayoutMetaData = new VsbItemMetadata(splitter.Layout);
			// The layout's element tree is added recursively under the splitter item itself.
			splitterItem.AddItemInfoFromElementRecursive(splitter.Layout);

			VsbItemMetadata splitterContainerMetadata = new VsbItemMetadata(control.SplitContainerElement);
			splitterContainerMetadata.AddChildMetadata(splitterItem);
			this.AddChildMetadata(splitterContainerMetadata);

			// The cast reaches the container's own panel element, whose fill and border are
			// registered at the top level.
			this.AddChildMetadata(new VsbElementMetadata(((SplitPanel)control).SplitPanelElement.Fill));
			this.AddChildMetadata(new VsbElementMetadata(((SplitPanel)control).SplitPanelElement.Border));

			SplitPanelElement splitPanelElement = control.SplitPanels[0].SplitPanelElement;
			VsbItemMetadata splitPanelElementItem = new VsbItemMetadata(splitPanelElement);
			// Ties this panel item to the container's theme class name.
			splitPanelElementItem.StyleRelatedTreeHandlerType = control.ThemeClassName;
			splitPanelElementItem.AddChildMetadata(new VsbElementMetadata(splitPanelElement.Fill));
			splitPanelElementItem.AddChildMetadata(new VsbElementMetadata(splitPanelElement.Border));
			this.AddChildMetadata(splitPanelElementItem);
		}
	}

}
