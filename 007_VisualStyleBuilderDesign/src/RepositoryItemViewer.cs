/*
 * Shows one repository item as a preview image above a read-only grid with one row per property
 * setting. Setting the item through the constructor or the Item setter rebuilds both. Resizing the
 * form redraws the preview at the box's new size.
 */
using System.ComponentModel;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
	public partial class RepositoryItemViewer : RadForm
	{
		private RepositoryItemViewModelBase item;

		/// <summary>
		/// Leaves item null until Item is set; OnSizeChanged checks for null because of this.
		/// </summary>
		public RepositoryItemViewer()
		{
			this.InitializeComponent();
		}

		public RepositoryItemViewer(RepositoryItemViewModelBase item)
		{
			this.InitializeComponent();

			this.item = item;
			this.LoadItemData();
		}

		public RepositoryItemViewModelBase Item
		{
			get { return this.item; }
			set
			{
				this.item = value;
				this.LoadItemData();
			}
		}
		
		/// <summary>
		/// Needs a non-null item. The grid is reset before rebinding so columns and rows from an
		/// earlier item are dropped.
		/// </summary>
		private void LoadItemData()
		{
			var itemSettings = new BindingList<ItemPropertySetting>();
            foreach (PropertySetting setting in item.RepositoryItem.Settings)
            {                
				ItemPropertySetting customSetting = new ItemPropertySetting(setting);
				itemSettings.Add(customSetting);
			}

			this.gridItemData.TableElement.Update(GridUINotifyAction.Reset);
			this.gridItemData.DataSource = itemSettings;

			this.previewBox.Image = PreviewHelper.GetPreviewImageForRepositoryItem(this.item.RepositoryItem, this.previewBox.Size);
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);

			if (this.item != null)
			{
				// Redraws the preview at the current previewBox size, which follows the form's
				// width through its anchors.
				this.previewBox.Image = PreviewHelper.GetPreviewImageForRepositoryItem(this.item.RepositoryItem, this.previewBox.Size);
			}
		}

		/// <summary>
		/// Adapts a PropertySetting for grid binding; the DisplayName attributes give the column
		/// headers.
		/// </summary>
		public class ItemPropertySetting 
		{
			private PropertySetting setting;

			public ItemPropertySetting(PropertySetting setting)
			{
				this.setting = setting;
			}

			[DisplayName("Full Property Name")]
			public string PropertyName
			{
				get { return setting.FullName; }
			}

			[DisplayName("Property Value")]
			public string PropertyValue
			{
				get
				{
					// As in the identifier hashing, EndValue wins over Value when present.
					return (this.setting.EndValue != null) ? this.setting.EndValue.ToString() : this.setting.Value.ToString();
				}
			}

			[DisplayName("Animated")]
			public bool IsAnimated 
			{
				get { return this.setting.EndValue != null; }
			}
		}
	}
}
