/*
 * Builds repository items from one or more XML themes and lets the user choose which to keep. A
 * caller calls ProcessTheme once per theme, which appends to extractedItems. It then calls
 * LoadExtractedRepositoryItems to bind that list to the grid, shows the form, and reads
 * GetSelectedRepositoryItems after Save closes it with DialogResult.OK. Double-clicking a row
 * opens a RepositoryItemViewer for that item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
	public partial class RepositoryExtractorForm : RadForm
	{
		/// <summary>
		/// Holds the items from every ProcessTheme call so far; the grid shows them only after
		/// LoadExtractedRepositoryItems rebuilds its rows.
		/// </summary>
		private List<StyleRepository> extractedItems;

		public RepositoryExtractorForm()
		{
			InitializeComponent();

			this.CancelButton = btnCancel;
			this.AcceptButton = btnSave;
			
			// Select All and Group By Type stay disabled until LoadExtractedRepositoryItems has
			// bound at least one row.
			this.checkGroupByType.Enabled = this.selectAllCheckBox.Enabled = false;
			this.extractedItems = new List<StyleRepository>();
			
			this.gridExtractedItems.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			this.gridExtractedItems.TableElement.RowHeight = 35;
			
			this.gridExtractedItems.ValueChanged += this.gridRepositoryItems_ValueChanged;
			this.gridExtractedItems.CellDoubleClick += this.gridExtractedItems_CellDoubleClick;
		}
		
		/// <summary>
		/// Returns the form's own list instance, so later ProcessTheme calls show up in a reference
		/// a caller already holds.
		/// </summary>
		public List<StyleRepository> AvailableRepositoryItems
		{
			get { return this.extractedItems; }
		}

		/// <summary>
		/// Walks the bound rows and collects the underlying StyleRepository of each row whose
		/// IsSelected is true. Before any load it returns an empty list.
		/// </summary>
		public List<StyleRepository> GetSelectedRepositoryItems()
		{
			var selectedItems = new List<StyleRepository>();

			if (this.gridExtractedItems.DataSource == null)
			{
				return selectedItems;
			}

			var items = this.gridExtractedItems.DataSource as BindingList<SaveableRepositoryItem>;
			foreach (var item in items)
			{
				if (item.IsSelected)
				{
					selectedItems.Add(item.Item.RepositoryItem);
				}
			}

			return selectedItems;
		}

		public void ProcessTheme(XmlTheme theme)
		{
			try
			{
				// A failing theme is reported in a message box instead of being thrown, so the
				// caller can go on with the next theme.
				this.extractedItems.AddRange(RepositoryHelper.Instance.GenerateRepositoryItems(new XmlTheme[] { theme }));
			}
			catch (System.Exception ex)
			{
				VSBApplication.Instance.ShowMessageBox(ex.Message, "Repository Extractor", MessageBoxButtons.OK, RadMessageIcon.Error);
			}
		}

		public void LoadExtractedRepositoryItems()
		{
			var items = new BindingList<SaveableRepositoryItem>();
			foreach (var item in this.extractedItems)
			{
				// Each item is wrapped in a view model and a saveable row, and gets a preview
				// image at the default preview size.
				var saveableItem = new SaveableRepositoryItem(RepositoryItemViewModelFactory.CreateRepositoryItemModel(item));
				saveableItem.ItemPreview = PreviewHelper.GetPreviewImageForRepositoryItem(item, VsbConstants.BoundsConstants.DefaultPreviewSize);
				items.Add(saveableItem);
			}

			// Resets the table element before a new data source is set, so rows from an earlier
			// load are dropped.
			this.gridExtractedItems.TableElement.Update(GridUINotifyAction.Reset, null);
			this.gridExtractedItems.DataSource = items;
			// Column settings must come after DataSource is set, because the grid creates its
			// columns from SaveableRepositoryItem when it binds.
			this.gridExtractedItems.Columns[0].MinWidth = this.gridExtractedItems.Columns[0].MaxWidth = 30;
			this.gridExtractedItems.Columns[2].ReadOnly = true;
			this.gridExtractedItems.Columns["ItemType"].IsVisible = false;

			// For example, 12 extracted items give "12 repository items have been generated".
			this.labelResultInfo.Text = string.Format("{0} repository items have been generated", this.gridExtractedItems.Rows.Count);

			if (this.gridExtractedItems.Rows.Count > 0)
			{
				this.checkGroupByType.Enabled = this.selectAllCheckBox.Enabled = true;
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
		}

		private void OnBtnSave_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void OnBtnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void gridRepositoryItems_ValueChanged(object sender, EventArgs args)
		{
			// Ends the edit as soon as a check box cell changes, so the value reaches the bound
			// item without the user leaving the cell.
			if (sender is RadCheckBoxEditor)
			{
				this.gridExtractedItems.EndEdit();
			}
		}

		private void gridExtractedItems_CellDoubleClick(object sender, GridViewCellEventArgs e)
		{
			// Rows that are not bound to a SaveableRepositoryItem, such as group header rows, are
			// skipped.
			var item = e.Row.DataBoundItem as SaveableRepositoryItem;

			if (item == null)
			{
				return;
			}

			RepositoryItemViewer viewer = new RepositoryItemViewer(item.Item);

			VSBApplication.Instance.ShowDialog(viewer);
		}

		private void OnSelectAllCheckBox_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			var items = this.gridExtractedItems.DataSource as BindingList<SaveableRepositoryItem>;

			foreach (var item in items)
			{
				item.IsSelected = this.selectAllCheckBox.Checked;
			}
		}

		private void OnGroupByType_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			if (this.checkGroupByType.Checked)
			{
				// Groups by the hidden ItemType column; unchecking clears every group descriptor.
				this.gridExtractedItems.MasterTemplate.GroupDescriptors.Add(this.gridExtractedItems.Columns["ItemType"].Name, ListSortDirection.Ascending);
			}
			else
			{
				this.gridExtractedItems.MasterTemplate.GroupDescriptors.Clear();
			}
		}
	}
}
