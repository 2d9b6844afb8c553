/*
 * Finds the live element in a preview control's element tree that corresponds to a piece of style
 * metadata, and the nearest stylable item around it. ExecuteCore stores the context, tree handler
 * and selector in fields through Initialize, runs the search and clears them with Reset, so those
 * fields hold values only during one call. The search matches the parent metadata's selector
 * against the tree and then follows its chain of child selectors, first among visible elements
 * only and then among any elements. Results are written back into the caller's context object,
 * which PerformExecute returns.
 */
using System;
using Telerik.WinControls.Themes;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class SelectElementCommand : VsbCommandBase
    {
        private IElementSelector selector;
        private IComponentTreeHandler treeHandler;
        private SelectElementCommandContext selectContext;

        public SelectElementCommand() : base(CommandID.SelectElement)
        {
        }

        public override bool CanExecute(object context)
        {
            return context is SelectElementCommandContext;
        }

        protected override bool ExecuteCore(object context)
        {
            SelectElementCommandContext selectContext = context as SelectElementCommandContext;
            this.Initialize(selectContext);
            // SelectOptions is written on the caller's context, so after the call it shows which
            // pass decided the result: VisibleOnly if the first pass matched, otherwise Any.
            this.selectContext.SelectOptions = SelectElementOptions.VisibleOnly;
            RadObject element = SelectElement();
            if (element == null)
            {
                this.selectContext.SelectOptions = SelectElementOptions.Any;
                element = SelectElement();
            }

            // As a last resort the control metadata may build a standalone instance, such as the
            // new RadGalleryElement the ribbon metadata returns, which is not attached to the
            // preview tree.
            if (element == null && selectContext.AskControlMetadataUponNoMatch)
            {
                element = selectContext.Metadata.ControlMetadata.GetElementInstance(selectContext.Metadata);
            }

            selectContext.SelectedElement = element;
            selectContext.SelectedItem = SelectItem();
            // Reset has to run before returning. Initialize sets selector only when parent
            // metadata exists, so without Reset a selector left over from an earlier call would be
            // reused.
            Reset();
            return true;
        }

        /// <summary>
        /// Builds a context with default options, runs the command through the application's
        /// command manager and returns that context, whose SelectedElement and SelectedItem carry
        /// the results.
        /// </summary>
        public static SelectElementCommandContext PerformExecute(VsbElementMetadata metadata)
        {
            SelectElementCommandContext selectContext = new SelectElementCommandContext(metadata);
            VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.SelectElement, selectContext);
            return selectContext;
        }

        /// <summary>
        /// Without a selector (metadata with no parent), the root element is the answer. Otherwise
        /// the root or one of its hierarchy children must satisfy the selector. If the selector has
        /// a child chain, the chain is followed first from that match and, failing that, from each
        /// descendant that satisfies the selector.
        /// </summary>
        private RadObject SelectElement()
        {
            if (this.selector == null)
            {
                return this.treeHandler.RootElement;
            }

            RadObject matched = this.MatchSelector(this.selector, this.treeHandler.RootElement);
            if (matched == null || this.selector.ChildSelector == null)
            {
                return matched;
            }

            RadObject selectedElement = this.MatchChildSelector(this.selector, matched);
            if (selectedElement != null)
            {
                return selectedElement;
            }


            //Select searching in entire tree
            foreach (RadObject rootObject in this.treeHandler.RootElement.EnumDescendants(Telerik.WinControls.TreeTraversalMode.BreadthFirst))
            {
                // Breadth-first order means the shallowest qualifying descendant whose chain
                // completes wins. If none completes, selectedElement stays null.
                if (this.CanSelectElement(rootObject, this.selector))
                {
                    selectedElement = this.MatchChildSelector(this.selector, rootObject);
                    if (selectedElement != null)
                    {
                        break;
                    }
                }
            }
            return selectedElement;
        }

        /// <summary>
        /// Climbs from the selected element through stylable parents until one satisfies the
        /// selector. When the selector's child is a visual state selector, the chain from that
        /// ancestor is tried, and a RadItem result replaces it. The result is returned only if it
        /// is a stylable element. With no selector, the selected element itself is checked, and
        /// reaching a null parent yields null.
        /// </summary>
        private RadObject SelectItem()
        {
            RadObject e = this.selectContext.SelectedElement;
            while (e != null && this.selector != null)
            {
                if (this.CanSelectElement(e, this.selector))
                {
                    if (!(this.selector.ChildSelector is Telerik.WinControls.Styles.VisualStateSelector))
                    {
                        break;
                    }

                    RadObject child = this.MatchChildSelector(this.selector, e);
                    if (child is Telerik.WinControls.RadItem)
                    {
                        e = child;
                    }
                    break;
                }
                IStylableNode node = e as IStylableNode;
                if (node != null)
                {
                    e = node.Parent as RadObject;
                }

            }

            if (e is Telerik.WinControls.IStylableElement)
            {
                return e;
            }
            return null;
        }

        /// <summary>
        /// Passes when the metadata names no parent type or shares its theme type with its parent
        /// metadata. Otherwise the element's stylable parent must have exactly that runtime type,
        /// so a subclass of ParentType does not match.
        /// </summary>
        private bool ParentTypeMatches(RadObject element)
        {
            if (this.selectContext.Metadata.ParentType == null)
            {
                return true;
            }

            VsbItemMetadata parentMetadata = this.selectContext.Metadata.ParentMetadata;
            if (parentMetadata != null && parentMetadata.ElementThemeType == this.selectContext.Metadata.ElementThemeType)
            {
                return true;
            }

            IStylableNode node = element as IStylableNode;
            if (node == null)
            {
                return false;
            }

            if (node.Parent == null)
            {
                return false;
            }

            return node.Parent.GetType() == this.selectContext.Metadata.ParentType;
        }

        /// <summary>
        /// Visibility is tested only for RadElement instances and only in VisibleOnly mode. The
        /// parent type test applies only to the last selector in a chain, the one with no
        /// ChildSelector.
        /// </summary>
        private bool CanSelectElement(RadObject element, IElementSelector selector)
        {
            RadElement rootElement = element as RadElement;
            if (this.selectContext.SelectOptions == SelectElementOptions.VisibleOnly && rootElement != null && !rootElement.IsElementVisible)
            {
                return false;
            }

            bool canSelect = CanMatchSelector(element, selector);
            bool parentMatches = true;
            if (canSelect && selector.ChildSelector == null)
            {
                parentMatches = this.ParentTypeMatches(element);
            }

            return canSelect && parentMatches;
        }

        /// <summary>
        /// Rejects RadElements whose ElementState differs from AllowedElementState when that is
        /// set. For a visual state selector on a stylable element, the result rests on the ordinal
        /// comparison of state names alone. With no StateName, the element's initial state is
        /// compared, or its ThemeRole when it has no state manager; otherwise its current
        /// VisualState is compared. StateName itself is only checked for being empty.
        /// </summary>
        private bool CanMatchSelector(RadObject element, IElementSelector selector)
        {
            RadElement rootElement = element as RadElement;
            if (this.selectContext.AllowedElementState.HasValue && rootElement != null && rootElement.ElementState != this.selectContext.AllowedElementState)
            {
                return false;
            }

            bool matches = selector.CanSelect(element);
            Telerik.WinControls.Styles.VisualStateSelector visualStateSelector = selector as Telerik.WinControls.Styles.VisualStateSelector;
            if (visualStateSelector == null)
            {
                return matches;
            }

            IStylableElement stylable = element as IStylableElement;
            if (stylable == null)
            {
                return matches;
            }
            string initialState = stylable.StateManager == null ?
                stylable.ThemeRole : stylable.StateManager.GetInitialState(stylable as RadObject);

            string selectedState = String.IsNullOrEmpty(selectContext.StateName) ? initialState : stylable.VisualState;

            return String.CompareOrdinal(visualStateSelector.VisualState, selectedState) == 0;
        }

        /// <summary>
        /// Lets a child match a visual state selector whose state appears in the item's state
        /// fallback list. Only RadItems with a state manager qualify, and names are compared
        /// exactly.
        /// </summary>
        private bool FallBackVisualSelector(IElementSelector selector, RadObject child)
        {
            Telerik.WinControls.Styles.VisualStateSelector visualStateSelector = selector as Telerik.WinControls.Styles.VisualStateSelector;
            if (visualStateSelector == null)
            {
                return false;
            }

            RadItem item = child as RadItem;
            if (item == null || item.StateManager == null)
            {
                return false;
            }

            string[] tempList = item.StateManager.GetStateFallbackList(item);
            foreach (string stateName in tempList)
            {
                if (stateName == visualStateSelector.VisualState)
                {
                    return true;
                }
            }
            return false;
        }

        private RadObject MatchSelector(IElementSelector selector, RadObject rootElement)
        {
            if (CanSelectElement(rootElement, selector))
            {
                return rootElement;
            }
           
            IStylableNode styledElementNode = rootElement as IStylableNode;
            if (styledElementNode != null)
            {
                foreach (RadObject child in styledElementNode.ChildrenHierarchy)
                {
                    if (CanSelectElement(child, selector))
                    {
                        return child;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Follows the selector chain one link per level. For selector A with chain B then C, it
        /// looks among the start element's hierarchy children for the first that passes B, then
        /// among that child's children for the first that passes C, and returns it. A level with no
        /// match gives null. A selector with no ChildSelector also gives null, because found stays
        /// false when the loop never runs.
        /// </summary>
        private RadObject MatchChildSelector(IElementSelector selector, RadObject selectedElement)
        {
            bool found = false;
            RadObject childElement = selectedElement;
            IElementSelector childSelector = selector.ChildSelector;
            while (childSelector != null && childElement != null)
            {
                found = false;
                IStylableNode node = childElement as IStylableNode;
                if (node != null)
                {
                    foreach (RadObject child in node.ChildrenHierarchy)
                    {

                        if (CanSelectElement(child, childSelector) || (this.selectContext.VisualStateFallback && this.FallBackVisualSelector(childSelector, child)))
                        {
                            childElement = child;
                            childSelector = childSelector.ChildSelector;
                            found = true;
                            break;
                        }
                    }
                }

                if (!found)
                {
                    break;
                }
            }

            return found ? childElement : null;
        }

        /// <summary>
        /// The tree handler is looked up on the control metadata by the metadata's style-related
        /// type name. The selector is built by the parent metadata for this child, so root metadata
        /// gets none.
        /// </summary>
        private void Initialize(SelectElementCommandContext context)
        {
            this.selectContext = context;
            this.treeHandler = context.Metadata.ControlMetadata.GetTreeHandlerByTypeRecursively(context.Metadata.StyleRelatedTreeHandlerType) as IComponentTreeHandler;
            
            if (context.Metadata.ParentMetadata != null)
            {
                this.selector = context.Metadata.ParentMetadata.CreateSelectorForChildMetadata(context.Metadata, null);
            }
        }

        private void Reset()
        {
            this.selectContext = null;
            this.treeHandler = null;
            this.selector = null;
        }
    }
}
