// Stand-in for the treeview types of the Telerik.WinControls.UI namespace: plain WinForms-based
// controls and element classes with the members the theme designer (007) calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Enumerations;
using Telerik.Charting;

namespace Telerik.WinControls.UI
{
public partial class RadTreeNode {
    public RadTreeNode(string text0) : this() {  }
    public RadTreeNode(string text0, bool flag1) : this() {  }
    public RadTreeNode() { FirstNode = new RadTreeNodeFirstNodeElement(); }
    public void Expand() { }
    public RadTreeNodeFirstNodeElement FirstNode { get; set; }
    public Image Image { get; set; }
    public object Level { get; set; }
    public RadTreeNodeCollection Nodes { get; set; }
    public object Tag { get; set; }
    public object RootNode { get; set; }
    public object Selected { get; set; }
}

public partial class RadTreeNodeCollection {
    public void Add(RadTreeNode arg0) { }
    public void Clear() { }
}

public partial class RadTreeNodeFirstNodeElement : LightVisualElement {
    public RadTreeNodeFirstNodeElement() { LastNode = AddPart(new RadTreeNodeFirstNodeLastNodeElement()); }
    public RadTreeNodeFirstNodeLastNodeElement LastNode { get; set; }
}

public partial class RadTreeNodeFirstNodeLastNodeElement : LightVisualElement {
    public RadTreeNodeFirstNodeLastNodeElement() { Nodes = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Nodes { get; private set; }
}

public partial class RadTreeView : RadControl {
    public RadTreeView() { SpacingBetweenNodes = new RadItemOwnerCollection(this.RootElement); TreeViewElement = AddPart(new RadTreeViewElement()); }
    public void CollapseAll(object value0) { }
    public bool ExpandAll { get; set; }
    public int ItemHeight { get; set; }
    public bool MultiSelect { get; set; }
    public event EventHandler NodeMouseUp;
    public RadTreeNodeCollection Nodes { get; set; }
    public RadTreeNode SelectedNode { get; set; }
    public event EventHandler SelectedNodeChanged;
    public event EventHandler SelectedNodeChanging;
    public bool ShowLines { get; set; }
    public RadItemOwnerCollection SpacingBetweenNodes { get; private set; }
    public RadTreeViewElement TreeViewElement { get; set; }
}

public partial class RadTreeViewCancelEventArgs : CancelEventArgs {
}

public partial class RadTreeViewElement : LightVisualElement {
    public RadTreeViewElement() { Scroller = AddPart(new RadTreeViewScrollerElement()); }
    public Color AllowAlternatingRowColor { get; set; }
    public object AutoScrollOnClick { get; set; }
    public void GetElement(object value0) { }
    public RadTreeViewScrollerElement Scroller { get; set; }
    public void UpdateLayout() { }
}

public partial class RadTreeViewEventArgs : System.EventArgs {
    public RadTreeViewEventArgs() { Node = new RadTreeViewEventArgsNodeElement(); }
    public RadTreeViewEventArgsNodeElement Node { get; set; }
}

public partial class RadTreeViewEventArgsNodeElement : TreeNodeElement {
}

public partial class RadTreeViewMouseEventArgs : System.EventArgs {
    public RadTreeViewMouseEventArgs() { Node = new RadTreeViewMouseEventArgsNodeElement(); OriginalEventArgs = new RadTreeViewMouseEventArgsOriginalEventArgsElement(); }
    public RadTreeViewMouseEventArgsNodeElement Node { get; set; }
    public RadTreeViewMouseEventArgsOriginalEventArgsElement OriginalEventArgs { get; set; }
}

public partial class RadTreeViewMouseEventArgsNodeElement : LightVisualElement {
}

public partial class RadTreeViewMouseEventArgsOriginalEventArgsElement : LightVisualElement {
    public RadButton Button { get; set; }
    public object Clicks { get; set; }
}

public partial class RadTreeViewScrollerElement : LightVisualElement {
    public void UpdateScrollRange() { }
}

public partial class RadTreeViewSelectedNodeElement : LightVisualElement {
    public object RootNode { get; set; }
}

public partial class TreeNodeElement : LightVisualElement {
    public TreeNodeElement() { ContentElement = AddPart(new LightVisualElement()); ExpanderElement = AddPart(new LightVisualElement()); ImageElement = AddPart(new LightVisualElement()); LinesContainerElement = AddPart(new LightVisualElement()); }
    public LightVisualElement ContentElement { get; set; }
    public LightVisualElement ExpanderElement { get; set; }
    public LightVisualElement ImageElement { get; set; }
    public LightVisualElement LinesContainerElement { get; set; }
}
}
