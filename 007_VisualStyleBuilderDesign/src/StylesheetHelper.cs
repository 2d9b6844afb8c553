/*
 * Manages the styling data behind the style builder through a single lazily created instance: it
 * creates XML themes, registers a dummy theme that holds every control metadata's style groups,
 * and edits repository items and the property setting groups inside style groups. Groups refer to
 * repository items by string key, so renaming or removing an item walks every group to move or
 * drop its association. Finding the group for a selection tries the selection's per-state cache
 * first, then searches the element's style group by comparing selector chains, and can create and
 * register a new group. A group left with no settings and no BasedOn is removed from its style
 * group and its cached entry is cleared. Most association changes end by raising a theme-changed
 * notification for the preview theme.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.Styles;

namespace VisualStyleBuilder.Design
{
    public class StylesheetHelper
    {
        /// <summary>
        /// Answers a conflict handler can give; MergeRepositories treats any value other than
        /// Cancel and SkipConflictingItems as an overwrite.
        /// </summary>
        public enum ConflictResolvingAction { OverwriteConflictingItems, SkipConflictingItems, Cancel }
        /// <summary>
        /// Called at most once per merge, with the destination list and the source items whose keys
        /// clash; the returned action decides how the merge ends.
        /// </summary>
        public delegate ConflictResolvingAction RepositoryItemConflictHandler(List<StyleRepository> conflictingRepository, List<StyleRepository> conflictingItems);

        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static StylesheetHelper instance;

        /// <summary>
        /// Private, so Instance is the only way to get an object of this class.
        /// </summary>
        private StylesheetHelper()
        {
        }

        public static StylesheetHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new StylesheetHelper();
                }
                return instance;
            }
        }

        public XmlTheme CreateTheme(string themeName)
        {
            XmlTheme theme = new XmlTheme();
            theme.ThemeName = themeName;
            return theme;
        }

        /// <summary>
        /// Same as the one-argument overload, but also sets ThemeVersion.
        /// </summary>
        public XmlTheme CreateTheme(string themeName, string themeVersion)
        {
            XmlTheme theme = new XmlTheme();
            theme.ThemeName = themeName;
            theme.ThemeVersion = themeVersion;
            return theme;
        }

        /// <summary>
        /// Adds a theme under the dummy name to ThemeRepository, then adds each style group from
        /// each control metadata's Registrations to it, in list order.
        /// </summary>
        public void RegisterSpecialVSBTheme(VSBApplication appContext)
        {
            Theme dummyTheme = new Theme(appContext.DummyThemeName);
            ThemeRepository.Add(dummyTheme);

            foreach (VsbControlMetadata controlMetadata in appContext.ViewModel.ControlMetadataList)
            {
                foreach (StyleGroup styleGroup in controlMetadata.Registrations)
                {
                    dummyTheme.StyleGroups.Add(styleGroup);
                }
            }
        }

        /// <summary>
        /// ClearTheme runs before RemoveThemeRegistration for the same name.
        /// </summary>
        public void UnregisterTheme(string themeName)
        {
            ThemeResolutionService.ClearTheme(themeName);
            ThemeResolutionService.RemoveThemeRegistration(themeName);
        }

        public void UnregisterSpecialVSBTheme(VSBApplication appContext)
        {
            UnregisterTheme(appContext.DummyThemeName);
        }

        /// <summary>
        /// Passes the preview theme's name with a null second argument; the association methods
        /// call this as their last step so theme listeners see each change.
        /// </summary>
        public void SynchronizeStylesWithThemeResolutionService()
        {
            ThemeResolutionService.RaiseThemeChanged(VSBApplication.Instance.PreviewThemeName, null);
        }

        /// <summary>
        /// Associations are rewritten only when the item is in the view model's repository, but the
        /// key itself is always changed. Each property setting group based on the old key loses
        /// that association and gains one to newKey; for example, groups based on "Fill1" become
        /// based on "Fill2".
        /// </summary>
        public void ChangeRepositoryItemKey(VSBApplication context, StyleRepository item, string newKey)
        {
            if (context.ViewModel.Repository.Contains(item))
            {
                foreach (var controlMetadata in context.ViewModel.ControlMetadataList)
                {
                    foreach (var group in controlMetadata.Registrations)
                    {
                        foreach (var sgroup in group.PropertySettingGroups)
                        {
                            if (sgroup.IsBasedOnRepositoryItem(item.Key))
                            {
                                sgroup.ResetRepositoryItemAssociation(item.Key);
                                sgroup.AssociateWithRepositoryItem(newKey);
                            }
                        }
                    }
                }
            }

            // Must run after the loop, which matches groups against the old item.Key.
            item.Key = newKey;
        }
        /// <summary>
        /// Adds all the items from the <paramref name="source"/> repository into the <paramref name="destination"/> repository.
        /// In case a conflict occures the <paramref name="conflictHandler"/> delegate is called to resolve it.
        /// </summary>
        public void MergeRepositories(List<StyleRepository> destination, List<StyleRepository> source, RepositoryItemConflictHandler conflictHandler)
        {
            // mergedItems records only what this call added, so Cancel can take back exactly those
            // items.
            List<StyleRepository> conflictingItems = new List<StyleRepository>();
            List<StyleRepository> mergedItems = new List<StyleRepository>();

            foreach (var item in source)
            {
                // With a null originalItem, any destination item with the same key is a conflict.
                // Earlier source items are already in destination by then, so two source items
                // sharing a key also conflict, and the second lands in conflictingItems.
                if (this.ValidateRepositoryItem(destination, null, item))
                {
                    mergedItems.Add(item);
                    destination.Add(item);
                }
                else
                {
                    conflictingItems.Add(item);
                }
            }

            // With no handler, conflicting items are left out and the items without conflicts stay
            // merged.
            if (conflictHandler != null && conflictingItems.Count > 0)
            {
                ConflictResolvingAction action = conflictHandler(destination, conflictingItems);
                // Cancel removes only the items added above, which leaves destination as it was;
                // conflicting items were never added.
                if (action == ConflictResolvingAction.Cancel)
                {
                    foreach (var item in mergedItems)
                    {
                        destination.Remove(item);
                    }
                }
                else
                {
                    // Skip keeps the added items and drops the conflicting ones.
                    if (action == ConflictResolvingAction.SkipConflictingItems)
                    {
                        return;
                    }

                    // Overwrite replaces, in place, every destination entry whose key matches a
                    // conflicting item, so list order is kept. Example: destination [A "Fill", C
                    // "Line"] and conflicting [B "Fill"] give [B, C].
                    foreach (var conflictingItem in conflictingItems)
                    {
                        for (int j = 0; j < destination.Count; j++)
                        {
                            if (destination[j].Key == conflictingItem.Key)
                            {
                                destination[j] = conflictingItem;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether a repository items is associated with at least a property setting group.
        /// </summary>
        public bool IsRepositoryItemUsed(StyleRepository item)
        {
            // Searches the style sheet builders of the dummy theme, not the preview theme; returns
            // on the first group based on the key.
            var styleBuilders = ThemeResolutionService.GetStyleSheetBuilders(VSBApplication.Instance.DummyThemeName);
            foreach (var builder in styleBuilders)
            {
                foreach (var group in builder.PropertySettingGroups)
                {
                    if (group.IsBasedOnRepositoryItem(item.Key))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// If the new item key is different from the old item key it is checked whether there is another repository item
        /// containing the new key in the list of repository of the current preview theme.
        /// </summary>
        public bool ValidateRepositoryItem(StyleRepository originalItem, StyleRepository editedItem)
        {
            // Checks against the dummy theme's repository list.
            List<StyleRepository> repositoryItems = this.GetRepository(VSBApplication.Instance.DummyThemeName);

            return ValidateRepositoryItem(repositoryItems, originalItem, editedItem);
        }

        /// <summary>
        /// Returns false when an item other than originalItem already uses editedItem's key. The
        /// check compares references, so passing the item being edited as originalItem lets an
        /// unchanged key pass. Example: renaming X from "Border1" to "Border2" fails only if
        /// another item has "Border2".
        /// </summary>
        public bool ValidateRepositoryItem(List<StyleRepository> repository, StyleRepository originalItem, StyleRepository editedItem)
        {
            //If the user changed the item key we check if there is another repo item with same name (or key)
            foreach (StyleRepository repositoryItem in repository)
            {
                if (editedItem.Key == repositoryItem.Key && repositoryItem != originalItem)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// string.Compare with two arguments is case-sensitive, so "fill" does not match "Fill";
        /// returns true on the first match.
        /// </summary>
        public bool IsPropertySettingGroupAssociatedWithRepositoryItem(PropertySettingGroup group, string itemKey)
        {
            foreach (string itemKeyFromGroup in group.GetBasedOnRepositoryItems())
            {
                if (string.Compare(itemKeyFromGroup, itemKey) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Passes true so a group for the selected state is created and registered when missing,
        /// giving the association a target.
        /// </summary>
        public void AssociateRepositoryItemWithCurrentGroup(VsbViewSelection selection, StyleRepository item)
        {
            PropertySettingGroup group = this.GetSelectionStyles(selection, true);
            AssociateRepositoryItemWithGroup(group, item);
        }

        /// <summary>
        /// Passes false, so no group is created; when none exists, null goes on and only the
        /// theme-changed notification runs.
        /// </summary>
        public void ResetCurrentGroupItemAssociation(VsbViewSelection selection, StyleRepository item)
        {
            PropertySettingGroup group = this.GetSelectionStyles(selection, false);
            ResetRepositoryItemAssociation(group, item);
        }

        /// <summary>
        /// Links the group to the item's key, then attaches the dummy theme's repository object
        /// with that key to the group's Repositories. For a "Border" item every setting gets a new
        /// PropertyMapper built from Theme.BorderPropertyMapper before Initialize is called.
        /// </summary>
        public void AssociateRepositoryItemWithGroup(PropertySettingGroup group, StyleRepository item)
        {
            group.AssociateWithRepositoryItem(item.Key);

            StyleRepository dummyStyleRepository = ThemeRepository.FindTheme(VSBApplication.Instance.DummyThemeName).FindRepository(item.Key);

            // Guards against attaching and initializing the same repository object twice when a
            // group is associated again.
            if (!group.Repositories.Contains(dummyStyleRepository))
            {
                group.Repositories.Add(dummyStyleRepository);
                if (dummyStyleRepository.ItemType == "Border")
                {
                    foreach (PropertySetting setting in dummyStyleRepository.Settings)
                    {
                        setting.PropertyMapper = new PropertyMapper(Theme.BorderPropertyMapper);
                    }
                }
                dummyStyleRepository.Initialize();
            }

            SynchronizeStylesWithThemeResolutionService();
        }

        /// <summary>
        /// Accepts a null group. After the key is dropped, a group left empty is removed from the
        /// style sheet of the element selected in the view.
        /// </summary>
        public void ResetRepositoryItemAssociation(PropertySettingGroup group, StyleRepository item)
        {
            if (group != null)
            {
                group.ResetRepositoryItemAssociation(item.Key);
                UpdateStyleSheetForGroupState(group);
            }
            SynchronizeStylesWithThemeResolutionService();
        }

        /// <summary>
        /// A null or empty stateName makes GetSelectionStyles use the selection's current state;
        /// the group is created if missing.
        /// </summary>
        public void AssociateCurrentRepositoryItemWithState(VsbViewSelection selection, string stateName)
        {
            PropertySettingGroup group = this.GetSelectionStyles(selection, stateName, true);
            AssociateRepositoryItemWithGroup(group, selection.SelectedRepositoryItem.RepositoryItem);
        }

        public void AssociateCurrentRepositoryItemWithCurrentState(VsbViewSelection selection)
        {
            AssociateCurrentRepositoryItemWithState(selection, null);
        }

        /// <summary>
        /// Without a group for the selected state, the association is reset in every group of the
        /// element's style group; otherwise only in that one group.
        /// </summary>
        public void ResetRepositoryItemAssociation(VsbViewSelection selection)
        {
            PropertySettingGroup group = GetSelectionStyles(selection);
            if (group == null)
            {
                StyleGroup builder = GetStyleBuilder(selection.SelectedElementMetadata);

                //reset all the repository item associations in all the groups in the styles sheet
                if (builder != null)
                {
                    // Runs backwards because each reset can remove the emptied group from this
                    // same list, and a forward loop would then skip the next group.
                    for (int i = builder.PropertySettingGroups.Count - 1; i >= 0; i--)
                    {
                        PropertySettingGroup currentGroup = builder.PropertySettingGroups[i];
                        this.ResetRepositoryItemAssociation(currentGroup, selection.SelectedRepositoryItem.RepositoryItem);
                    }
                }
            }
            else
            {
                ResetRepositoryItemAssociation(group, selection.SelectedRepositoryItem.RepositoryItem);
            }
        }

        /// <summary>
        /// Adds to the preview theme's repository without checking the key; ValidateRepositoryItem
        /// is a separate step.
        /// </summary>
        public void RegisterRepositoryItem(StyleRepository item)
        {
            GetRepository(VSBApplication.Instance.PreviewThemeName).Add(item);
        }

        /// <summary>
        /// Does nothing for a null item or one missing from the preview theme's repository. With
        /// resetGroupsAssociations false only the list entry goes, and groups keep their
        /// association to the key.
        /// </summary>
        public void UnregisterRepositoryItem(StyleRepository item, bool resetGroupsAssociations)
        {
            if (item == null)
            {
                return;
            }

            List<StyleRepository> repository = GetRepository(VSBApplication.Instance.PreviewThemeName);
            if (!repository.Contains(item))
            {
                return;
            }

            if (!resetGroupsAssociations)
            {
                repository.Remove(item);
                return;
            }

            // Associations are collected first; each group is then reset and removed from its own
            // style group if that leaves it empty, before the item is removed.
            Dictionary<StyleGroup, List<PropertySettingGroup>> associationsInfo = this.GetRepositoryItemAssociationInfo(item);

            foreach (var childDictionary in associationsInfo)
            {
                foreach (PropertySettingGroup associatedGroup in childDictionary.Value)
                {
                    associatedGroup.ResetRepositoryItemAssociation(item.Key);
                    UpdateStyleSheetForGroupState(associatedGroup, childDictionary.Key);
                }
            }

            associationsInfo.Clear();
            repository.Remove(item);
        }

        /// <summary>
        /// Scans every style group of the preview theme and maps each one to its groups based on
        /// the item's key; style groups with no match have no entry, so an unused item gives an
        /// empty dictionary.
        /// </summary>
        public Dictionary<StyleGroup, List<PropertySettingGroup> > GetRepositoryItemAssociationInfo(StyleRepository item)
        {
            StyleGroup[] styleBuilders = this.GetAllStyleGroups(VSBApplication.Instance.PreviewThemeName);
            Dictionary<StyleGroup, List<PropertySettingGroup>> associationsInfo = new Dictionary<StyleGroup, List<PropertySettingGroup>>();

            foreach (var builder in styleBuilders)
            {
                foreach (var group in builder.PropertySettingGroups)
                {
                    if (group.IsBasedOnRepositoryItem(item.Key))
                    {
                        if (associationsInfo.ContainsKey(builder))
                        { 
                            associationsInfo[builder].Add(group);
                        }
                        else
                        { 
                            List<PropertySettingGroup> list = new List<PropertySettingGroup>();
                            list.Add(group);

                            associationsInfo[builder] = list;
                        }
                    }
                }
            }

            return associationsInfo;
        }

        public void UnregisterRepositoryItem(StyleRepository item)
        {
            UnregisterRepositoryItem(item, true);
        }

        /// <summary>
        /// The theme must be registered under themeName, since Repositories is read straight from
        /// the FindTheme result.
        /// </summary>
        public List<StyleRepository> GetRepository(string themeName)
        {
            return ThemeRepository.FindTheme(themeName).Repositories;
        }

        /// <summary>
        /// Returns null when no repository item is selected.
        /// </summary>
        public StyleRepository GetSelectedStyleRepository(VsbViewSelection context)
        {
            if (context.SelectedRepositoryItem != null)
            {
                return context.SelectedRepositoryItem.RepositoryItem;
            }

            return null;
        }

        /// <summary>
        /// Retrieves the <see cref="PropertySettingGroup"/> that corresponds to the state specified in the <paramref name="selection"/> parameter.
        /// If there not PropertySettingGroup is found in the context of the current style sheet this method returns null.
        /// </summary>
        public PropertySettingGroup GetSelectionStyles(VsbViewSelection selection)
        {
            return GetSelectionStyles(selection, false);
        }

        /// <summary>
        /// Retrieves the <see cref="PropertySettingGroup"/> that corresponds to the state specified in the <paramref name="selection"/> parameter.
        /// If there not PropertySettingGroup is found and the <paramref name="createGroup"/> is true the method creates a new PropertySettingGroup.
        /// </summary>
        public PropertySettingGroup GetSelectionStyles(VsbViewSelection selection, bool createGroup)
        {
            return GetSelectionStyles(selection, null, createGroup);
        }

        /// <summary>
        /// Retrieves the <see cref="PropertySettingGroup"/> that corresponds to a given style/state and the <paramref name="selection"/> parameter.
        /// If there not PropertySettingGroup is found in the context of the current style sheet this method returns null.
        /// </summary>
        public PropertySettingGroup GetSelectionStyles(VsbViewSelection selection, string stateName)
        {
            return GetSelectionStyles(selection, stateName, false);
        }

        /// <summary>
        /// Retrieves the <see cref="PropertySettingGroup"/> that corresponds to a given style/state and the <paramref name="selection"/> parameter.
        /// If there not PropertySettingGroup is found and the <paramref name="createGroup"/> is true the method creates a new PropertySettingGroup.
        /// </summary>
        public PropertySettingGroup GetSelectionStyles(VsbViewSelection selection, string stateName, bool createGroup)
        {
            // Lookup order: the selection's cached group for the state, then a selector search in
            // the element's style group, then creation when createGroup is true. A found or
            // created group is cached under stateName, so the next call returns early.
            if (string.IsNullOrEmpty(stateName))
            {
                // An empty stateName is treated like null and replaced by the selected state.
                stateName = selection.SelectedState.StateName;
            }

            PropertySettingGroup group = selection.GetSelectedGroup(stateName);
            if (group != null)
                return group;

            StyleGroup currentBuilder = this.GetStyleBuilder(selection.SelectedElementMetadata);

            group = FindGroup(currentBuilder, selection.SelectedElementMetadata, stateName);

            if (group == null && createGroup)
            {
                // A created group uses the selector for stateName, so it matches the cache key.
                group = new PropertySettingGroup();
                group.Selector = this.ConvertSelector(selection.SelectedItemMetadata.CreateSelectorForChildMetadata(selection.SelectedElementMetadata, stateName));
                this.RegisterGroupWithStylesheet(currentBuilder, group);
            }

            if (group != null)
            {
                selection.SetSelectedGroup(stateName, group);
            }

            return group;
        }

        /// <summary>
        /// Retrieves the styles sheet currently used by the control in the design-time preview.
        /// </summary>
        public StyleGroup GetSelectionStyleSheet(VsbViewSelection selection)
        {
            // Asks the selected control metadata for the registration of the selected item
            // metadata.
            return selection.SelectedControlMetadata.GetStyleBuilderRegistration(selection.SelectedItemMetadata);
        }

        /// <summary>
        /// Searches only and never creates a group or touches a selection cache; returns null when
        /// no group matches.
        /// </summary>
        public PropertySettingGroup GetStyles(VsbElementMetadata metadata, string stateName)
        {
            StyleGroup currentBuilder = this.GetStyleBuilder(metadata);
            PropertySettingGroup group = FindGroup(currentBuilder, metadata, stateName);
            return group;
        }

        public PropertySettingGroup RegisterGroupWithStylesheet(VsbViewSelection selection)
        {
            return RegisterGroupWithStylesheet(selection, null);
        }

        /// <summary>
        /// Always uses the selection's current state. A passed group is reused, but its Selector is
        /// overwritten; registering a group that is already present is ignored.
        /// </summary>
        public PropertySettingGroup RegisterGroupWithStylesheet(VsbViewSelection selection, PropertySettingGroup group)
        {
            StyleGroup styleSheet = this.GetStyleBuilder(selection.SelectedElementMetadata);

            string state = selection.SelectedState.StateName;

            IElementSelector selector = selection.SelectedItemMetadata.CreateSelectorForChildMetadata(selection.SelectedElementMetadata, state);

            if (group == null)
            {
                group = new PropertySettingGroup();
            }

            group.Selector = this.ConvertSelector(selector);

            this.RegisterGroupWithStylesheet(styleSheet, group);

            return group;
        }

        /// <summary>
        /// Converts the selector chain into ElementSelector objects by recursing along
        /// ChildSelector. Type selectors store the element type's ToString text, class selectors
        /// the class, and visual state selectors the state. Other kinds keep the defaults, but
        /// their child chain is still converted.
        /// </summary>
        private ElementSelector ConvertSelector(IElementSelector oldSelector)
        {
            ElementSelector newSelector = new ElementSelector();

            if (oldSelector is TypeSelector)
            {
                newSelector.Type = ElementSelectorTypes.TypeSelector;
                newSelector.Value = (oldSelector as TypeSelector).ElementType.ToString();
            }
            else if (oldSelector is ClassSelector)
            {
                newSelector.Type = ElementSelectorTypes.ClassSelector;
                newSelector.Value = (oldSelector as ClassSelector).ElementClass;
            }
            else if (oldSelector is VisualStateSelector)
            {
                newSelector.Type = ElementSelectorTypes.VisualStateSelector;
                newSelector.Value = (oldSelector as VisualStateSelector).VisualState;
            }

            if (oldSelector.ChildSelector != null)
            {
                newSelector.ChildSelector = ConvertSelector(oldSelector.ChildSelector);
            }

            return newSelector;
        }

        /// <summary>
        /// The Contains check makes registering the same group object more than once have no
        /// effect.
        /// </summary>
        public void RegisterGroupWithStylesheet(StyleGroup style, PropertySettingGroup group)
        {
            if (style.PropertySettingGroups.Contains(group))
            {
                return;
            }

            style.PropertySettingGroups.Add(group);
        }

        /// <summary>
        /// Keeps the group and returns false while it is based on a repository item or has
        /// settings. Otherwise it goes to UpdateStyleSheetForGroupState, which removes it from the
        /// selected element's style sheet, and true is returned.
        /// </summary>
        public bool CheckRemoveGroupFromStylesheet(PropertySettingGroup group)
        {
            if (!string.IsNullOrEmpty(group.BasedOn))
            {
                return false;
            }
            if (group.PropertySettings.Count > 0)
            {
                return false;
            }

            UpdateStyleSheetForGroupState(group);
            return true;
        }

        /// <summary>
        /// Removing the last setting from a group that is not based on a repository item also
        /// removes the group from the selected element's style sheet.
        /// </summary>
        public void ResetPropertySettingForGroup(PropertySettingGroup group, PropertySetting setting)
        {
            group.PropertySettings.Remove(setting);
            UpdateStyleSheetForGroupState(group);
        }

        /// <summary>
        /// Either argument null makes this a no-op.
        /// </summary>
        public void RemovePropertySettingGroupFromStylesheet(StyleGroup styleSheet, PropertySettingGroup group)
        {
            if (styleSheet == null || group == null)
            {
                return;
            }

            styleSheet.PropertySettingGroups.Contains(group);
            styleSheet.PropertySettingGroups.Remove(group);
        }

        /// <summary>
        /// Either argument null makes this a no-op; unlike the StyleGroup overload of
        /// RegisterGroupWithStylesheet, the group is added even when already present.
        /// </summary>
        public void AddPropertySettingGroupToStylesheet(StyleGroup styleSheet, PropertySettingGroup group)
        {
            if (styleSheet == null || group == null)
            {
                return;
            }

            styleSheet.PropertySettingGroups.Contains(group);
            styleSheet.PropertySettingGroups.Add(group);
        }

        public StyleGroup[] GetAllStyleGroups(string themeName)
        {
            return ThemeResolutionService.GetStyleSheetBuilders(themeName);
        }

        /// <summary>
        /// Unregisters the style group from ThemeResolutionService and leaves its property setting
        /// groups as they are.
        /// </summary>
        public void ResetStyleGroup( StyleGroup styleBuilder )
        {
            ThemeResolutionService.UnregisterStyleSheetBuilder( styleBuilder );
        }

        /// <summary>
        /// Registers the selected item's registration with the preview theme, then returns the
        /// style group for the selected element.
        /// </summary>
        public StyleGroup RegisterNewStyleBuilder(VsbViewSelection selection)
        {
            this.RegisterNewStyleBuilder(selection.SelectedControlMetadata.GetStyleBuilderRegistration(selection.SelectedItemMetadata), VSBApplication.Instance.PreviewThemeName);
            return GetStyleBuilder(selection.SelectedElementMetadata);
        }

        /// <summary>
        /// Unregisters every style group of the theme that has no property setting groups.
        /// </summary>
        public void ClearEmptyStyleBuilders(string themeName)
        {
            foreach (StyleGroup group in ThemeResolutionService.GetStyleSheetBuilders(themeName))
            {
                if (group.PropertySettingGroups.Count == 0)
                {
                    ResetStyleGroup(group);
                }
            }
        }

        /// <summary>
        /// Clears the element's style settings first, then applies each item setting whose name
        /// resolves to a property of the element's type; names that don't resolve are skipped.
        /// EndValue is used when set, otherwise Value, the same rule as GetPropertySettingValue.
        /// </summary>
        public void ApplyRepositoryItemSettings(RadElement element, StyleRepository item)
        {
            element.ResetStyleSettings(false);

            foreach (PropertySetting repositoryItemSetting in item.Settings)
            {
                RadProperty property = PropertySetting.FindProperty(element.GetType(), repositoryItemSetting.Name, true);

                if (property != null)
                {
                    if (repositoryItemSetting.EndValue != null)
                    {
                        element.SetValue(property, repositoryItemSetting.EndValue);
                    }
                    else
                    {
                        element.SetValue(property, repositoryItemSetting.Value);
                    }
                }
            }
        }

        public object GetPropertySettingValue(PropertySetting setting)
        {
            if (setting.EndValue != null)
            {
                return setting.EndValue;
            }

            return setting.Value;
        }

        /// <summary>
        /// Compares two chains link by link with Equals; a null chain never matches. After the loop
        /// both cursors must be null, so chains of different length differ: A&gt;B against
        /// A&gt;B&gt;C ends with null and C, giving false.
        /// </summary>
        private bool SelectorsEqual(ElementSelector selector1, ElementSelector selector2)
        {
            if (selector1 == null || selector2 == null)
            {
                return false;
            }

            bool result = true;

            ElementSelector current1 = selector1;
            ElementSelector current2 = selector2;

            while (current1 != null && current2 != null)
            {
                if (!current1.Equals(current2))
                {
                    result = false;
                    break;
                }

                current1 = current1.ChildSelector;
                current2 = current2.ChildSelector;
            }

            if (result)
            {
                result = current1 == current2;
            }

            return result;
        }

        /// <summary>
        /// Builds the selector for the state from the parent metadata, converts it, and returns the
        /// first group with an equal chain, or null. The metadata must have a ParentMetadata.
        /// </summary>
        private PropertySettingGroup FindGroup(StyleGroup style, VsbElementMetadata metadata, string stateName)
        {
            PropertySettingGroup foundGroup = null;

            IElementSelector metadataSelector = metadata.ParentMetadata.CreateSelectorForChildMetadata(metadata, stateName);

            ElementSelector selector = this.ConvertSelector(metadataSelector);

            foreach (PropertySettingGroup group in style.PropertySettingGroups)
            {
                if (SelectorsEqual(group.Selector, selector))
                {
                    foundGroup = group;
                    break;
                }
            }

            return foundGroup;
        }

        /// <summary>
        /// Uses the style sheet of the element currently selected in the application's view
        /// selection.
        /// </summary>
        private void UpdateStyleSheetForGroupState(PropertySettingGroup group)
        {
            StyleGroup styleSheet = GetStyleBuilder(VSBApplication.Instance.ViewSelection.SelectedElementMetadata);

            UpdateStyleSheetForGroupState(group, styleSheet);
        }

        private void UpdateStyleSheetForGroupState(PropertySettingGroup group, StyleGroup styleSheet)
        {
            // A group with settings or a BasedOn value stays.
            if (group.PropertySettings.Count > 0 || !string.IsNullOrEmpty(group.BasedOn))
            {
                return;
            }

            styleSheet.PropertySettingGroups.Remove(group);

            // Clears the selection's cached group for the selected state, so GetSelectionStyles
            // does not return a group that was just removed.
            VSBApplication.Instance.ViewSelection.ResetCachedGroup(VSBApplication.Instance.ViewSelection.SelectedState.StateName);
        }

        /// <summary>
        /// Asks the element's control metadata for the style group registered for that element.
        /// </summary>
        private StyleGroup GetStyleBuilder(VsbElementMetadata metadata)
        {
            var styleBuilder = metadata.ControlMetadata.GetStyleBuilderRegistration(metadata);
            return styleBuilder;
        }

        /// <summary>
        /// Registers the given registration with ThemeResolutionService under themeName.
        /// </summary>
        private void RegisterNewStyleBuilder(StyleGroup registration, string themeName)
        {
            ThemeResolutionService.RegisterStyleBuilder(registration, themeName);
        }
    }
}
