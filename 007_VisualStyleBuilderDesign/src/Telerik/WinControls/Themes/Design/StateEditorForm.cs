/*
 * Edits the selector of the designer's current property setting group: whether the state targets
 * elements by type, class or name, plus its apply condition, unapply condition and auto un-apply
 * flag. The constructor reads the designer's current selector and element to set the controls,
 * then sets the initialized flag and fills both split buttons with the known visual state
 * conditions. Radio button changes rebuild the group's first selector through CreateGroupSelector.
 * Condition menu items, condition editor dialogs and remove buttons write straight to
 * designer.CurrentSelector and refresh the matching label. Edits take effect as they are made, so
 * OK and Cancel only set DialogResult and close.
 */
namespace Telerik.WinControls.Themes.Design
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.Design;
    using Telerik.WinControls.UI;
    using VisualStyleBuilder.Design;
    using Telerik.WinControls.Primitives;
    using System.Windows.Forms.Design;

    public partial class StateEditorForm : RadForm
    {
        /// <summary>
        /// Source of the current element, selector, group and known conditions; every handler reads
        /// it rather than caching those objects.
        /// </summary>
        IVisualStyleBuilder designer;
        /// <summary>
        /// Stays false while the constructor checks radio buttons to mirror the existing selector,
        /// so their CheckedChanged handlers do not call CreateGroupSelector and replace that
        /// selector during setup.
        /// </summary>
        bool initialized = false;

        public StateEditorForm(IVisualStyleBuilder designer)
        {
            InitializeComponent();
            this.designer = designer;
            // Clicking the main part of either split button runs the default item, which opens the
            // condition editor for the apply or the unapply side.
            radSplitButton1.DefaultItem = radMenuItemConditionEditor;
            radSplitButton2.DefaultItem = radMenuItemConditionEditor2;
            
            radButtonRemoveApply.RootElement.Children[0].Padding = new System.Windows.Forms.Padding(1);
            radButtonRemoveUnapply.RootElement.Children[0].Padding = new System.Windows.Forms.Padding(1);
            // If this changes the check state, checkBox1_CheckedChanged runs now, before
            // initialized is set, because that handler has no initialized guard; a true value
            // therefore already disables the unapply controls.
            checkBox1.Checked = designer.CurrentSelector.AutoUnapply;
            radioButtonByType.Text = "All elements of Type: " + designer.CurrentElement.GetType().Name;
            radioButtonByClass.Text = "All elements with class: " + designer.CurrentElement.Class;
            radioButtonByName.Text = "Element with name: " + designer.CurrentElement.Name;
            // Type is the fallback; only class and name selectors switch the choice below, so any
            // other selector kind shows as by-type.
            radioButtonByType.Checked = true;

            if (designer.CurrentSelector is XmlClassSelector)
            {
                radioButtonByClass.Checked = true;
            }
            else if (designer.CurrentSelector is XmlNameSelector)
            {
                radioButtonByName.Checked = true;
            }

            // A class or name selector needs a value, so each option is disabled when the element
            // has none; an already checked option stays checked even when disabled.
            if (string.IsNullOrEmpty(designer.CurrentElement.Class))
            {
                radioButtonByClass.Enabled = false;
            }
            else
            {
                radioButtonByClass.Enabled = true;
            }

            if (string.IsNullOrEmpty(designer.CurrentElement.Name))
            {
                radioButtonByName.Enabled = false;
            }
            else
                radioButtonByName.Enabled = true;

            labelApplyCondition.Text = this.GetConditionString(designer.CurrentSelector.Condition);
            labelUnapplyCondition.Text = this.GetConditionString(designer.CurrentSelector.UnapplyCondition);
            this.initialized = true;
            this.InitializeMenuItems(designer);
        }

        /// <summary>
        /// Rebuilds both drop-downs, creating a separate item per condition id for each split
        /// button; the editor item is appended last. For ids A and B, each button lists A, B, then
        /// Show Condition Editor....
        /// </summary>
        void InitializeMenuItems(IVisualStyleBuilder designer)
        {
            this.radSplitButton1.Items.Clear();
            this.radSplitButton2.Items.Clear();
            Dictionary<string, XmlCondition> conditions = designer.DesignedControlsData.GetVisualStatesConditions();
            foreach (string id in conditions.Keys)
            {
                RadMenuItem item = new RadMenuItem();
                RadMenuItem item2 = new RadMenuItem();
                this.InitializeMenuItem(conditions, id, item);
                this.InitializeMenuItem(conditions, id, item2);
                this.radSplitButton1.Items.Add(item);
                this.radSplitButton2.Items.Add(item2);
            }

            this.radSplitButton1.Items.Add(this.radMenuItemConditionEditor);
            this.radSplitButton2.Items.Add(this.radMenuItemConditionEditor2);
        }

        /// <summary>
        /// Tag holds the XmlCondition for item_Click to read back; both split buttons' items for
        /// one id get the same condition instance.
        /// </summary>
        private void InitializeMenuItem(Dictionary<string, XmlCondition> conditions, string conditionId, RadMenuItem item)
        {
            item.Text = conditionId;
            item.Tag = conditions[conditionId];
            item.BorderThickness = new System.Windows.Forms.Padding(1);
            item.Class = "RadMenuItem";
            item.DescriptionText = "";
            item.IsMainMenuItem = false;
            item.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            item.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            item.Click += new EventHandler(item_Click);
        }

        void item_Click(object sender, EventArgs e)
        {
            RadMenuItem item = (RadMenuItem)sender;
            XmlCondition condition = (XmlCondition)item.Tag;
            // The owning split button decides the target: items under radSplitButton1 set the
            // apply condition, all others set the unapply condition.
            bool apply = ((sender as RadMenuItem).Owner as RadElement).ElementTree.Control == radSplitButton1;
            this.ChangeCondition(condition, apply);
        }

        /// <summary>
        /// Recursive text form: a complex condition becomes "(left OP right)", with "Operator"
        /// removed from the operator name; a simple one becomes its property name, prefixed by "!"
        /// for NotOperator. Null or any other condition type yields "".
        /// </summary>
        private string GetConditionString(XmlCondition root)
        {
            string retVal = "";

            if (root is XmlComplexCondition)
            {
                XmlComplexCondition complexCondition = root as XmlComplexCondition;
                retVal += "(";
                if (complexCondition.Condition1 != null)
                    retVal += GetConditionString(complexCondition.Condition1);

                // A missing operand is skipped but the operator and parentheses remain, so a
                // complex condition with neither side set and an operator named XOperator gives "(
                // X )".
                retVal += " " + complexCondition.BinaryOperator.ToString().Replace("Operator", "") + " ";

                if (complexCondition.Condition2 != null)
                    retVal += GetConditionString(complexCondition.Condition2);

                retVal += ")";
            }
            else if (root is XmlSimpleCondition)
            {
                XmlSimpleCondition simpleCondition = root as XmlSimpleCondition;

                if (simpleCondition.UnaryOperator == UnaryOperator.NotOperator)
                    retVal += "!";

                if (simpleCondition.Setting != null)
                    retVal += simpleCondition.Setting.GetPropertyName();
                else
                    retVal += "unknown";
            }

            return retVal;
        }

        /// <summary>
        /// Assigns the chosen condition instance itself, the same object held in the menu item's
        /// Tag. ConditionBuilderForm is never shown here and is only used to format the label text.
        /// </summary>
        private void ChangeCondition(XmlCondition condition, bool selectorApplyCondition)
        {
            XmlSelectorBase selector = designer.CurrentSelector;

            if (selectorApplyCondition)
                selector.Condition = condition;
            else
                selector.UnapplyCondition = condition;

            ConditionBuilderForm form = new ConditionBuilderForm(condition);

            if (selectorApplyCondition)
                this.labelApplyCondition.Text = form.BuildConditionString();
            else
                this.labelUnapplyCondition.Text = form.BuildConditionString();
        }

        /// <summary>
        /// Builds a selector of the kind chosen by the checked radio button. The type selector uses
        /// GetThemeEffectiveType().FullName, not the GetType().Name shown in the label.
        /// </summary>
        private void CreateGroupSelector()
        {
            if (!this.initialized)
                return;

            XmlSelectorBase selector = null;

            if (this.radioButtonByType.Checked)
            {
                selector = new XmlTypeSelector(designer.CurrentElement.GetThemeEffectiveType().FullName);
            }
            else if (this.radioButtonByClass.Checked)
            {
                selector = new XmlClassSelector(designer.CurrentElement.Class);
            }
            else if (this.radioButtonByName.Checked)
            {
                selector = new XmlNameSelector(designer.CurrentElement.Name);
            }

            XmlPropertySettingGroup group = designer.CurrentGroup;

            // Only index 0 is replaced, and the existing apply and unapply conditions are copied
            // so that switching the target kind keeps them. An empty list gets the new selector
            // appended.
            if (group.Selectors.Count > 0 && selector != null)
            {
                XmlSelectorBase currentSelector = (group.Selectors[0] as XmlSelectorBase);
                selector.Condition = currentSelector.Condition;
                selector.UnapplyCondition = currentSelector.UnapplyCondition;
                group.Selectors[0] = selector;
            }
            else
            {
                group.Selectors.Add(selector);
            }

            // The new selector carries the current checkbox state, because the checkbox handler
            // only updates whatever selector was in place when it ran.
            selector.AutoUnapply = this.checkBox1.Checked;
        }

        private void radButtonOk_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void radButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Uses the same fixed text the designer gives the label, rather than GetConditionString,
        /// which would return an empty string for null.
        /// </summary>
        private void radButtonRemoveApply_Click(object sender, System.EventArgs e)
        {
            XmlSelectorBase selector = designer.CurrentSelector;
            selector.Condition = null;
            this.labelApplyCondition.Text = "No condition specified";
        }

        private void radButtonRemoveUnapply_Click(object sender, System.EventArgs e)
        {
            XmlSelectorBase selector = designer.CurrentSelector;
            selector.UnapplyCondition = null;
            this.labelUnapplyCondition.Text = "No condition specified";
        }

        /// <summary>
        /// The editor starts from the current apply condition. The label and selector change only
        /// on OK, and the stored condition is the tree the form rebuilds, not the one it was given.
        /// </summary>
        private void buttonApplyCondition_Click(object sender, System.EventArgs e)
        {
            XmlSelectorBase selector = designer.CurrentSelector;

            ConditionBuilderForm form = new ConditionBuilderForm(selector.Condition);

            if (form.ShowDialog() == DialogResult.OK)
            {
                this.labelApplyCondition.Text = form.BuildConditionString();
                selector.Condition = form.GetConditionTree();
            }
        }

        private void buttonUnapplyCondition_Click(object sender, System.EventArgs e)
        {
            XmlSelectorBase selector = designer.CurrentSelector;

            ConditionBuilderForm form = new ConditionBuilderForm(selector.UnapplyCondition);

            if (form.ShowDialog() == DialogResult.OK)
            {
                this.labelUnapplyCondition.Text = form.BuildConditionString();
                selector.UnapplyCondition = form.GetConditionTree();
            }
        }

        /// <summary>
        /// CheckedChanged fires both on the button losing its check and on the one gaining it;
        /// testing Checked means CreateGroupSelector runs once, for the newly chosen kind.
        /// </summary>
        private void radioButtonByType_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioButtonByType.Checked)
                this.CreateGroupSelector();
        }

        private void radioButtonByClass_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioButtonByClass.Checked)
                this.CreateGroupSelector();
        }

        private void radioButtonByName_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioButtonByName.Checked)
                this.CreateGroupSelector();
        }

        /// <summary>
        /// Writes to the group's first selector, the same slot CreateGroupSelector fills, and
        /// leaves the enabled states untouched when the group has no selector. When auto un-apply
        /// is on, every unapply control is disabled.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            XmlPropertySettingGroup group = designer.CurrentGroup;
            if (group.Selectors.Count == 0)
            {
                return;
            }

            XmlSelectorBase selector = group.Selectors[0] as XmlSelectorBase;
            selector.AutoUnapply = this.checkBox1.Checked;
            this.labelUnapplyCondition.Enabled = !this.checkBox1.Checked;
            this.labelUnapplyConditionText.Enabled = !this.checkBox1.Checked;
            this.radButtonRemoveUnapply.Enabled = !this.checkBox1.Checked;
            this.radSplitButton2.Enabled = !this.checkBox1.Checked;
        }
    }
}
