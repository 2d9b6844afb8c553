using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Shows where a repository item is used: the tree of controls, items and elements whose
    /// states are based on it; the selected usage's element and state are shown below the tree.
    /// </summary>
    public class RepositoryItemUsagesUI : UserControl
    {
        private readonly RadTreeView usagesTree = new RadTreeView();
        private readonly RadLabel usageLabel = new RadLabel();

        public RepositoryItemUsagesUI(FindRepositoryItemUsagesCommandContext context)
        {
            this.usagesTree.Dock = DockStyle.Fill;
            this.usageLabel.Dock = DockStyle.Bottom;
            this.usageLabel.Text = context.Usages.Count + " usage(s) of " + context.Item.Key;
            if (context.RootNode != null)
            {
                this.usagesTree.Nodes.Add(context.RootNode);
                context.RootNode.ExpandAll();
            }

            this.usagesTree.SelectedNodeChanged += this.OnSelectedNodeChanged;
            this.Controls.Add(this.usagesTree);
            this.Controls.Add(this.usageLabel);
        }

        private void OnSelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            RepositoryItemUsage usage = e.Node != null ? e.Node.Tag as RepositoryItemUsage : null;
            if (usage != null)
            {
                this.usageLabel.Text = usage.ParentTreePath + RepositoryItemUsage.PathDelimiter + usage.DisplayText + " - " + usage.State;
            }
        }
    }

    /// <summary>
    /// A cell of the designer's grids that shows the metadata of its row.
    /// </summary>
    public class ItemViewBase : GridDataCellElement
    {
        public ItemViewBase(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
        }
    }
}
