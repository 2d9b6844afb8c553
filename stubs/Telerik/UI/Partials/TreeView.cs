// Stand-in for the tree view of Telerik.WinControls.UI: nodes with parents and child lists, a
// selected node with changing/changed events, node elements made on request, and the data filter,
// a tree built from a filter expression. The nodes are shown in a hosted WinForms TreeView, which
// selects, expands and reports mouse releases back to the nodes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadTreeNode
    {
        public RadTreeNode()
        {
            this.Nodes = new RadTreeNodeCollection(this);
        }

        public RadTreeNode(string text) : this()
        {
            this.Text = text;
        }

        public RadTreeNode(string text, bool expanded) : this(text)
        {
            this.Expanded = expanded;
        }

        private string text;
        private bool expanded;

        public string Text
        {
            get { return this.text; }
            set { this.text = value; this.TreeView?.NodesChanged(); }
        }

        public object Tag { get; set; }

        /// <summary>
        /// Image is only stored: the hosted view shows the node text alone, unlike the library,
        /// where the node image is drawn beside the text.
        /// </summary>
        public Image Image { get; set; }

        public bool Expanded
        {
            get { return this.expanded; }
            set { this.expanded = value; this.TreeView?.NodesChanged(); }
        }

        public RadTreeNodeCollection Nodes { get; }

        public RadTreeNode Parent { get; internal set; }

        /// <summary>The tree view holding the node, through its top-level ancestor.</summary>
        public RadTreeView TreeView => this.Parent != null ? this.Parent.TreeView : this.OwnerTreeView;

        internal RadTreeView OwnerTreeView { get; set; }

        public RadTreeNode RootNode => this.Parent == null ? this : this.Parent.RootNode;

        public int Level => this.Parent == null ? 0 : this.Parent.Level + 1;

        public RadTreeNode FirstNode => this.Nodes.Count > 0 ? this.Nodes[0] : null;

        public RadTreeNode LastNode => this.Nodes.Count > 0 ? this.Nodes[this.Nodes.Count - 1] : null;

        public bool Selected
        {
            get { return this.TreeView != null && this.TreeView.SelectedNode == this; }
            // Setting Selected to false does nothing in this stub, whereas in the library it
            // deselects the node.
            set
            {
                if (value && this.TreeView != null)
                {
                    this.TreeView.SelectedNode = this;
                }
            }
        }

        public void Expand()
        {
            this.Expanded = true;
        }

        public void Collapse()
        {
            this.Expanded = false;
        }

        /// <summary>Expands the node and every node below it.</summary>
        public void ExpandAll()
        {
            this.Expanded = true;
            foreach (RadTreeNode node in this.Nodes)
            {
                node.ExpandAll();
            }
        }

        public override string ToString() => this.Text;
    }

    /// <summary>Child nodes of a node or the top nodes of a tree; adding sets the node's parent.</summary>
    public partial class RadTreeNodeCollection
    {
        private readonly RadTreeNode ownerNode;
        private readonly RadTreeView ownerTree;

        public RadTreeNodeCollection(RadTreeNode owner)
        {
            this.ownerNode = owner;
        }

        public RadTreeNodeCollection(RadTreeView owner)
        {
            this.ownerTree = owner;
        }

        protected override void InsertItem(int index, RadTreeNode item)
        {
            item.Parent = this.ownerNode;
            item.OwnerTreeView = this.ownerTree;
            base.InsertItem(index, item);
            item.TreeView?.NodesChanged();
        }

        protected override void ClearItems()
        {
            RadTreeView tree = this.ownerTree ?? this.ownerNode?.TreeView;
            foreach (RadTreeNode node in this)
            {
                node.Parent = null;
                node.OwnerTreeView = null;
            }

            base.ClearItems();
            tree?.NodesChanged();
        }

        protected override void RemoveItem(int index)
        {
            RadTreeNode node = this[index];
            RadTreeView tree = node.TreeView;
            base.RemoveItem(index);
            node.Parent = null;
            node.OwnerTreeView = null;
            tree?.NodesChanged();
        }
    }

    public partial class RadTreeView : RadControl
    {
        /// <summary>
        /// This stub shows its nodes in a hosted WinForms TreeView, while the library's tree view
        /// draws them with its own node elements, so TreeViewElement and its node elements are not
        /// what the user sees here.
        /// </summary>
        private readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private readonly Dictionary<RadTreeNode, TreeNode> shownNodes = new Dictionary<RadTreeNode, TreeNode>();
        private RadTreeNode selectedNode;
        private bool viewPending;
        private bool syncing;

        public RadTreeView()
        {
            this.Nodes = new RadTreeNodeCollection(this);
            this.TreeViewElement = this.AddPart(this.CreateTreeViewElement());
            this.Controls.Add(this.view);
            this.view.AfterSelect += (sender, e) =>
            {
                if (!this.syncing)
                {
                    this.SelectedNode = e.Node?.Tag as RadTreeNode;
                    this.ShowSelection();
                }
            };
            this.view.AfterExpand += (sender, e) => this.SetExpandedFromView(e.Node, true);
            this.view.AfterCollapse += (sender, e) => this.SetExpandedFromView(e.Node, false);
            this.view.MouseUp += (sender, e) =>
            {
                RadTreeNode node = this.view.GetNodeAt(e.Location)?.Tag as RadTreeNode;
                if (node != null)
                {
                    this.OnNodeMouseUp(new RadTreeViewMouseEventArgs(node, e));
                }
            };
        }

        public delegate void RadTreeViewEventHandler(object sender, RadTreeViewEventArgs e);

        public event RadTreeViewCancelEventHandler SelectedNodeChanging;

        public event RadTreeViewEventHandler SelectedNodeChanged;

        public event RadTreeViewMouseEventHandler NodeMouseUp;

        public RadTreeNodeCollection Nodes { get; }

        public RadTreeViewElement TreeViewElement { get; }

        public int ItemHeight
        {
            get { return this.view.ItemHeight; }
            set { this.view.ItemHeight = value; }
        }

        /// <summary>
        /// SpacingBetweenNodes is only stored in this stub; the library adds that space between
        /// node rows.
        /// </summary>
        public int SpacingBetweenNodes { get; set; }

        /// <summary>
        /// MultiSelect is only stored: this stub keeps one selected node at a time, while the
        /// library then allows several selected nodes.
        /// </summary>
        public bool MultiSelect { get; set; }

        /// <summary>Setting it asks SelectedNodeChanging (which may cancel), then raises SelectedNodeChanged.</summary>
        public RadTreeNode SelectedNode
        {
            get { return this.selectedNode; }
            set
            {
                if (value == this.selectedNode)
                {
                    return;
                }

                RadTreeViewCancelEventArgs changing = new RadTreeViewCancelEventArgs(value);
                this.SelectedNodeChanging?.Invoke(this, changing);
                if (changing.Cancel)
                {
                    return;
                }

                this.selectedNode = value;
                this.ShowSelection();
                this.SelectedNodeChanged?.Invoke(this, new RadTreeViewEventArgs(value));
            }
        }

        /// <summary>A node was added, removed or changed: the hosted view is rebuilt once, when the messages are next pumped.</summary>
        internal void NodesChanged()
        {
            if (this.viewPending || this.syncing)
            {
                return;
            }

            this.viewPending = true;
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((Action)this.SyncView);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.SyncView();
        }

        private void SyncView()
        {
            if (this.IsDisposed)
            {
                return;
            }

            this.viewPending = false;
            this.syncing = true;
            try
            {
                this.view.BeginUpdate();
                this.view.Nodes.Clear();
                this.shownNodes.Clear();
                this.AddToView(this.view.Nodes, this.Nodes);
                this.view.EndUpdate();
            }
            finally
            {
                this.syncing = false;
            }

            this.ShowSelection();
        }

        private void AddToView(TreeNodeCollection target, RadTreeNodeCollection nodes)
        {
            foreach (RadTreeNode node in nodes)
            {
                TreeNode shown = target.Add(node.Text ?? string.Empty);
                shown.Tag = node;
                this.shownNodes[node] = shown;
                this.AddToView(shown.Nodes, node.Nodes);
                if (node.Expanded)
                {
                    shown.Expand();
                }
            }
        }

        private void ShowSelection()
        {
            TreeNode shown = null;
            if (this.selectedNode != null)
            {
                this.shownNodes.TryGetValue(this.selectedNode, out shown);
            }

            if (this.view.SelectedNode != shown)
            {
                this.syncing = true;
                this.view.SelectedNode = shown;
                this.syncing = false;
            }
        }

        private void SetExpandedFromView(TreeNode shown, bool expanded)
        {
            if (this.syncing || !(shown?.Tag is RadTreeNode node))
            {
                return;
            }

            this.syncing = true;
            node.Expanded = expanded;
            this.syncing = false;
        }

        protected virtual RadTreeViewElement CreateTreeViewElement() => new RadTreeViewElement();

        public void ExpandAll()
        {
            SetExpanded(this.Nodes, true);
        }

        public void CollapseAll(RadTreeNodeCollection nodes)
        {
            SetExpanded(nodes, false);
        }

        /// <summary>Raises NodeMouseUp for a node, as a mouse release over it does.</summary>
        protected virtual void OnNodeMouseUp(RadTreeViewMouseEventArgs e)
        {
            this.NodeMouseUp?.Invoke(this, e);
        }

        private static void SetExpanded(RadTreeNodeCollection nodes, bool expanded)
        {
            foreach (RadTreeNode node in nodes)
            {
                node.Expanded = expanded;
                SetExpanded(node.Nodes, expanded);
            }
        }
    }

    public delegate void RadTreeViewCancelEventHandler(object sender, RadTreeViewCancelEventArgs e);

    public delegate void RadTreeViewMouseEventHandler(object sender, RadTreeViewMouseEventArgs e);

    public partial class RadTreeViewEventArgs : EventArgs
    {
        public RadTreeViewEventArgs(RadTreeNode node)
        {
            this.Node = node;
        }

        public RadTreeNode Node { get; }
    }

    public partial class RadTreeViewCancelEventArgs : CancelEventArgs
    {
        public RadTreeViewCancelEventArgs(RadTreeNode node)
        {
            this.Node = node;
        }

        public RadTreeNode Node { get; }
    }

    public partial class RadTreeViewMouseEventArgs : EventArgs
    {
        public RadTreeViewMouseEventArgs(RadTreeNode node, MouseEventArgs originalEventArgs)
        {
            this.Node = node;
            this.OriginalEventArgs = originalEventArgs;
        }

        public RadTreeNode Node { get; }

        public MouseEventArgs OriginalEventArgs { get; }
    }

    /// <summary>The tree's main element; it makes one node element per node asked for and keeps it.</summary>
    public partial class RadTreeViewElement : LightVisualElement
    {
        private readonly Dictionary<RadTreeNode, TreeNodeElement> nodeElements = new Dictionary<RadTreeNode, TreeNodeElement>();

        public RadTreeViewElement()
        {
            this.Scroller = this.AddPart(new RadTreeViewScroller());
        }

        public RadTreeViewScroller Scroller { get; }

        /// <summary>
        /// AllowAlternatingRowColor is only stored here; in the library it paints every other row
        /// in another color.
        /// </summary>
        public bool AllowAlternatingRowColor { get; set; }

        public bool AutoScrollOnClick { get; set; } = true;

        public TreeNodeElement GetElement(RadTreeNode node)
        {
            if (node == null)
            {
                return null;
            }

            TreeNodeElement element;
            if (!this.nodeElements.TryGetValue(node, out element))
            {
                // In this stub, a node element is made for each node asked for and kept; the
                // library makes elements only for visible rows and reuses them as the tree
                // scrolls.
                element = this.CreateNodeElement(node);
                element.Data = node;
                element.Text = node.Text;
                this.nodeElements.Add(node, element);
                this.Children.Add(element);
            }

            return element;
        }

        protected virtual TreeNodeElement CreateNodeElement(RadTreeNode node) => new TreeNodeElement();

        /// <summary>
        /// Empty in this stub; in the library, UpdateLayout lays out the tree's elements again.
        /// </summary>
        public void UpdateLayout()
        {
        }
    }

    public partial class RadTreeViewScroller : LightVisualElement
    {
        /// <summary>
        /// Empty in this stub; in the library, UpdateScrollRange recomputes the tree's scroll
        /// range.
        /// </summary>
        public void UpdateScrollRange()
        {
        }
    }

    /// <summary>The visual element of one node: lines, expander, image and content.</summary>
    public partial class TreeNodeElement : LightVisualElement
    {
        public TreeNodeElement()
        {
            this.LinesContainerElement = this.AddPart(new TreeNodeLinesContainer());
            this.ExpanderElement = this.AddPart(new TreeNodeExpanderItem());
            this.ImageElement = this.AddPart(new TreeNodeImageElement());
            this.ContentElement = this.AddPart(new TreeNodeContentElement());
        }

        public RadTreeNode Data { get; internal set; }

        public TreeNodeLinesContainer LinesContainerElement { get; }

        public TreeNodeExpanderItem ExpanderElement { get; }

        public TreeNodeImageElement ImageElement { get; }

        public TreeNodeContentElement ContentElement { get; }
    }

    /// <summary>Holds the connecting lines of a node; its first child is the lines item.</summary>
    public partial class TreeNodeLinesContainer : LightVisualElement
    {
        public TreeNodeLinesContainer()
        {
            this.AddPart(new TreeNodeLineElement());
        }
    }

    public partial class TreeNodeLineElement : LightVisualElement
    {
    }

    public partial class TreeNodeExpanderItem : LightVisualElement
    {
    }

    public partial class TreeNodeImageElement : LightVisualElement
    {
    }

    public partial class TreeNodeContentElement : LightVisualElement
    {
    }

    /// <summary>A tree of the filter's groups and criteria, built from the filter expression.</summary>
    public partial class RadDataFilter : RadTreeView
    {
        private string expression = string.Empty;

        public RadDataFilterElement DataFilterElement => (RadDataFilterElement)this.TreeViewElement;

        /// <summary>
        /// DataSource is only stored in this stub; the library reads the fields offered for
        /// criteria from it.
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>Setting it rebuilds the nodes: a root group holding nested groups and criteria in expression order, then an add node.</summary>
        public string Expression
        {
            get { return this.expression; }
            set
            {
                this.expression = value ?? string.Empty;
                this.Nodes.Clear();
                this.Nodes.Add(BuildGroup(this.expression));
            }
        }

        protected override RadTreeViewElement CreateTreeViewElement() => new RadDataFilterElement();

        private static RadTreeNode BuildGroup(string text)
        {
            string logicalOperator;
            List<string> terms = SplitTopLevel(text.Trim(), out logicalOperator);
            RadTreeNode group = new DataFilterGroupNode(logicalOperator);
            foreach (string term in terms)
            {
                string t = term.Trim();
                if (t.StartsWith("(") && t.EndsWith(")"))
                {
                    group.Nodes.Add(BuildGroup(t.Substring(1, t.Length - 2)));
                }
                else if (t.Length > 0)
                {
                    // Here a criterion node's text is the whole term as written, while the library
                    // splits a criterion into field, operator and value.
                    group.Nodes.Add(new DataFilterCriteriaNode(t));
                }
            }

            group.Nodes.Add(new DataFilterAddNode());
            return group;
        }

        /// <summary>Splits at AND/OR outside parentheses; the operator is the first one met.</summary>
        private static List<string> SplitTopLevel(string text, out string logicalOperator)
        {
            logicalOperator = "AND";
            List<string> terms = new List<string>();
            int depth = 0;
            int start = 0;
            bool operatorSeen = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '(')
                {
                    depth++;
                }
                else if (c == ')')
                {
                    depth--;
                }
                else if (depth == 0)
                {
                    Match m = Regex.Match(text.Substring(i), @"^\s(AND|OR)\s", RegexOptions.IgnoreCase);
                    if (m.Success)
                    {
                        if (!operatorSeen)
                        {
                            logicalOperator = m.Groups[1].Value.ToUpperInvariant();
                            operatorSeen = true;
                        }

                        terms.Add(text.Substring(start, i - start));
                        i += m.Length - 1;
                        start = i + 1;
                    }
                }
            }

            terms.Add(text.Substring(start));
            return terms;
        }
    }

    internal class DataFilterGroupNode : RadTreeNode
    {
        public DataFilterGroupNode(string logicalOperator) : base(logicalOperator, true)
        {
        }
    }

    internal class DataFilterCriteriaNode : RadTreeNode
    {
        public DataFilterCriteriaNode(string criterion) : base(criterion, true)
        {
        }
    }

    internal class DataFilterAddNode : RadTreeNode
    {
        public DataFilterAddNode() : base(string.Empty, true)
        {
        }
    }

    /// <summary>The data filter's element: group, criteria and add nodes get their own node elements.</summary>
    public partial class RadDataFilterElement : RadTreeViewElement
    {
        protected override TreeNodeElement CreateNodeElement(RadTreeNode node)
        {
            if (node is DataFilterGroupNode)
            {
                return new DataFilterGroupElement();
            }

            if (node is DataFilterCriteriaNode)
            {
                return new DataFilterCriteriaElement();
            }

            if (node is DataFilterAddNode)
            {
                return new DataFilterAddNodeElement();
            }

            return base.CreateNodeElement(node);
        }
    }

    public partial class BaseDataFilterNodeElement : TreeNodeElement
    {
        public BaseDataFilterNodeElement()
        {
            this.CloseButton = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement CloseButton { get; }
    }

    public partial class DataFilterGroupElement : BaseDataFilterNodeElement
    {
        public DataFilterGroupElement()
        {
            this.DragElement = this.ContentElement.AddPart(new LightVisualElement());
            this.LogicalOperatorElement = this.ContentElement.AddPart(new LightVisualElement());
            this.TextElement = this.ContentElement.AddPart(new LightVisualElement());
        }

        public LightVisualElement DragElement { get; }

        public LightVisualElement LogicalOperatorElement { get; }

        public LightVisualElement TextElement { get; }
    }

    public partial class DataFilterCriteriaElement : BaseDataFilterNodeElement
    {
        public DataFilterCriteriaElement()
        {
            this.DragElement = this.ContentElement.AddPart(new LightVisualElement());
            this.FieldElement = this.ContentElement.AddPart(new LightVisualElement());
            this.OperatorElement = this.ContentElement.AddPart(new LightVisualElement());
            this.ValueElement = this.ContentElement.AddPart(new LightVisualElement());
        }

        public LightVisualElement DragElement { get; }

        public LightVisualElement FieldElement { get; }

        public LightVisualElement OperatorElement { get; }

        public LightVisualElement ValueElement { get; }
    }

    public partial class DataFilterAddNodeElement : BaseDataFilterNodeElement
    {
        public DataFilterAddNodeElement()
        {
            this.DropDownButton = this.ContentElement.AddPart(new RadDropDownButtonElement());
        }

        public RadDropDownButtonElement DropDownButton { get; }
    }
}
