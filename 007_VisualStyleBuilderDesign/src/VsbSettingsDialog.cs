/*
 * Settings dialog that edits a new VsbSettings built from the application's settings. The
 * constructor builds the general, design view and preview view pages around that object, lists
 * them by Text, and selects the first. Choosing a list entry themes that page and swaps it into
 * the content panel. The dialog never writes back to the application, so callers read
 * EditedSettings after it closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
	public partial class VsbSettingsDialog : RadForm
	{
		private VsbSettings	editedSettings;
		private List<VsbSettingsPage>	settingsPages;

		public VsbSettingsDialog()
		{
			InitializeComponent();
			
			editedSettings = new VsbSettings(VSBApplication.Instance.Settings);
			settingsPages = new List<VsbSettingsPage>();
			// Pages must exist before the list is filled, because each list item carries its page
			// in Tag.
			CreateSettingsPages();
			PopulateSettingsPagesList();
		}

		private void PopulateSettingsPagesList()
		{
			propertyPagesList.BeginUpdate();
			
			foreach(VsbSettingsPage page in settingsPages)
			{
				RadListDataItem item = new RadListDataItem(page.Text);
				item.Tag = page;
				propertyPagesList.Items.Add(item);
			}
			
			propertyPagesList.EndUpdate();
			
			// Selecting index 0 raises SelectedIndexChanged, which shows the first page.
			propertyPagesList.SelectedIndex = 0;
		}
		
		private void CreateSettingsPages()
		{
			settingsPages.Add(new VsbGeneralSettings(editedSettings));
			settingsPages.Add(new VsbDesignViewSettings(editedSettings));
			settingsPages.Add(new VsbPreviewViewSettings(editedSettings));
		}
		
		public VsbSettings EditedSettings
		{
			get
			{
				return editedSettings;
			}
		}

		private void propertyPagesList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			RadListDataItem item = (RadListDataItem) propertyPagesList.SelectedItem;
			
			if(item == null)
				return;
			
			DisplayPage(item.Tag as VsbSettingsPage);
		}
		
		private void DisplayPage(VsbSettingsPage page)
		{
			page.Dock = DockStyle.Fill;
			// Uses the live application's theme name, not the one being edited.
			ThemeResolutionService.ApplyThemeToControlTree(page, VSBApplication.Instance.Settings.ThemeName);
			
			// Clearing hosts one page at a time. Removed pages are not disposed, so they keep
			// their state when shown again.
			contentPanel.Controls.Clear();
			contentPanel.Controls.Add(page);			
		}
	}
}
