/*
 * Describes RadDataEntry to the style builder. The preview is bound to an empty Person object, so
 * the data entry has two properties to build editors from. Its validation panel is shown and
 * filled with a RadLabel and a standard Label. A handler marks every validated item with a
 * blinking error, so error visuals show in the preview. The data entry element is registered
 * recursively under a fixed display name.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
namespace VisualStyleBuilder.Design
{
    public class VsbDataEntryMetadata : VsbGenericControlMetadata<RadDataEntry>
    {
        /// <summary>
        /// Minimal bindable type with two read-write properties; a new instance holds Age 0 and
        /// Name null.
        /// </summary>
        internal class Person
        {
            private int age;
            private string name;

            public Person () { }
            public int Age
            {
                get { return this.age; }
                set { this.age = value; }
            }
            public string Name
            {
                get { return this.name; }
                set { this.name = value; }
            }
        }

        public VsbDataEntryMetadata():base("RadDataEntry")
        { 
            
        }

        protected override RadDataEntry CreatePreviewControl()
        {
            RadDataEntry dataEntry = new RadDataEntry()
            {
                Size = new Size(250, 200),
                DataSource = new Person()
            };

            // The handler flags every validated item as an error, whatever its value.
            dataEntry.DataEntryElement.ItemValidated += new ItemValidatedEventHandler(DataEntryElement_ValidatedItem);
            dataEntry.ShowValidationPanel = true;

            //populate the Validation panel a little bit
            RadLabel validationPanel = new RadLabel();
            Label lbl = new Label();
            // Both labels dock to the top, and WinForms docks the last-added control first. The
            // RadLabel therefore appears above the Label, and the two read as one sentence.
            dataEntry.ValidationPanel.PanelContainer.Controls.Add(lbl);
            dataEntry.ValidationPanel.PanelContainer.Controls.Add(validationPanel);
            validationPanel.AutoSize = false;
            validationPanel.Dock = DockStyle.Top;
            validationPanel.Height = 30;
            validationPanel.Padding = new System.Windows.Forms.Padding(5);
            validationPanel.Text= "ValidationPanel";
            lbl.AutoSize = false;
            lbl.Dock = DockStyle.Top;
            lbl.Height = 30;
            lbl.Padding = new System.Windows.Forms.Padding(5);
            lbl.Text = "is themed separately.";

            return dataEntry;
        }

        private void DataEntryElement_ValidatedItem(object sender, ItemValidatedEventArgs e)
        {
            // Blinks on every validated item. The sender is cast with as, so a sender that isn't a
            // Control reaches SetError as null.
            e.ErrorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
            e.ErrorProvider.SetError(sender as Control, "Error");
        }

		protected override void RegisterChildInfos(RadDataEntry control)
        {
            base.RegisterChildInfos(control);
            // The metadata returned by the recursive registration is renamed in the same
            // statement.
            this.AddItemInfoFromElementRecursive(control.DataEntryElement).DisplayText = "DataEntryElement";
        }
    }
}
