/*
 * Describes a RadCardView to the style builder. It fills a 300x300 preview with three columns,
 * five groups and thirty grouped items, registers the card view element's theme type as a custom
 * registration, and walks the element tree recursively. Scroll bars and item check boxes are left
 * out, and only the first element of each of the two repeated visual item types is recorded,
 * tracked in a per-instance type set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Styles;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Themes.Design;
using Telerik.WinControls.UI;

using Telerik.WinControls.UI.Docking;

namespace VisualStyleBuilder.Design
{
    internal class VsbCardViewMetadata : VsbGenericControlMetadata<RadCardView>
    {
        /// <summary>
        /// Used as a set of element types already recorded; values are always null and entries stay
        /// for the life of this instance.
        /// </summary>
        Dictionary<Type, object> elementSet = new Dictionary<Type, object>();

        public VsbCardViewMetadata()
            : base("RadCardView")
        {
        }

        protected override void RegisterChildInfos(RadCardView control)
        {

            this.AddItemInfoFromElementRecursive(control.CardViewElement);
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            StyleGroup styleGroup = this.GetStyleBuilderRegistration();
            Type type = this.TypedPreviewControl.CardViewElement.GetThemeEffectiveType();
            styleGroup.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Custom.ToString(), type.FullName, string.Empty, string.Empty, string.Empty));
        }
        protected override RadCardView CreatePreviewControl()
        {
            RadCardView cards = new RadCardView();
            RadCardViewElement element = cards.CardViewElement;

            // Sorting, grouping and multi-select are switched on so the preview can show those
            // visual states.
            element.EnableSorting = true;
            element.EnableColumnSort = true;
            element.EnableCustomGrouping = true;
            element.MultiSelect = true;
            for (int i = 1; i <= 3; i++)
            {
                element.Columns.Add(new ListViewDetailColumn("Column" + i.ToString(), "Column" + i.ToString()));
            }

            //Create Groups
            for (int i = 0; i < 5; i++)
            {
                element.Groups.Add(
                    new ListViewDataItemGroup()
                    {
                        Text = "Group " + i.ToString()
                    });
            }

            //Add items to groups:
            for (int i = 0; i < 30; i++)
			{
                // Each item holds four strings, and item i joins group i / 6, so items 0 to 5 fall
                // in Group 0 and items 24 to 29 in Group 4, six per group.
                element.Items.Add(new string[]
				    {"Item " + i.ToString(),
                        "Item " + i.ToString(),
                        "Item " + i.ToString(), 
                        "Item " + i.ToString()});

                //Assign group to item:
                element.Items[element.Items.Count - 1].Group = element.Groups[i / 6];
			}

            // Loads the element tree, invalidates measure recursively and loads the tree again
            // before laying out, so the visual items exist when child infos are collected.
            cards.Size = new Size(300, 300);
            element.ShowGroups = true;
            cards.LoadElementTree();
            cards.CardViewElement.InvalidateMeasure(true);
            cards.LoadElementTree();
            cards.Invalidate();
            cards.PerformLayout();

            return cards;
        }

        /// <summary>
        /// Excluded elements return true without reaching the base; for the two repeated item types
        /// only the first instance of each exact type goes on.
        /// </summary>
        protected override bool AddElementInfosOverride(VsbItemMetadata info, RadElement element, bool addChildItems)
        {
            if (!this.ShouldAddElement(element))
            {
                return true;
            }
            if (this.ShouldCheckElement(element))
            {
                if(this.elementSet.ContainsKey(element.GetType()))
                {
                    return true;
                }
                this.elementSet.Add(element.GetType(), null);
            }

            return base.AddElementInfosOverride(info, element, addChildItems);
        }


        private void DoLayout(RadCardView control)
        {
            control.LoadElementTree();
            control.ListViewElement.InvalidateMeasure(true);
            control.LoadElementTree();
            control.Invalidate();
            control.PerformLayout();
        }
        private void UpdateSwitchViewAction(object sender, MetadataActionEventArgs e)
        {
            ListViewType type = (ListViewType)(sender as VsbMetadataAction).Tag;
            e.UIProperties.IsChecked = this.TypedPreviewControl.ViewType == type;
        }
        private bool ShouldCheckElement(RadElement element)
        {
            bool addElement = false;
            // Exact type matches, so subclasses of these item types are not deduplicated.
            addElement = addElement || element.GetType() == typeof(IconListViewGroupVisualItem);
            addElement = addElement || element.GetType() == typeof(CardListViewVisualItem);
            return addElement;
        }
        private bool ShouldAddElement(RadElement element)
        {
            bool addElement = true;
            // Any RadScrollBarElement subclass is excluded, while the check box is matched only by
            // its exact type.
            addElement = addElement & !(element is RadScrollBarElement);
            addElement = addElement & element.GetType() != typeof(ListViewItemCheckbox);
            return addElement;
        }
    }
}
