// Stand-in for the control spy of the control library (Telerik.WinControls.RadControlSpy): a form
// showing the open forms' controls and their element trees, and the properties of what is picked.
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Telerik.WinControls.RadControlSpy
{
    public partial class RadControlSpyForm : RadForm
    {
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Left, Width = 320, HideSelection = false };
        private readonly PropertyGrid properties = new PropertyGrid { Dock = DockStyle.Fill };

        public RadControlSpyForm()
        {
            this.Text = "Control Spy";
            this.Size = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.properties);
            this.Controls.Add(new Splitter { Dock = DockStyle.Left });
            this.Controls.Add(this.tree);
            this.tree.AfterSelect += (sender, e) => this.properties.SelectedObject = e.Node.Tag;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.tree.Nodes.Count == 0)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form != this)
                    {
                        this.tree.Nodes.Add(CreateNode(form));
                    }
                }
            }
        }

        /// <summary>Shows one control (and below it its children and element tree).</summary>
        public void SetControlToSpy(Control control)
        {
            this.tree.Nodes.Clear();
            TreeNode node = CreateNode(control);
            this.tree.Nodes.Add(node);
            this.tree.SelectedNode = node;
        }

        /// <summary>Shows the control of an element and selects the element's node.</summary>
        public void SetElementToSpy(RadElement element)
        {
            Control control = element.ElementTree?.Control;
            if (control != null)
            {
                this.SetControlToSpy(control);
            }
            TreeNode found = Find(this.tree.Nodes, element);
            if (found != null)
            {
                this.tree.SelectedNode = found;
            }
        }

        private static TreeNode CreateNode(Control control)
        {
            TreeNode node = new TreeNode(control.GetType().Name + " " + control.Name) { Tag = control };
            if (control is IComponentTreeHandler handler && handler.RootElement != null)
            {
                node.Nodes.Add(CreateNode(handler.RootElement));
            }
            foreach (Control child in control.Controls)
            {
                node.Nodes.Add(CreateNode(child));
            }
            return node;
        }

        private static TreeNode CreateNode(RadElement element)
        {
            TreeNode node = new TreeNode(element.GetType().Name + " " + element.Name) { Tag = element };
            foreach (RadElement child in element.Children)
            {
                node.Nodes.Add(CreateNode(child));
            }
            return node;
        }

        private static TreeNode Find(TreeNodeCollection nodes, object tag)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == tag)
                {
                    return node;
                }
                TreeNode found = Find(node.Nodes, tag);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
