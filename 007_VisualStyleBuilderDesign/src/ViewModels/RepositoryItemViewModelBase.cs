/*
 * Row models of the repository list. Each wraps a StyleRepository, writes edits straight through
 * to it, and raises change notifications under the row's own property names. Each model draws its
 * preview lazily and caches it until ResetPreviewCache clears it; subclasses change only how the
 * preview is drawn. The factory picks the model from the item's ItemType text and falls back to
 * the base model for unknown types.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// A row of the repository list: one repository item (a named set of property settings of one
    /// item type) with its preview image. The browsable properties are the list's columns.
    /// </summary>
    public class RepositoryItemViewModelBase : ViewModelBase
    {
        private readonly ThemeViewModel viewModel;
        private readonly StyleRepository repositoryItem;
        private Image preview;

        public RepositoryItemViewModelBase(ThemeViewModel viewModel)
            : this(viewModel, new StyleRepository())
        {
        }

        public RepositoryItemViewModelBase(ThemeViewModel viewModel, StyleRepository repositoryItem)
        {
            this.viewModel = viewModel;
            this.repositoryItem = repositoryItem;
        }

        [Browsable(false)]
        public ThemeViewModel ViewModel
        {
            get { return this.viewModel; }
        }

        [Browsable(false)]
        public StyleRepository RepositoryItem
        {
            get { return this.repositoryItem; }
        }

        public string Key
        {
            get { return this.repositoryItem.Key; }
            set
            {
                this.repositoryItem.Key = value;
                this.OnPropertyChanged("Key");
            }
        }

        public string ItemDisplayName
        {
            get { return this.repositoryItem.Name; }
            set
            {
                this.repositoryItem.Name = value;
                // The notification carries the row's property name, ItemDisplayName, rather than
                // the StyleRepository's Name.
                this.OnPropertyChanged("ItemDisplayName");
            }
        }

        public string ItemType
        {
            get { return this.repositoryItem.ItemType; }
        }

        /// <summary>
        /// The item's settings; setting adds the given ones to the item and renews the preview.
        /// </summary>
        [Browsable(false)]
        public List<PropertySetting> ItemSettings
        {
            get { return this.repositoryItem.Settings; }
            set
            {
                // Setting appends rather than replaces. The reference check keeps a list from
                // being added to itself, which would double every setting. A null value does not
                // equal the list, so it reaches AddRange, which throws ArgumentNullException.
                if (!ReferenceEquals(value, this.repositoryItem.Settings))
                {
                    this.repositoryItem.Settings.AddRange(value);
                }

                // The preview is dropped on every set, even when nothing was added.
                this.ResetPreviewCache();
                this.OnPropertyChanged("ItemSettings");
            }
        }

        public Image Preview
        {
            get
            {
                // The preview is drawn only on the first read after creation or after
                // ResetPreviewCache, and is reused after that.
                if (this.preview == null)
                {
                    this.preview = this.CreatePreview(VsbConstants.BoundsConstants.DefaultPreviewSize);
                }

                return this.preview;
            }
        }

        public void ResetPreviewCache()
        {
            this.preview = null;
            // Raising Preview makes bound views read the property again, which draws a fresh
            // image.
            this.OnPropertyChanged("Preview");
        }

        protected virtual Bitmap CreatePreview(Size previewSize)
        {
            return PreviewHelper.GetPreviewImageForRepositoryItem(this.repositoryItem, previewSize);
        }

        /// <summary>
        /// Puts the item's settings on the element (after clearing its style settings when asked).
        /// </summary>
        protected void ApplyRepositoryItemSettings(RadElement element, bool resetStyleSettings)
        {
            if (resetStyleSettings)
            {
                element.ResetStyleSettings(false);
            }

            StylesheetHelper.Instance.ApplyRepositoryItemSettings(element, this.repositoryItem);
        }
    }

    /// <summary>
    /// A text repository item, previewed by a text primitive carrying its font and colour.
    /// </summary>
    public class TextRepositoryItemViewModel : RepositoryItemViewModelBase
    {
        private readonly TextPrimitive text = new TextPrimitive { Text = "Text" };

        public TextRepositoryItemViewModel(ThemeViewModel viewModel, StyleRepository repositoryItem)
            : base(viewModel, repositoryItem)
        {
            // The settings are applied once at construction so the primitive matches the item
            // before its first read.
            this.ApplyRepositoryItemSettings(this.text, true);
        }

        [Browsable(false)]
        public TextPrimitive AssociatedVisualElement
        {
            get
            {
                // The settings are reapplied on each read, so the returned primitive reflects the
                // item's current settings even after ItemSettings has grown.
                this.ApplyRepositoryItemSettings(this.text, true);
                return this.text;
            }
        }

        protected override Bitmap CreatePreview(Size previewSize)
        {
            return PreviewHelper.GetPreviewImageForElementWithoutParent(this.AssociatedVisualElement, previewSize);
        }
    }

    /// <summary>
    /// Creates the row model matching a repository item's type.
    /// </summary>
    public static class RepositoryItemViewModelFactory
    {
        public static RepositoryItemViewModelBase CreateRepositoryItemModel(StyleRepository item)
        {
            ThemeViewModel viewModel = VSBApplication.Instance.ViewModel;
            // The match on ItemType is exact and case-sensitive, so "text" or an unknown type gets
            // the base model with the default preview.
            switch (item.ItemType)
            {
                case "Text":
                    return new TextRepositoryItemViewModel(viewModel, item);
                case "Shape":
                    return new ShapeRepositoryItemViewModel(viewModel, item);
                case "Layout":
                    return new LayoutRepositoryItemViewModel(viewModel, item);
                case "ImageShape":
                    return new ImageShapeRepositoryItemViewModel(viewModel, item);
                default:
                    return new RepositoryItemViewModelBase(viewModel, item);
            }
        }
    }
}
