// Stand-in for the control library's stylable-node contracts (Telerik.WinControls): every element
// is a node of the styled tree with a theme role and a visual state that theme selectors match.
using System.Collections.Generic;

namespace Telerik.WinControls
{
    public partial interface IStylableNode
    {
        IStylableNode Parent { get; }

        IEnumerable<RadObject> ChildrenHierarchy { get; }
    }

    public partial interface IStylableElement : IStylableNode
    {
        string ThemeRole { get; }

        /// <summary>The item's visual states (items only; null for other elements).</summary>
        Telerik.WinControls.UI.ItemStateManagerBase StateManager { get; }

        /// <summary>The state theme selectors see (e.g. "MouseOver"); empty: the state follows the element's properties.</summary>
        string VisualState { get; set; }
    }

    public partial class RadElement : IStylableElement
    {
        private string themeRole;
        private string visualState = string.Empty;

        /// <summary>The name state selectors prefix states with; by default the theme type's name.</summary>
        public string ThemeRole
        {
            get { return this.themeRole ?? this.GetThemeEffectiveType().Name; }
            set { this.themeRole = value; }
        }

        /// <summary>Setting it re-applies the theme of the control the element is shown in.</summary>
        public string VisualState
        {
            get { return this.visualState; }
            set
            {
                value = value ?? string.Empty;
                if (this.visualState == value)
                {
                    return;
                }

                this.visualState = value;
                IComponentTreeHandler handler = this.ElementTree?.ComponentTreeHandler;
                RadControl control = handler as RadControl;
                if (control != null && control.IsElementTreeLoaded)
                {
                    control.ThemeName = control.ThemeName;
                }
            }
        }

        Telerik.WinControls.UI.ItemStateManagerBase IStylableElement.StateManager => (this as RadItem)?.StateManager;

        IStylableNode IStylableNode.Parent => this.Parent;

        IEnumerable<RadObject> IStylableNode.ChildrenHierarchy
        {
            get
            {
                foreach (RadElement child in this.Children)
                {
                    yield return child;
                }
            }
        }
    }
}
