// Stand-in for the layout control, data layout, data entry and panels with a container of
// Telerik.WinControls.UI: layout items placed relative to each other (hosted controls become the
// control's children), and data forms that make one editor per browsable property of their data
// source, writing edits back to it.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum LayoutControlDropPosition
    {
        After,
        Below,
        Center,
        Inside,
    }

    public partial class LayoutControlItemBase : LightVisualElement
    {
    }

    /// <summary>An item hosting a control, with its text shown beside it when DrawText is set.</summary>
    public partial class LayoutControlItem : LayoutControlItemBase
    {
        public Control AssociatedControl { get; set; }

        public bool DrawText { get; set; }
    }

    public partial class LayoutControlLabelItem : LayoutControlItemBase
    {
    }

    public partial class LayoutControlSeparatorItem : LayoutControlItemBase
    {
    }

    public partial class LayoutControlSplitterItem : LayoutControlItemBase
    {
    }

    /// <summary>A titled group of items, inside its container element.</summary>
    public partial class LayoutControlGroupItem : LayoutControlItemBase
    {
        public LayoutControlGroupItem()
        {
            this.ContainerElement = this.AddPart(new RadContainerElement());
        }

        public RadContainerElement ContainerElement { get; }

        public RadItemOwnerCollection Items => this.ContainerElement.Items;
    }

    /// <summary>Groups shown as tabs.</summary>
    public partial class LayoutControlTabbedGroup : LayoutControlItemBase
    {
        public LayoutControlTabbedGroup()
        {
            this.ItemGroups = new RadElementOwnerCollection<LayoutControlGroupItem>(this);
        }

        public RadElementOwnerCollection<LayoutControlGroupItem> ItemGroups { get; }
    }

    /// <summary>Holds layout items.</summary>
    public partial class RadContainerElement : LightVisualElement
    {
        public RadContainerElement()
        {
            this.Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; }

        /// <summary>Lays the items out again: each becomes visible in order.</summary>
        public void RebuildLayoutTree()
        {
            foreach (RadItem item in this.Items)
            {
                item.Visibility = ElementVisibility.Visible;
            }
        }
    }

    /// <summary>Places items relative to each other; items hosting controls add them to the control.</summary>
    public partial class RadLayoutControl : RadControl
    {
        public RadLayoutControl()
        {
            this.ContainerElement = this.AddPart(new RadContainerElement());
        }

        public RadContainerElement ContainerElement { get; }

        public RadItemOwnerCollection Items => this.ContainerElement.Items;

        public bool IsDragOverlayVisible { get; private set; }

        public void AddItem(LayoutControlItemBase item)
        {
            this.Items.Add(item);
            this.HostControls(item);
        }

        /// <summary>Inside a group goes into the group; any other position goes next to the target in its list.</summary>
        public void AddItem(LayoutControlItemBase item, RadItem target, LayoutControlDropPosition position)
        {
            LayoutControlGroupItem group = target as LayoutControlGroupItem;
            if (position == LayoutControlDropPosition.Inside && group != null)
            {
                group.Items.Add(item);
            }
            else
            {
                RadItemOwnerCollection owner = FindOwner(this.Items, target) ?? this.Items;
                int index = owner.IndexOf(target);
                owner.Insert(index < 0 ? owner.Count : index + 1, item);
            }

            this.HostControls(item);
        }

        public void ShowDragOverlay()
        {
            this.IsDragOverlayVisible = true;
        }

        public void HideDragOverlay()
        {
            this.IsDragOverlayVisible = false;
        }

        private static RadItemOwnerCollection FindOwner(RadItemOwnerCollection items, RadItem target)
        {
            if (items.Contains(target))
            {
                return items;
            }

            foreach (RadItem item in items)
            {
                RadItemOwnerCollection found = item is LayoutControlGroupItem group ? FindOwner(group.Items, target) : null;
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        private void HostControls(RadElement element)
        {
            foreach (RadElement e in element.GetDescendants(true))
            {
                Control hosted = (e as LayoutControlItem)?.AssociatedControl;
                if (hosted != null && hosted.Parent != this)
                {
                    this.Controls.Add(hosted);
                }
            }
        }
    }

    /// <summary>A panel whose container is a WinForms panel the caller fills.</summary>
    public partial class ValidationPanel : RadControl
    {
        public ValidationPanel()
        {
            this.PanelElement = this.AddPart(new RadPanelElement());
            this.PanelContainer = new Panel { Dock = DockStyle.Fill };
            this.Controls.Add(this.PanelContainer);
        }

        public RadPanelElement PanelElement { get; }

        public Panel PanelContainer { get; }
    }

    public partial class RadScrollablePanel : RadControl
    {
        public RadScrollablePanel()
        {
            this.PanelElement = this.AddPart(new RadPanelElement());
            this.PanelContainer = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            this.Controls.Add(this.PanelContainer);
        }

        public RadPanelElement PanelElement { get; }

        public Panel PanelContainer { get; }
    }

    /// <summary>Makes a text editor for each browsable property of a data source; edits are written back.</summary>
    internal static class DataFormBuilder
    {
        public static void Build(object dataSource, Action<string, RadTextBox> add)
        {
            if (dataSource == null)
            {
                return;
            }

            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(dataSource))
            {
                if (!property.IsBrowsable)
                {
                    continue;
                }

                RadTextBox editor = new RadTextBox { Text = Convert.ToString(property.GetValue(dataSource)), ReadOnly = property.IsReadOnly };
                editor.TextChanged += (s, e) =>
                {
                    try
                    {
                        property.SetValue(dataSource, property.Converter.ConvertFromString(editor.Text));
                    }
                    catch (Exception ex) when (ex is FormatException || ex is NotSupportedException || ex.InnerException is FormatException)
                    {
                        // A value the property cannot take stays in the editor only.
                    }
                };
                add(property.DisplayName, editor);
            }
        }
    }

    /// <summary>A form for a data source: a layout control with one item per property, and a validation panel.</summary>
    public partial class RadDataLayout : RadControl
    {
        private object dataSource;
        private ErrorProvider errorProvider;

        public RadDataLayout()
        {
            this.DataLayoutElement = this.AddPart(new RadDataLayoutElement());
            this.LayoutControl = new RadLayoutControl { Dock = DockStyle.Fill };
            this.ValidationPanel = new ValidationPanel { Dock = DockStyle.Bottom, Visible = false };
            this.Controls.Add(this.LayoutControl);
            this.Controls.Add(this.ValidationPanel);
        }

        public RadDataLayoutElement DataLayoutElement { get; }

        /// <summary>The error provider the ItemValidated handlers mark editors with.</summary>
        private ErrorProvider ErrorProvider => this.errorProvider ?? (this.errorProvider = new ErrorProvider());

        public RadLayoutControl LayoutControl { get; }

        public ValidationPanel ValidationPanel { get; }

        public bool ShowValidationPanel
        {
            get { return this.ValidationPanel.Visible; }
            set { this.ValidationPanel.Visible = value; }
        }

        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
                this.LayoutControl.Items.Clear();
                DataFormBuilder.Build(value, (name, editor) =>
                {
                    this.LayoutControl.AddItem(new LayoutControlItem { Text = name, DrawText = true, AssociatedControl = editor });
                    editor.Validated += (sender, e) => this.DataLayoutElement.RaiseItemValidated(editor, new DataLayoutItemValidatedEventArgs { ErrorProvider = this.ErrorProvider });
                });
            }
        }
    }

    /// <summary>A form for a data source: a label and an editor per property, and a validation panel.</summary>
    public partial class RadDataEntry : RadControl
    {
        private object dataSource;
        private ErrorProvider errorProvider;

        public RadDataEntry()
        {
            this.DataEntryElement = this.AddPart(new RadDataEntryElement());
            this.ValidationPanel = new ValidationPanel { Dock = DockStyle.Bottom, Visible = false };
            this.Controls.Add(this.ValidationPanel);
        }

        public RadDataEntryElement DataEntryElement { get; }

        /// <summary>The error provider the ItemValidated handlers mark editors with.</summary>
        private ErrorProvider ErrorProvider => this.errorProvider ?? (this.errorProvider = new ErrorProvider());

        public ValidationPanel ValidationPanel { get; }

        public bool ShowValidationPanel
        {
            get { return this.ValidationPanel.Visible; }
            set { this.ValidationPanel.Visible = value; }
        }

        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
                foreach (Control editor in this.Controls.OfType<RadTextBox>().ToArray())
                {
                    this.Controls.Remove(editor);
                }

                DataFormBuilder.Build(value, (name, editor) =>
                {
                    editor.Dock = DockStyle.Top;
                    editor.Validated += (sender, e) => this.DataEntryElement.RaiseItemValidated(editor, new ItemValidatedEventArgs { ErrorProvider = this.ErrorProvider });
                    this.Controls.Add(editor);
                    this.DataEntryElement.Children.Add(new LightVisualElement { Text = name });
                });
            }
        }
    }

    public partial class RadDataLayoutElement
    {
        /// <summary>Raises ItemValidated for an editor whose value was validated.</summary>
        internal void RaiseItemValidated(object editor, DataLayoutItemValidatedEventArgs e) => this.ItemValidated?.Invoke(editor, e);
    }

    public partial class RadDataEntryElement
    {
        /// <summary>Raises ItemValidated for an editor whose value was validated.</summary>
        internal void RaiseItemValidated(object editor, ItemValidatedEventArgs e) => this.ItemValidated?.Invoke(editor, e);
    }
}
