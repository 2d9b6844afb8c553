/*
 * Property-grid editor for the activity's Parameters dictionary: the inline template shows
 * (Collection) with a ... button that switches to dialog mode, and ShowDialog opens the designer's
 * dynamic argument dialog on the owning activity's Parameters inside an editing scope.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace BRILELIN.ActivityLibrary.DynamicInvoke {
	public class ParameterPropertyEditor : DialogPropertyValueEditor {
		public ParameterPropertyEditor() {
			string str = @"<DataTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                            xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                            xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'>
                <DockPanel LastChildFill='True'>
                    <pe:EditModeSwitchButton TargetEditMode='Dialog' Name='EditButton' DockPanel.Dock='Right' Content='...' />
                    <TextBlock Text='(Collection)' Margin='2,0,0,0' VerticalAlignment='Center'/>
                </DockPanel>
            </DataTemplate>";

			// A template that fails to parse is ignored, leaving the base class's inline template
			// in place.
			try {
				using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(str))) {
					this.InlineEditorTemplate = (DataTemplate)System.Windows.Markup.XamlReader.Load(stream);
				}
			} catch (Exception) {
			}
		}

		public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource) {
			ModelPropertyEntryToOwnerActivityConverter c = new ModelPropertyEntryToOwnerActivityConverter();
			// The edited entry is DefineParameters, so the converter climbs to the owning
			// activity's model item, whose Parameters property is the dictionary the dialog edits.
			ModelItem m = (ModelItem)c.Convert(propertyValue.ParentProperty, typeof(ModelItem), false, null);
			var o = m.Properties["Parameters"].Dictionary;
			var editingContext = o.GetEditingContext();

			var dialogOptions = new DynamicArgumentDesignerOptions() { Title = "Parameters" };

			using (ModelEditingScope s = o.BeginEdit("ParametersEditing")) {
				bool? result = DynamicArgumentDialog.ShowDialog(m, o, editingContext, m.View, dialogOptions);

				// Only an explicit true commits the scope; false or a null result reverts every
				// change made in the dialog.
				if (result.GetValueOrDefault()) {
					s.Complete();
				} else {
					s.Revert();
				}
			}
		}
	}
}
