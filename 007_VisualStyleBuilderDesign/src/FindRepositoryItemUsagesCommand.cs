/*
 * Finds each element whose styles are based on a given repository item and shows the results as a
 * tree in a dialog. ExecuteCore calls FindUsages, which checks every element's item role and its
 * default visible state roles and adds a RepositoryItemUsage to the context for each match. It
 * then builds tree nodes under the context's root node. While the tree is built, treeMappings maps
 * parent tree paths to nodes, so usages with the same ancestors share one branch. The map is
 * cleared before the dialog opens, so each run starts empty.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Styles;

namespace VisualStyleBuilder.Design
{
    public class FindRepositoryItemUsagesCommand : VsbCommandBase
    {
        Dictionary<string, RadTreeNode> treeMappings;

        public FindRepositoryItemUsagesCommand()
            : base(CommandID.FindRepositoryItemUsages)
        {
            this.treeMappings = new Dictionary<string, RadTreeNode>();
        }

        public override bool CanExecute(object context)
        {
            // Only the context type is checked; the base CanExecute is not consulted.
            return context is FindRepositoryItemUsagesCommandContext;
        }

        protected override bool ExecuteCore(object context)
        {
            FindRepositoryItemUsagesCommandContext ctx = context as FindRepositoryItemUsagesCommandContext;
            this.FindUsages(ctx);
            // The mappings are needed only while the tree is built; clearing them stops this run's
            // nodes from being reused by the next one.
            treeMappings.Clear();

            //create user interface for selecting repository item usage scopes
            RadForm form = new RadForm();
            form.Size = new Size(800, 600);
            form.Text = "Repository Item Usages - [" + ctx.Item.Name + "]";
            form.StartPosition = FormStartPosition.CenterParent;
            RepositoryItemUsagesUI ui = new RepositoryItemUsagesUI(ctx);
            ui.Dock = DockStyle.Fill;

            ui.Parent = form;

            VSBApplication.Instance.ShowDialog(form);

            return true;
        }

        private void FindUsages(FindRepositoryItemUsagesCommandContext context)
        {
            foreach (VsbElementMetadata metadata in VSBApplication.Instance.ViewModel.EnumElementMetadata())
            {
                this.FindUsagesForItem(metadata, context);
            }

            this.BuildTreeNodes(context);
        }

        private void BuildTreeNodes(FindRepositoryItemUsagesCommandContext context)
        {
            // Usages are added in the order FindUsages found them, each as a leaf node tagged with
            // its usage object.
            foreach (RepositoryItemUsage usage in context.Usages)
            {
                RadTreeNode parentNode = this.EnsureParentNode(usage, context);
                RadTreeNode node = new RadTreeNode(usage.DisplayText);
                node.Tag = usage;
                parentNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Walks up the ancestor chain of the usage's element and creates one node per ancestor
        /// until it reaches an ancestor whose path is already mapped. It returns the node of the
        /// immediate parent. New nodes are chained child under parent, and the chain is hung under
        /// the mapped node it found. If the walk reaches the top instead, the topmost new node is
        /// attached to the root.
        /// </summary>
        private RadTreeNode EnsureParentNode(RepositoryItemUsage usage, FindRepositoryItemUsagesCommandContext context)
        {
            RadTreeNode resultToCreate = null;
            VsbItemMetadata metadata = usage.Metadata.ParentMetadata;
            string parentTreePath = usage.ParentTreePath;
            RadTreeNode node = null;
            RadTreeNode childNode = null;

            while (metadata != null)
            {
                if (treeMappings.TryGetValue(parentTreePath, out node))
                {
                    if (resultToCreate == null)
                    {
                        resultToCreate = node;
                    }
                    else if (childNode != null)
                    {
                        node.Nodes.Add(childNode);
                    }

                    break;
                }
                else
                {
                    node = new RadTreeNode(metadata.DisplayText);
                    if (resultToCreate == null)
                    {
                        resultToCreate = node;
                    }
                    treeMappings.Add(parentTreePath, node);

                    if (childNode != null)
                    {
                        node.Nodes.Add(childNode);
                    }
                }

                // Drops the last path segment plus one separator character. With display text
                // "Child", the path "Control/Item/Child" (length 18) is cut at 12 to
                // "Control/Item". This relies on the path ending with that ancestor's display
                // text.
                parentTreePath = parentTreePath.Remove(parentTreePath.Length - 1 - metadata.DisplayText.Length);
                metadata = metadata.ParentMetadata;
                childNode = node;
            }

            // After a break, node is the already mapped ancestor, which is found in the tree.
            // After a full walk, it is the new topmost node, which then goes under the root.
            if (node != null && !this.ContainsInSubNodes(context.RootNode, node))
            {
                context.RootNode.Nodes.Add(node);
            }

            return resultToCreate;
        }

        /// <summary>
        /// Searches the whole subtree depth-first, so each call takes time in proportion to the
        /// nodes built so far.
        /// </summary>
        private bool ContainsInSubNodes(RadTreeNode rootNode, RadTreeNode findNode)
        {
            if (rootNode.Nodes.Contains(findNode))
            {
                return true;
            }

            foreach (RadTreeNode childNode in rootNode.Nodes)
            {
                if (this.ContainsInSubNodes(childNode, findNode))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks each element under its parent's theme role and, when the parent has a state
        /// manager, under the full name of each default visible state. A usage is added for every
        /// matching role, so one element can yield several. The parent metadata must not be null.
        /// </summary>
        private void FindUsagesForItem(VsbElementMetadata metadata, FindRepositoryItemUsagesCommandContext context)
        {
            VsbItemMetadata parentMetadata = metadata.ParentMetadata;
            PropertySettingGroup group;
            List<string> thiRolesToVerify = new List<string>();
            thiRolesToVerify.Add(parentMetadata.ItemThemeRole);
            if (parentMetadata.StateManager != null)
            {
                List<string> stateThemeRoles = new List<string>();
                foreach (string state in parentMetadata.StateManager.DefaultVisibleStates)
                {
                    stateThemeRoles.Add(parentMetadata.StateManager.GetStateFullName(parentMetadata.ItemThemeRole, state));
                }

                thiRolesToVerify.AddRange(stateThemeRoles);
            }

            foreach (string role in thiRolesToVerify)
            {
                group = StylesheetHelper.Instance.GetStyles(metadata, role);

                if (this.GroupIsBasedOnRepositoryItem(context.Item, group))
                {
                    context.Usages.Add(new RepositoryItemUsage(metadata, role));
                }
            }
        }

        /// <summary>
        /// A null group, meaning no styles for that role, counts as no usage; keys are compared
        /// with ordinal string equality.
        /// </summary>
        private bool GroupIsBasedOnRepositoryItem(StyleRepository item, PropertySettingGroup group)
        {
            if (group == null)
            {
                return false;
            }

            foreach (string itemKey in group.GetBasedOnRepositoryItems())
            {
                if (itemKey == item.Key)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
