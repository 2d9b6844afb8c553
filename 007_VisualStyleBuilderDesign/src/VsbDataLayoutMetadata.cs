/*
 * Describes a RadDataLayout to the style builder. It builds a preview bound to a sample Person,
 * marks each validated item with a blinking error, and fills the validation panel with two docked
 * labels. It adds two label items to the generated layout and then walks the data layout element
 * tree recursively for metadata.
 */
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Styles;
using Telerik.WinControls.Themes.Design;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI.Docking;

namespace VisualStyleBuilder.Design
{
	public class VsbDataLayoutMetadata : VsbGenericControlMetadata<RadDataLayout>
	{
		public VsbDataLayoutMetadata()
			: base("RadDataLayout") {
		}

		protected override RadDataLayout CreatePreviewControl()
		{
			RadDataLayout dataLayout = new RadDataLayout();

			dataLayout.Size = new Size(250, 200);

			VsbDataEntryMetadata.Person person = new VsbDataEntryMetadata.Person();
			// The layout items are generated from the public properties of the Person object.
			dataLayout.DataSource = person;

			// Every validated item gets an always-blinking error, so the preview shows the error
			// indicator.
			dataLayout.DataLayoutElement.ItemValidated += new DataLayoutItemValidatedEventHandler(this.DataEntryElement_ValidatedItem);

			RadLabel radLabel = new RadLabel();
			Label normalLabel = new System.Windows.Forms.Label();
			// Both labels are docked to the top; the one added later is docked first, so the
			// RadLabel appears above the plain label.
			dataLayout.ValidationPanel.PanelContainer.Controls.Add(normalLabel);
			dataLayout.ValidationPanel.PanelContainer.Controls.Add(radLabel);
			radLabel.AutoSize = false;
			radLabel.Dock = DockStyle.Top;
			radLabel.Height = 30;
            radLabel.Padding = new Padding(5);
			radLabel.Text = "ValidationPanel";

			normalLabel.AutoSize = false;
			normalLabel.Dock = DockStyle.Top;
			normalLabel.Height = 30;
            normalLabel.Padding = new Padding(5);
			normalLabel.Text = "is themed separately.";

			dataLayout.ShowValidationPanel = true;

			// Gives the control, which has no parent form, its own binding context so the data
			// source can bind.
			dataLayout.BindingContext = new BindingContext();

			// The layout tree is rebuilt first so that Items holds the generated items; the label
			// items are then placed inside the first two, which needs at least two generated
			// items.
			dataLayout.LayoutControl.ContainerElement.RebuildLayoutTree();
			dataLayout.LayoutControl.AddItem(new LayoutControlLabelItem(), dataLayout.LayoutControl.Items[0], LayoutControlDropPosition.Inside);
			dataLayout.LayoutControl.AddItem(new LayoutControlLabelItem(), dataLayout.LayoutControl.Items[1], LayoutControlDropPosition.Inside);

			return dataLayout;
		}

		private void DataEntryElement_ValidatedItem(object sender, DataLayoutItemValidatedEventArgs e)
		{
			e.ErrorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
			e.ErrorProvider.SetError(sender as Control, "Error");
		}

		/// <summary>
		/// Runs the base registration before adding the data layout element and its descendants.
		/// </summary>
		protected override void RegisterChildInfos(RadDataLayout control)
		{
			base.RegisterChildInfos(control);
			this.AddItemInfoFromElementRecursive(control.DataLayoutElement);
		}
	}
}
