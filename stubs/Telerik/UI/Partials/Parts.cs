// Stand-in for the library's element-tree plumbing: helpers the Telerik.WinControls.UI stand-in
// uses to give controls and elements their child elements.
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    public partial class RadElement
    {
        /// <summary>Adds a child part and returns it, so a typed property can hold it.</summary>
        protected internal T AddPart<T>(T element) where T : RadElement
        {
            this.Children.Add(element);
            return element;
        }

        /// <summary>The child at an index, as designer code reaches into a tree.</summary>
        public RadElement GetChildAt(int index)
        {
            return this.Children[index];
        }

        /// <summary>Sets a part: the old one leaves the children, the new one joins them.</summary>
        protected internal void SetPart<T>(ref T field, T value) where T : RadElement
        {
            if (field != null)
            {
                this.Children.Remove(field);
            }

            field = value;
            if (value != null && value.Parent != this)
            {
                this.Children.Add(value);
            }
        }
    }

    public partial class RadItem
    {
        private ItemStateManagerBase stateManager;

        public string ToolTipText { get; set; }

        /// <summary>The visual states the item can be in; made on first use.</summary>
        public ItemStateManagerBase StateManager
        {
            get { return this.stateManager ?? (this.stateManager = ItemStateManagerFactoryRegistry.CreateStateManager(this.GetType()) ?? new ItemStateManagerBase()); }
            set { this.stateManager = value; }
        }
    }

    public partial class RadControl
    {
        /// <summary>Adds a main element under the root element and returns it.</summary>
        protected internal T AddPart<T>(T element) where T : RadElement
        {
            this.RootElement.Children.Add(element);
            return element;
        }

        /// <summary>Sets a main element: the old one leaves the root element, the new one joins it.</summary>
        protected internal void SetPart<T>(ref T field, T value) where T : RadElement
        {
            if (field != null)
            {
                this.RootElement.Children.Remove(field);
            }

            field = value;
            if (value != null && value.Parent != this.RootElement)
            {
                this.RootElement.Children.Add(value);
            }
        }

        /// <summary>The root element's child at an index, as designer code reaches into a tree.</summary>
        public RadElement GetChildAt(int index)
        {
            return this.RootElement.Children[index];
        }
    }
}
