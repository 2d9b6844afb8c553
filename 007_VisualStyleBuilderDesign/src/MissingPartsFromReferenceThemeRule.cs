/*
 * Fills in the parts of a loaded theme that a reference theme has and the theme lacks, and returns
 * how many parts it added. Apply skips the file flagged as the reference itself, then merges
 * builder registrations, then the style repository. At each level, target and reference entries
 * are matched by a string key built from their content: builder type plus sorted relations,
 * BasedOn plus sorted selectors, repository item key, or property name. Unmatched reference
 * entries are copied in, and matched ones are merged one level deeper. A property setting the
 * target already names keeps its target value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.Styles;

namespace VisualStyleBuilder.Design
{
    public class MissingPartsFromReferenceThemeRule : IThemeBatchTransformationRule
    {
        /// <summary>
        /// Read-only source of the missing parts. Merges add copies of its entries rather than the
        /// entries themselves, but selector conditions, non-stylesheet builder data and unknown
        /// selector kinds stay shared between the two themes by reference.
        /// </summary>
        private readonly Telerik.WinControls.XmlTheme referenceTheme;

        public MissingPartsFromReferenceThemeRule(Telerik.WinControls.XmlTheme referenceTheme)
        {
            if (referenceTheme == null)
            {
                throw new ArgumentNullException(nameof(referenceTheme));
            }

            this.referenceTheme = referenceTheme;
        }

        public int Apply(Telerik.WinControls.XmlTheme theme, ThemeBatchTransformationContext context)
        {
            if (theme == null)
            {
                throw new ArgumentNullException(nameof(theme));
            }

            // A null context counts as an ordinary file. The batch file that is the reference
            // theme is left untouched and contributes 0 to the count.
            if (context != null && context.IsReferenceThemeFile)
            {
                return 0;
            }

            int transformationCount = 0;
            // The two merges touch separate parts of the theme, so their counts simply add. For
            // example, 2 new registrations plus 5 new repository settings gives 7.
            transformationCount += this.MergeBuilderRegistrations(theme);
            transformationCount += this.MergeRepository(theme);
            return transformationCount;
        }

        private int MergeBuilderRegistrations(Telerik.WinControls.XmlTheme targetTheme)
        {
            XmlStyleBuilderRegistration[] referenceRegistrations = this.referenceTheme.BuilderRegistrations;
            // A reference without registrations has nothing to offer, whatever the target holds.
            if (referenceRegistrations == null || referenceRegistrations.Length == 0)
            {
                return 0;
            }

            int transformationCount = 0;

            // An empty or missing target list is replaced with copies of every reference
            // registration, each counted once. For example, 3 reference registrations give a count
            // of 3.
            if (targetTheme.BuilderRegistrations == null || targetTheme.BuilderRegistrations.Length == 0)
            {
                XmlStyleBuilderRegistration[] clonedRegistrations = new XmlStyleBuilderRegistration[referenceRegistrations.Length];
                for (int i = 0; i < referenceRegistrations.Length; i++)
                {
                    clonedRegistrations[i] = this.CloneRegistration(referenceRegistrations[i]);
                    transformationCount++;
                }

                targetTheme.BuilderRegistrations = clonedRegistrations;
                return transformationCount;
            }

            // Works on a list because the array property has a fixed length. The grown list is
            // written back as a new array at the end.
            List<XmlStyleBuilderRegistration> targetRegistrations = new List<XmlStyleBuilderRegistration>(targetTheme.BuilderRegistrations);
            Dictionary<string, XmlStyleBuilderRegistration> targetRegistrationLookup = new Dictionary<string, XmlStyleBuilderRegistration>(StringComparer.Ordinal);

            foreach (XmlStyleBuilderRegistration registration in targetRegistrations)
            {
                string key = this.GetRegistrationKey(registration);
                // If two target registrations produce the same key, the later one wins the lookup
                // slot, and reference data merges only into that one.
                targetRegistrationLookup[key] = registration;
            }

            foreach (XmlStyleBuilderRegistration referenceRegistration in referenceRegistrations)
            {
                string key = this.GetRegistrationKey(referenceRegistration);
                XmlStyleBuilderRegistration targetRegistration;
                // A copied registration is also put into the lookup. A later reference
                // registration with the same key then merges into that copy instead of adding a
                // second one.
                if (!targetRegistrationLookup.TryGetValue(key, out targetRegistration))
                {
                    XmlStyleBuilderRegistration clonedRegistration = this.CloneRegistration(referenceRegistration);
                    targetRegistrations.Add(clonedRegistration);
                    targetRegistrationLookup[key] = clonedRegistration;
                    transformationCount++;
                    continue;
                }

                transformationCount += this.MergeRegistrationData(targetRegistration, referenceRegistration);
            }

            targetTheme.BuilderRegistrations = targetRegistrations.ToArray();
            return transformationCount;
        }

        private int MergeRegistrationData(XmlStyleBuilderRegistration targetRegistration, XmlStyleBuilderRegistration referenceRegistration)
        {
            // Only style-sheet builder data is merged. Other kinds of reference data are ignored
            // here.
            XmlStyleSheet targetStyleSheet = targetRegistration.BuilderData as XmlStyleSheet;
            XmlStyleSheet referenceStyleSheet = referenceRegistration.BuilderData as XmlStyleSheet;

            if (referenceStyleSheet == null)
            {
                return 0;
            }

            // Target data that is missing or is not a style sheet is replaced by a copy of the
            // reference sheet. This counts as a single change, however many groups that sheet
            // holds.
            if (targetStyleSheet == null)
            {
                targetRegistration.BuilderData = this.CloneStyleSheet(referenceStyleSheet);
                return 1;
            }

            return this.MergePropertySettingGroups(targetStyleSheet, referenceStyleSheet);
        }

        private int MergePropertySettingGroups(XmlStyleSheet targetSheet, XmlStyleSheet referenceSheet)
        {
            int transformationCount = 0;
            Dictionary<string, XmlPropertySettingGroup> targetGroupLookup = new Dictionary<string, XmlPropertySettingGroup>(StringComparer.Ordinal);

            // As with registrations, duplicate group keys in the target leave only the last group
            // reachable for merging.
            foreach (XmlPropertySettingGroup group in targetSheet.PropertySettingGroups)
            {
                string key = this.GetGroupKey(group);
                targetGroupLookup[key] = group;
            }

            foreach (XmlPropertySettingGroup referenceGroup in referenceSheet.PropertySettingGroups)
            {
                string key = this.GetGroupKey(referenceGroup);
                XmlPropertySettingGroup targetGroup;
                if (!targetGroupLookup.TryGetValue(key, out targetGroup))
                {
                    XmlPropertySettingGroup clonedGroup = this.ClonePropertySettingGroup(referenceGroup);
                    targetSheet.PropertySettingGroups.Add(clonedGroup);
                    targetGroupLookup[key] = clonedGroup;
                    transformationCount++;
                    continue;
                }

                // A matched group already has equal BasedOn and selectors by key. Only its
                // property settings can still be missing.
                transformationCount += this.MergePropertySettings(targetGroup.PropertySettings, referenceGroup.PropertySettings);
            }

            return transformationCount;
        }

        /// <summary>
        /// A target with no StyleRepository is given an empty one before items are merged into it.
        /// </summary>
        private int MergeRepository(Telerik.WinControls.XmlTheme targetTheme)
        {
            // No reference repository, or an empty one, means nothing to add and no empty
            // repository is created on the target.
            if (this.referenceTheme.StyleRepository == null || this.referenceTheme.StyleRepository.RepositoryItems.Count == 0)
            {
                return 0;
            }

            if (targetTheme.StyleRepository == null)
            {
                targetTheme.StyleRepository = new XmlStyleRepository();
            }

            int transformationCount = 0;
            Dictionary<string, Telerik.WinControls.Styles.XmlRepositoryItem> targetItemLookup = new Dictionary<string, Telerik.WinControls.Styles.XmlRepositoryItem>(StringComparer.Ordinal);

            foreach (Telerik.WinControls.Styles.XmlRepositoryItem item in targetTheme.StyleRepository.RepositoryItems)
            {
                // Null keys are mapped to an empty string. All null-keyed and empty-keyed items
                // therefore share one lookup slot.
                targetItemLookup[item.Key ?? string.Empty] = item;
            }

            foreach (Telerik.WinControls.Styles.XmlRepositoryItem referenceItem in referenceTheme.StyleRepository.RepositoryItems)
            {
                string key = referenceItem.Key ?? string.Empty;
                Telerik.WinControls.Styles.XmlRepositoryItem targetItem;
                if (!targetItemLookup.TryGetValue(key, out targetItem))
                {
                    Telerik.WinControls.Styles.XmlRepositoryItem clonedItem = this.CloneRepositoryItem(referenceItem);
                    targetTheme.StyleRepository.RepositoryItems.Add(clonedItem);
                    targetItemLookup[key] = clonedItem;
                    transformationCount++;
                    continue;
                }

                // A matched item keeps its own ItemType and DisplayName. Only missing settings are
                // added to it.
                transformationCount += this.MergeRepositorySettings(targetItem, referenceItem);
            }

            return transformationCount;
        }

        private int MergeRepositorySettings(Telerik.WinControls.Styles.XmlRepositoryItem targetItem, Telerik.WinControls.Styles.XmlRepositoryItem referenceItem)
        {
            int transformationCount = 0;
            HashSet<string> targetPropertyKeys = new HashSet<string>(StringComparer.Ordinal);

            // Repository items are enumerated directly as their property settings. Duplicate
            // property names collapse into one key in the set.
            foreach (XmlPropertySetting setting in targetItem)
            {
                targetPropertyKeys.Add(this.GetPropertyKey(setting));
            }

            foreach (XmlPropertySetting setting in referenceItem)
            {
                string key = this.GetPropertyKey(setting);
                // Matching is by property name only. For example, if the target has BackColor=Red
                // and the reference has BackColor=Blue and ForeColor, only ForeColor is copied and
                // the count is 1.
                if (!targetPropertyKeys.Contains(key))
                {
                    targetItem.Add(this.ClonePropertySetting(setting));
                    // Adding the key stops a second reference setting with the same property name
                    // from being copied twice.
                    targetPropertyKeys.Add(key);
                    transformationCount++;
                }
            }

            return transformationCount;
        }

        /// <summary>
        /// Same name-only rule as for repository items, applied to a group's setting collection.
        /// </summary>
        private int MergePropertySettings(XmlPropertySettingCollection targetSettings, XmlPropertySettingCollection referenceSettings)
        {
            int transformationCount = 0;
            HashSet<string> targetPropertyKeys = new HashSet<string>(StringComparer.Ordinal);

            foreach (XmlPropertySetting setting in targetSettings)
            {
                targetPropertyKeys.Add(this.GetPropertyKey(setting));
            }

            foreach (XmlPropertySetting setting in referenceSettings)
            {
                string key = this.GetPropertyKey(setting);
                if (!targetPropertyKeys.Contains(key))
                {
                    targetSettings.Add(this.ClonePropertySetting(setting));
                    targetPropertyKeys.Add(key);
                    transformationCount++;
                }
            }

            return transformationCount;
        }

        /// <summary>
        /// Builds a key such as "TypeFullName|relA;relB". A null BuilderType gives a key starting
        /// with "|".
        /// </summary>
        private string GetRegistrationKey(XmlStyleBuilderRegistration registration)
        {
            List<string> relationKeys = new List<string>();
            foreach (RadStylesheetRelation relation in registration.StylesheetRelations)
            {
                relationKeys.Add(this.GetRelationKey(relation));
            }

            // Sorting makes the key independent of relation order, so relations listed as B,A and
            // as A,B match.
            relationKeys.Sort(StringComparer.Ordinal);

            string builderTypeName = registration.BuilderType != null ? registration.BuilderType.FullName : string.Empty;
            return builderTypeName + "|" + string.Join(";", relationKeys.ToArray());
        }

        private string GetRelationKey(RadStylesheetRelation relation)
        {
            // The five relation fields are joined with "|". A null field and an empty field give
            // the same key.
            return relation.RegistrationType.ToString()
                + "|" + (relation.ElementType ?? string.Empty)
                + "|" + (relation.ControlType ?? string.Empty)
                + "|" + (relation.ElementName ?? string.Empty)
                + "|" + (relation.ControlName ?? string.Empty);
        }

        private string GetGroupKey(XmlPropertySettingGroup group)
        {
            List<string> selectorKeys = new List<string>();
            foreach (XmlElementSelector selector in group.Selectors)
            {
                selectorKeys.Add(this.GetSelectorKey(selector));
            }

            // Sorting makes groups with the same selectors in a different order count as the same
            // group.
            selectorKeys.Sort(StringComparer.Ordinal);

            string basedOn = group.BasedOn ?? string.Empty;
            return basedOn + "|" + string.Join(";", selectorKeys.ToArray());
        }

        private string GetSelectorKey(XmlElementSelector selector)
        {
            if (selector == null)
            {
                return string.Empty;
            }

            // Selectors that do not derive from XmlSelectorBase are keyed by their kind part
            // alone, with no condition or child.
            XmlSelectorBase selectorBase = selector as XmlSelectorBase;
            string selectorTypeKey;

            if (selector is XmlTypeSelector)
            {
                selectorTypeKey = "Type:" + ((XmlTypeSelector)selector).ElementType;
            }
            else if (selector is XmlClassSelector)
            {
                selectorTypeKey = "Class:" + ((XmlClassSelector)selector).ElementClass;
            }
            else if (selector is XmlVisualStateSelector)
            {
                selectorTypeKey = "State:" + ((XmlVisualStateSelector)selector).VisualState;
            }
            else if (selector is XmlNameSelector)
            {
                selectorTypeKey = "Name:" + ((XmlNameSelector)selector).ElementName;
            }
            else
            {
                // Other selector kinds are keyed only by their runtime type name. Two of them of
                // the same type always match, whatever they contain.
                selectorTypeKey = selector.GetType().FullName;
            }

            if (selectorBase == null)
            {
                return selectorTypeKey;
            }

            // Conditions are compared through the expression text they build, not by object
            // identity.
            string conditionKey = selectorBase.Condition != null ? selectorBase.Condition.BuildExpressionString() : string.Empty;
            string unapplyConditionKey = selectorBase.UnapplyCondition != null ? selectorBase.UnapplyCondition.BuildExpressionString() : string.Empty;
            // The child chain is keyed recursively. A missing child adds an empty segment at the
            // end.
            string childSelectorKey = this.GetSelectorKey(selectorBase.ChildSelector);

            return selectorTypeKey
                + "|" + conditionKey
                + "|" + unapplyConditionKey
                + "|" + selectorBase.AutoUnapply.ToString()
                + "|" + childSelectorKey;
        }

        private string GetPropertyKey(XmlPropertySetting setting)
        {
            if (setting == null)
            {
                return string.Empty;
            }

            // The setting's value plays no part in the key.
            return setting.Property ?? string.Empty;
        }

        private XmlStyleBuilderRegistration CloneRegistration(XmlStyleBuilderRegistration source)
        {
            XmlStyleBuilderRegistration clone = new XmlStyleBuilderRegistration();
            // The Type object is shared, not copied.
            clone.BuilderType = source.BuilderType;

            foreach (RadStylesheetRelation relation in source.StylesheetRelations)
            {
                RadStylesheetRelation clonedRelation = new RadStylesheetRelation();
                clonedRelation.RegistrationType = relation.RegistrationType;
                clonedRelation.ControlName = relation.ControlName;
                clonedRelation.ControlType = relation.ControlType;
                clonedRelation.ElementName = relation.ElementName;
                clonedRelation.ElementType = relation.ElementType;
                // Each relation is rebuilt field by field, so editing the copy leaves the
                // reference relation unchanged.
                clone.StylesheetRelations.Add(clonedRelation);
            }

            clone.BuilderData = this.CloneBuilderData(source.BuilderData);

            return clone;
        }

        private XmlBuilderData CloneBuilderData(XmlBuilderData source)
        {
            XmlStyleSheet sourceStyleSheet = source as XmlStyleSheet;
            if (sourceStyleSheet != null)
            {
                return this.CloneStyleSheet(sourceStyleSheet);
            }

            // Builder data that is not a style sheet is returned as the same instance, shared by
            // both themes.
            return source;
        }

        private XmlStyleSheet CloneStyleSheet(XmlStyleSheet source)
        {
            XmlStyleSheet clone = new XmlStyleSheet();
            foreach (XmlPropertySettingGroup group in source.PropertySettingGroups)
            {
                clone.PropertySettingGroups.Add(this.ClonePropertySettingGroup(group));
            }

            return clone;
        }

        private XmlPropertySettingGroup ClonePropertySettingGroup(XmlPropertySettingGroup source)
        {
            XmlPropertySettingGroup clone = new XmlPropertySettingGroup();
            // Selectors and settings below are copied one by one, so groups added to the target do
            // not share these lists with the reference.
            clone.BasedOn = source.BasedOn;

            foreach (XmlElementSelector selector in source.Selectors)
            {
                clone.Selectors.Add(this.CloneSelector(selector));
            }

            foreach (XmlPropertySetting setting in source.PropertySettings)
            {
                clone.PropertySettings.Add(this.ClonePropertySetting(setting));
            }

            return clone;
        }

        private XmlElementSelector CloneSelector(XmlElementSelector selector)
        {
            if (selector == null)
            {
                return null;
            }

            XmlSelectorBase selectorBase = selector as XmlSelectorBase;
            XmlSelectorBase clonedSelector;

            if (selector is XmlTypeSelector)
            {
                clonedSelector = new XmlTypeSelector(((XmlTypeSelector)selector).ElementType);
            }
            else if (selector is XmlClassSelector)
            {
                clonedSelector = new XmlClassSelector(((XmlClassSelector)selector).ElementClass);
            }
            else if (selector is XmlVisualStateSelector)
            {
                clonedSelector = new XmlVisualStateSelector(((XmlVisualStateSelector)selector).VisualState);
            }
            else if (selector is XmlNameSelector)
            {
                clonedSelector = new XmlNameSelector(((XmlNameSelector)selector).ElementName);
            }
            else
            {
                // Unknown selector kinds are returned unchanged, so the copy points at the
                // reference's own object.
                return selector;
            }

            if (selectorBase != null)
            {
                clonedSelector.AutoUnapply = selectorBase.AutoUnapply;
                // Condition objects are assigned, not copied. Only the ChildSelector chain is
                // cloned recursively.
                clonedSelector.Condition = selectorBase.Condition;
                clonedSelector.UnapplyCondition = selectorBase.UnapplyCondition;
                clonedSelector.ChildSelector = this.CloneSelector(selectorBase.ChildSelector);
            }

            return clonedSelector;
        }

        private XmlPropertySetting ClonePropertySetting(XmlPropertySetting source)
        {
            // Animated settings are tested first and copied with all their animation fields. A
            // plain copy would keep only Property and Value.
            XmlAnimatedPropertySetting animatedSetting = source as XmlAnimatedPropertySetting;
            if (animatedSetting != null)
            {
                return new XmlAnimatedPropertySetting
                {
                    Property = animatedSetting.Property,
                    Value = animatedSetting.Value,
                    EndValue = animatedSetting.EndValue,
                    AnimationLoopType = animatedSetting.AnimationLoopType,
                    AnimatorStyle = animatedSetting.AnimatorStyle,
                    StartValueIsCurrentValue = animatedSetting.StartValueIsCurrentValue,
                    ApplyEasingType = animatedSetting.ApplyEasingType,
                    UnapplyEasingType = animatedSetting.UnapplyEasingType,
                    Interval = animatedSetting.Interval,
                    NumFrames = animatedSetting.NumFrames,
                    AnimationType = animatedSetting.AnimationType
                };
            }

            // Value is assigned as-is, so a reference-type value stays shared with the reference
            // setting.
            return new XmlPropertySetting
            {
                Property = source.Property,
                Value = source.Value
            };
        }

        private Telerik.WinControls.Styles.XmlRepositoryItem CloneRepositoryItem(Telerik.WinControls.Styles.XmlRepositoryItem source)
        {
            Telerik.WinControls.Styles.XmlRepositoryItem clonedItem = new Telerik.WinControls.Styles.XmlRepositoryItem();
            // The key is copied so that later lookups and later runs match this item by the same
            // key.
            clonedItem.Key = source.Key;
            clonedItem.ItemType = source.ItemType;
            clonedItem.DisplayName = source.DisplayName;

            foreach (XmlPropertySetting property in source)
            {
                clonedItem.Add(this.ClonePropertySetting(property));
            }

            return clonedItem;
        }
    }
}
