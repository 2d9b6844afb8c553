// Stand-in for the library's element-tree plumbing: helpers the Telerik.WinControls.UI stand-in
// uses to give controls and elements their child elements.
using System.Windows.Forms;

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
    }

    public partial class RadControl
    {
        /// <summary>Adds a main element under the root element and returns it.</summary>
        protected internal T AddPart<T>(T element) where T : RadElement
        {
            this.RootElement.Children.Add(element);
            return element;
        }
    }
}
