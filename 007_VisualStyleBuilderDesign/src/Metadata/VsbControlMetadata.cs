/*
 * Serves as the base for the root metadata node of a previewed control. Subclasses supply the
 * preview control and its image, while this class builds and holds the style groups that decide
 * under which registration each node's settings are stored. The groups are created lazily on first
 * access, once per reset. To find a node's group, the code takes the nearest style related element
 * type on the node or its parents, then the first group registered for that type and tree handler,
 * then the handler's group, and then the first group. Item relations are added and removed inside
 * the resolved group. States named in loaded groups are merged into items whose theme role
 * prefixes the state name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Styles;

namespace Telerik.WinControls.Themes
{
    /// <summary>
    /// The root node of one previewed control: owns the preview control and the style groups
    /// (registrations) under which the control's elements are styled in the designer's theme.
    /// </summary>
    public abstract class VsbControlMetadata : VsbItemMetadata
    {
        /// <summary>
        /// Order matters: every lookup returns the first match, and the parameterless
        /// GetStyleBuilderRegistration falls back to index 0.
        /// </summary>
        private readonly List<StyleGroup> styleBuilderRegistrations = new List<StyleGroup>();
        /// <summary>
        /// Marks that the default groups have been built, so an override that adds no groups is not
        /// run again on every access.
        /// </summary>
        private bool registrationsCreated;

        protected VsbControlMetadata(string name)
            : base(name)
        {
        }

        public abstract Control PreviewControl { get; }

        public abstract Image MetadataImage { get; }

        public override VsbMetadataType MetadataType
        {
            get { return VsbMetadataType.Control; }
        }

        /// <summary>
        /// Null when the preview control is not a component tree handler, and RootElement is then
        /// null as well.
        /// </summary>
        public IComponentTreeHandler PreviewTreeHandler
        {
            get { return this.PreviewControl as IComponentTreeHandler; }
        }

        public RootRadElement RootElement
        {
            get
            {
                IComponentTreeHandler handler = this.PreviewTreeHandler;
                return handler != null ? handler.RootElement : null;
            }
        }

        /// <summary>
        /// The style groups of the control, created on first use.
        /// </summary>
        public IEnumerable<StyleGroup> Registrations
        {
            get
            {
                this.EnsureRegistrations();
                return this.styleBuilderRegistrations;
            }
        }

        /// <summary>
        /// Gives raw access without triggering lazy creation, so a subclass that reads this before
        /// any lookup sees an empty list.
        /// </summary>
        protected List<StyleGroup> StyleBuilderRegistrations
        {
            get { return this.styleBuilderRegistrations; }
        }

        private void EnsureRegistrations()
        {
            if (!this.registrationsCreated)
            {
                // The flag is set before the groups are built, so an override that calls
                // Registrations or a lookup method does not recurse without end.
                this.registrationsCreated = true;
                this.CreateDefaultRegistrations();
            }
        }

        /// <summary>
        /// One group styling the control's whole element tree: the root element under the control's
        /// theme class name.
        /// </summary>
        protected virtual void CreateDefaultRegistrations()
        {
            StyleGroup group = new StyleGroup();
            // The root element type is registered together with the control's tree handler type,
            // so any lookup by that handler type finds this group.
            group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeControlType.ToString(),
                typeof(RootRadElement).FullName, this.StyleRelatedTreeHandlerType, string.Empty, string.Empty));
            this.AddStyleBuilderRegistration(group);
        }

        public void AddStyleBuilderRegistration(StyleGroup group)
        {
            // A group already in the list is not added a second time, which keeps the first-match
            // order stable.
            if (!this.styleBuilderRegistrations.Contains(group))
            {
                this.styleBuilderRegistrations.Add(group);
            }
        }

        /// <summary>
        /// Drops the groups and their settings and builds the default ones again.
        /// </summary>
        public void ResetStyleBuilderRegistrations()
        {
            // Groups added by subclasses or callers are dropped as well; only what
            // CreateDefaultRegistrations builds comes back.
            this.styleBuilderRegistrations.Clear();
            this.registrationsCreated = false;
            this.EnsureRegistrations();
        }

        public virtual StyleGroup GetStyleBuilderRegistration()
        {
            // Looks up by the control's own handler type first, then falls back to the first
            // group; the result is null only when there are no groups at all.
            StyleGroup group = this.GetStyleBuilderRegistration(this.StyleRelatedTreeHandlerType);
            if (group == null)
            {
                this.EnsureRegistrations();
                if (this.styleBuilderRegistrations.Count > 0)
                {
                    group = this.styleBuilderRegistrations[0];
                }
            }

            return group;
        }

        /// <summary>
        /// The first group with a registration for the given control (or element) type name.
        /// </summary>
        public StyleGroup GetStyleBuilderRegistration(string typeName)
        {
            // Uses two passes so that a control type match wins over an element type match
            // anywhere in the list. For example, if group A has ElementType "X" with an empty
            // ControlType and a later group B has ControlType "X", B is returned.
            this.EnsureRegistrations();
            foreach (StyleGroup group in this.styleBuilderRegistrations)
            {
                foreach (StyleRegistration registration in group.Registrations)
                {
                    if (registration.ControlType == typeName)
                    {
                        return group;
                    }
                }
            }

            foreach (StyleGroup group in this.styleBuilderRegistrations)
            {
                foreach (StyleRegistration registration in group.Registrations)
                {
                    if (string.IsNullOrEmpty(registration.ControlType) && registration.ElementType == typeName)
                    {
                        return group;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The group styling a node: one registered for the node's style related element type
        /// (within its tree handler when the registration names one), else the tree handler's group,
        /// else the control's group.
        /// </summary>
        public virtual StyleGroup GetStyleBuilderRegistration(VsbElementMetadata metadata)
        {
            this.EnsureRegistrations();
            Type elementType = this.GetStyleRelatedElementType(metadata);
            // A handler type set on the node takes precedence over the control's own handler type.
            string handlerType = metadata.StyleRelatedTreeHandlerType ?? this.StyleRelatedTreeHandlerType;
            if (elementType != null)
            {
                foreach (StyleGroup group in this.styleBuilderRegistrations)
                {
                    foreach (StyleRegistration registration in group.Registrations)
                    {
                        // A registration with an empty control type matches under any tree
                        // handler.
                        if (registration.ElementType == elementType.FullName &&
                            (string.IsNullOrEmpty(registration.ControlType) || registration.ControlType == handlerType))
                        {
                            return group;
                        }
                    }
                }
            }

            StyleGroup handlerGroup = handlerType != null ? this.GetStyleBuilderRegistration(handlerType) : null;
            // If nothing matches the element type, the handler's group is used, and after that the
            // control's group.
            return handlerGroup ?? this.GetStyleBuilderRegistration();
        }

        /// <summary>
        /// The nearest StyleRelatedElementType set on the node or above it; by default the root.
        /// </summary>
        public virtual Type GetStyleRelatedElementType(VsbElementMetadata metadata)
        {
            // For example, a node with no type set whose parent has type T resolves to T; if no
            // node in the chain sets one, the root element type is used.
            VsbElementMetadata current = metadata;
            while (current != null)
            {
                if (current.StyleRelatedElementType != null)
                {
                    return current.StyleRelatedElementType;
                }

                current = current.ParentMetadata;
            }

            return typeof(RootRadElement);
        }

        /// <summary>
        /// The control, among the preview control and the controls it holds, whose theme class
        /// name is the given one.
        /// </summary>
        public virtual Control GetTreeHandlerByTypeRecursively(string typeName)
        {
            // Searches depth-first in preorder and falls back to the preview control itself, so
            // the result is null only when PreviewControl is null.
            return FindTreeHandler(this.PreviewControl, typeName) ?? this.PreviewControl;
        }

        private static Control FindTreeHandler(Control control, string typeName)
        {
            if (control == null)
            {
                return null;
            }

            IComponentTreeHandler handler = control as IComponentTreeHandler;
            // A control matches by either its theme class name or its CLR full type name.
            if (handler != null && (handler.ThemeClassName == typeName || control.GetType().FullName == typeName))
            {
                return control;
            }

            foreach (Control child in control.Controls)
            {
                Control found = FindTreeHandler(child, typeName);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        public virtual Control GetDisplayControl()
        {
            return this.PreviewControl;
        }

        public virtual void ResetPreviewControlStyleSettings()
        {
            RootRadElement root = this.RootElement;
            if (root != null)
            {
                root.ResetStyleSettings(true);
            }
        }

        public virtual RadElement GetElementInstance(VsbElementMetadata metadata)
        {
            return metadata.Element;
        }

        public virtual bool ControlDefinesThemeForElement(RadElement element)
        {
            return true;
        }

        /// <summary>
        /// The name a group is saved under: the last part of its control type, else of its element type.
        /// </summary>
        public virtual string GetUniqueThemeNameIdentifier(StyleGroup registration)
        {
            // The group must hold at least one registration, and the chosen name must be non-null.
            // For example, the control type "Ns.Sub.MyControl" yields "MyControl".
            StyleRegistration first = registration.Registrations[0];
            string name = string.IsNullOrEmpty(first.ControlType) ? first.ElementType : first.ControlType;
            string[] parts = name.Split('.');
            return parts[parts.Length - 1];
        }

        /// <summary>
        /// The item's registration of the given kind in the group styling the item, if any.
        /// </summary>
        public StyleRegistration FindRelation(VsbItemMetadata item, BuilderRegistrationType registrationType)
        {
            // The item's group is resolved the same way as for any other node, so the relation is
            // searched only in that group.
            StyleGroup group = this.GetStyleBuilderRegistration(item);
            if (group == null)
            {
                return null;
            }

            string type = registrationType.ToString();
            // An item without an ElementThemeType matches only registrations whose element type is
            // null.
            string elementType = item.ElementThemeType != null ? item.ElementThemeType.FullName : null;
            foreach (StyleRegistration registration in group.Registrations)
            {
                if (registration.RegistrationType == type && registration.ElementType == elementType)
                {
                    return registration;
                }
            }

            return null;
        }

        public void AddRelationForItem(VsbItemMetadata item, BuilderRegistrationType registrationType)
        {
            // Checking first means that adding the same relation twice leaves only one
            // registration.
            if (this.FindRelation(item, registrationType) != null)
            {
                return;
            }

            StyleGroup group = this.GetStyleBuilderRegistration(item);
            // Only Custom relations are tied to the control's handler type. Other relations get an
            // empty control type, which the node lookup matches under any handler. The resolved
            // group and ElementThemeType must not be null here.
            string controlType = registrationType == BuilderRegistrationType.Custom ? this.StyleRelatedTreeHandlerType : string.Empty;
            group.Registrations.Add(new StyleRegistration(registrationType.ToString(), item.ElementThemeType.FullName,
                controlType, string.Empty, string.Empty));
        }

        public void RemoveRelationForItem(VsbItemMetadata item, BuilderRegistrationType registrationType)
        {
            StyleRegistration registration = this.FindRelation(item, registrationType);
            if (registration != null)
            {
                // Resolves the same group that FindRelation searched, so the registration is
                // removed from where it was found.
                this.GetStyleBuilderRegistration(item).Registrations.Remove(registration);
            }
        }

        /// <summary>
        /// Makes the states styled by a loaded group that shares a registration with this control
        /// visible on the items they belong to.
        /// </summary>
        public void MergeItemStates(StyleGroup group)
        {
            // Groups that share no registration with this control are ignored.
            if (!this.SharesRegistration(group))
            {
                return;
            }

            List<VsbItemMetadata> items = new List<VsbItemMetadata>();
            CollectItems(this, items);
            foreach (PropertySettingGroup settingGroup in group.PropertySettingGroups)
            {
                // Walks the selector chain through ChildSelector and stops at the first child that
                // is not an ElementSelector.
                for (ElementSelector selector = settingGroup.Selector as ElementSelector; selector != null; selector = selector.ChildSelector as ElementSelector)
                {
                    if (selector.Type != ElementSelectorTypes.VisualStateSelector || string.IsNullOrEmpty(selector.Value))
                    {
                        continue;
                    }

                    foreach (VsbItemMetadata item in items)
                    {
                        // The role is followed by a dot, so for the role "Fill" the state
                        // "Fill.MouseOver" is added but "FillX.Pressed" is not. Roles "A" and
                        // "A.B" would both receive the state "A.B.C". Items without a StateManager
                        // are skipped.
                        if (item.StateManager != null && !string.IsNullOrEmpty(item.ItemThemeRole) &&
                            selector.Value.StartsWith(item.ItemThemeRole + ".", StringComparison.Ordinal))
                        {
                            item.AddVisibleState(selector.Value);
                        }
                    }
                }
            }
        }

        public void ReMergeItemStatesForCurrentRegistration()
        {
            // Each of the control's own groups passes SharesRegistration at once through the
            // identity check.
            foreach (StyleGroup group in this.Registrations)
            {
                this.MergeItemStates(group);
            }
        }

        private bool SharesRegistration(StyleGroup group)
        {
            // A group matches by identity first, then when any pair of registrations has the same
            // element type and the same control type, with null treated as empty.
            foreach (StyleGroup own in this.Registrations)
            {
                if (own == group)
                {
                    return true;
                }

                foreach (StyleRegistration ownRegistration in own.Registrations)
                {
                    foreach (StyleRegistration registration in group.Registrations)
                    {
                        if (ownRegistration.ElementType == registration.ElementType &&
                            (ownRegistration.ControlType ?? string.Empty) == (registration.ControlType ?? string.Empty))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private static void CollectItems(VsbItemMetadata item, List<VsbItemMetadata> items)
        {
            // Collects items in preorder, with this control node included first.
            items.Add(item);
            foreach (VsbItemMetadata child in item.ChildItemInfos)
            {
                CollectItems(child, items);
            }
        }

        /// <summary>
        /// Does nothing here, so subclasses can react when the node is selected or deselected.
        /// </summary>
        protected internal virtual void OnMetadataSelected()
        {
        }

        protected internal virtual void OnMetadataDeselected()
        {
        }
    }
}
