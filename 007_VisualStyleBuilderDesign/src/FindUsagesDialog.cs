/*
 * Holds the results of a search for a repository item's usages. The context pairs the searched
 * style repository with a usage list that callers fill and a root tree node captioned with the
 * item's name. Each usage records an element's metadata and state, a display text combining both,
 * and the slash-separated path of the element's ancestors, for placing the usage in a tree.
 */
using System.Collections.Generic;
using System.Text;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class FindRepositoryItemUsagesCommandContext
    {
        private List<RepositoryItemUsage> usages;
        private StyleRepository item;
        private RadTreeNode rootNode;

        public FindRepositoryItemUsagesCommandContext(StyleRepository item)
        {
            this.item = item;
            // The list starts empty, and the root node is built once from item.Name, so the item
            // must not be null.
            usages = new List<RepositoryItemUsage>();
            rootNode = new RadTreeNode("Usages for Repository Item '" + item.Name + "'");
        }

        public List<RepositoryItemUsage> Usages
        {
            get
            {
                return this.usages;
            }
        }

        public StyleRepository Item
        {
            get
            {
                return this.item;
            }
        }

        public RadTreeNode RootNode
        {
            get
            {
                return this.rootNode;
            }
        }
    }

    public class RepositoryItemUsage
    {
        public const string PathDelimiter = "/";

        private VsbElementMetadata metadata;
        private string state;
        private string parentTreePath;
        private string displayText;

        public RepositoryItemUsage(VsbElementMetadata metadata, string state)
        {
            this.metadata = metadata;
            this.state = state;
            // For example, display text 'Fill' with state 'Hover' gives 'Fill(State=Hover)'.
            this.displayText = metadata.DisplayText + "(State=" + state + ")";
            this.BuildTreePath();
        }

        private void BuildTreePath()
        {
            StringBuilder builder = new StringBuilder();

            // Walks the ancestors from nearest to farthest, inserting each name and a slash at the
            // front. Parents A above B therefore give 'A/B/'. An element with no parent gets an
            // empty path.
            VsbItemMetadata current = this.metadata.ParentMetadata;
            while (current != null)
            {
                builder.Insert(0, PathDelimiter);
                builder.Insert(0, current.DisplayText);
                
                current = current.ParentMetadata;
            }

            this.parentTreePath = builder.ToString();
        }

        public string DisplayText
        {
            get
            {
                return this.displayText;
            }
        }

        public string ParentTreePath
        {
            get
            {
                return this.parentTreePath;
            }
        }

        public string State
        {
            get
            {
                return this.state;
            }
        }

        public VsbElementMetadata Metadata
        {
            get
            {
                return this.metadata;
            }
        }
    }
}
