/*
 * Supplies the style builder with metadata for a RadPageView preview: it builds a four-page
 * preview control, registers one theme style group for each view element type, and offers menu
 * actions that switch the view mode and settings for the active view. Every action this class
 * creates carries the ViewSpecific description. When the view is switched, all such actions are
 * removed and rebuilt: the view mode actions first, then the ones for the new mode. Two flags let
 * the metadata tree hold only one page item and one strip group item, and SwitchView clears them
 * before the tree is rebuilt. Page removal on the preview is cancelled, except while SwitchView
 * clears the pages.
 */
using System;
using Telerik.WinControls.UI;
using Telerik.WinControls.StructuredMetadata;
using Telerik.WinControls;
using System.Reflection;
using Telerik.WinControls.Themes;
using VisualStyleBuilder.Design.StructuredMetadata;
using System.Collections.Generic;
using System.Drawing;

namespace VisualStyleBuilder.Design
{
	/// <summary>
	/// Metadata for RadPageView. The two registration flags and the inherited Actions list are
	/// shared by the tree-building and action-handling methods below.
	/// </summary>
	public class VsbPageViewMetadata : VsbGenericControlMetadata<RadPageView>
	{
		/// <summary>
		/// Set once the first non-system RadPageViewItem is added to the metadata tree; later page
		/// items are skipped until SwitchView clears it.
		/// </summary>
		private bool itemRegistered;
		/// <summary>
		/// Same role as itemRegistered, but for non-system RadPageViewStripGroupItem elements.
		/// </summary>
		private bool headerItemRegistered;
		/// <summary>
		/// Description given to every action this class adds, and the key that
		/// ClearViewSpecificActions uses to remove them.
		/// </summary>
		private const string ViewSpecificName = "ViewSpecific";

		public VsbPageViewMetadata() : base("RadPageView")
		{
		}

		/// <summary>
		/// Base actions come first, then one action per view mode, then the actions for the mode
		/// the preview is currently in.
		/// </summary>
		protected override void RegisterMetadataActions()
		{
			base.RegisterMetadataActions();
			this.AddViewModeActions();
			this.AddViewSpecificActions();
		}

		/// <summary>
		/// Each view element type, plus RootRadElement, gets its own StyleGroup with a single
		/// Specific registration. GetUniqueThemeNameIdentifier reads Registrations[0], so each
		/// group here holds exactly one registration.
		/// </summary>
		protected override void CreateDefaultRegistrations()
		{
			StyleGroup group = new StyleGroup();
			group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Specific.ToString(), typeof(RadPageViewStripElement).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(group);

			group = new StyleGroup();
			group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Specific.ToString(), typeof(RadPageViewStackElement).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(group);

			group = new StyleGroup();
			group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Specific.ToString(), typeof(RadPageViewOutlookElement).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(group);

			group = new StyleGroup();
			group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Specific.ToString(), typeof(RootRadElement).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(group);

			group = new StyleGroup();
			group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Specific.ToString(), typeof(RadPageViewExplorerBarElement).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(group);

			group = new StyleGroup();
			group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Specific.ToString(), typeof(RadPageViewBackstageElement).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(group);

			group = new StyleGroup();
			group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Specific.ToString(), typeof(RadPageViewNavigationViewElement).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(group);

			group = new StyleGroup();
			group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Specific.ToString(), typeof(RadOfficeNavigationBarElement).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(group);
		}

		/// <summary>
		/// Builds the strip-mode preview with every strip button, pin and close buttons, and a
		/// new-item button at the end, so that all of these elements appear in the metadata tree.
		/// </summary>
		protected override RadPageView CreatePreviewControl()
		{
			RadPageView control = new RadPageView();

			//make the preview control longer, so the strip can have place for buttons
			control.Size = new Size (580, control.Height);

			// The element tree is loaded before ViewElement is read, so that the view element
			// exists when it is cast below.
			control.LoadElementTree();

			RadPageViewStripElement strip = control.ViewElement as RadPageViewStripElement;

			strip.ShowItemCloseButton = true;
			strip.ShowItemPinButton = true;
			strip.StripButtons = StripViewButtons.All;
			strip.ItemDragMode = PageViewItemDragMode.Preview;
			strip.NewItemVisibility = StripViewNewItemVisibility.End;

			// Four pages, each with the Pin resource image; SwitchView builds the same four pages
			// when the mode changes.
			for (int i = 0; i < 4; i++)
			{
				RadPageViewPage item = new RadPageViewPage();
				item.Text = "Test Page " + i;
                item.Image = Properties.Resources.Pin;

                control.Pages.Add(item);
			}

			// Pinning the first page gives the tree a pinned item next to unpinned ones.
			control.Pages[0].Item.IsPinned = true;

			//this will cause all buttons to get the enabled state
			strip.PreviewItem = control.Pages[3].Item;

			// Close buttons are shown on the preview, so this handler keeps the pages from being
			// closed.
			control.PageRemoving += view_PageRemoving;

			return control;
		}

		/// <summary>
		/// Cancels every page removal on the preview. SwitchView detaches it only around its own
		/// Pages.Clear.
		/// </summary>
		void view_PageRemoving(object sender, RadPageViewCancelEventArgs e)
		{
			e.Cancel = true;
		}

		/// <summary>
		/// Walks the whole active view element recursively. AddElementInfosOverride decides which
		/// elements reach the tree.
		/// </summary>
		protected override void RegisterChildInfos(RadPageView control)
		{
			this.AddItemInfoFromElementRecursive(control.ViewElement);
		}

		/// <summary>
		/// Returning true without calling base skips the element's metadata; system items and every
		/// other element type always go to base.
		/// </summary>
		protected override bool AddElementInfosOverride(VsbItemMetadata info, RadElement element, bool addChildItems)
		{
			RadPageViewStripGroupItem groupItem = element as RadPageViewStripGroupItem;
			// Repeated group items return true without being added, so only one header entry
			// exists. Like the page item flag, this flag is reset when the view is switched.
			if (groupItem != null && !groupItem.IsSystemItem)
			{
				if (!this.headerItemRegistered)
				{
					this.headerItemRegistered = true;
					return base.AddElementInfosOverride(info, element, addChildItems);
				}
				else
				{
					return true;
				}
			}

			// Example: with four pages the walk meets four non-system page items. The first one
			// sets the flag and falls through to base, and the other three return true at once.
			RadPageViewItem item = element as RadPageViewItem;
			if (item != null && !item.IsSystemItem)
			{
				if (this.itemRegistered)
				{
					return true;
				}

				this.itemRegistered = true;
			}

			return base.AddElementInfosOverride(info, element, addChildItems);
		}

		/// <summary>
		/// Strip buttons get their display text from their Tag, so each button is shown under its
		/// own label rather than a shared type name.
		/// </summary>
		protected override VsbItemMetadata CreateChildMetadata(RadItem childItem)
		{
			VsbItemMetadata metadata = base.CreateChildMetadata(childItem);

			if (childItem is RadPageViewStripButtonElement)
			{
				metadata.DisplayText = childItem.Tag.ToString();
			}

			return metadata;
		}

		/// <summary>
		/// When the metadata has a parent and its theme type is RootRadElement or a base type of
		/// it, the base decides. Anything else maps to the runtime type of the current view
		/// element, such as the stack element while in Stack mode.
		/// </summary>
		public override Type GetStyleRelatedElementType(VsbElementMetadata metadata)
		{
            if (metadata.ParentMetadata != null && metadata.ElementThemeType.IsAssignableFrom(typeof(RootRadElement)))
			{
				return base.GetStyleRelatedElementType(metadata);
			}

            return this.TypedPreviewControl.ViewElement.GetType();
        }

		/// <summary>
		/// Joins the last dot-separated part of the first registration's ControlType with its
		/// ElementType. For example, "Ns.Sub.Name" and "E" give "Name_E". A value with no dot is
		/// used whole.
		/// </summary>
		public override string GetUniqueThemeNameIdentifier(StyleGroup registration)
		{
			string[] parts = registration.Registrations[0].ControlType.Split('.');
			return parts[parts.Length - 1] + "_" + registration.Registrations[0].ElementType;
		}

		/// <summary>
		/// DragGripDown is called on the outlook element before the walk, so the tree is built from
		/// the element in that state.
		/// </summary>
		private void CreateOutlookViewSpecificMetadataTree()
		{
            (this.TypedPreviewControl.ViewElement as RadPageViewOutlookElement).DragGripDown();
            this.AddItemInfoFromElementRecursive(this.TypedPreviewControl.ViewElement);
        }

		#region Stack ViewMode Actions

		/// <summary>
		/// Adds one action per StackViewPosition value and one per StackViewItemSelectionMode
		/// value. Each action stores its enum value in Tag, and the handlers cast it back.
		/// </summary>
		private void AddStackActionItems()
		{
			foreach (StackViewPosition modeType in Enum.GetValues(typeof(StackViewPosition)))
			{
				VsbMetadataAction action = new VsbMetadataAction("Stack Position " + modeType.ToString(), ViewSpecificName, this.SwitchStackPosition, this.UpdateSwitchStackPositionAction);
				action.ExecutionProperties = ActionExecutionProperties.ReapplyThemeToPreviewControl;
				action.Tag = modeType;
				this.Actions.Add(action);
			}

			foreach (StackViewItemSelectionMode modeType in Enum.GetValues(typeof(StackViewItemSelectionMode)))
			{
				VsbMetadataAction action = new VsbMetadataAction("Selection Mode " + modeType.ToString(), ViewSpecificName, this.SwitchStackSelectionMode, this.UpdateSwitchStackSelectionModeAction);
                action.ExecutionProperties = ActionExecutionProperties.ReapplyThemeToPreviewControl;
                action.Tag = modeType;
				this.Actions.Add(action);
			}
		}

		/// <summary>
		/// The footer is made visible before the walk so that its elements are included in the
		/// metadata tree.
		/// </summary>
		private void CreateStackSpecificMetadataTree()
		{
            this.TypedPreviewControl.ViewElement.Footer.Visibility = ElementVisibility.Visible;
            this.AddItemInfoFromElementRecursive(this.TypedPreviewControl.ViewElement);
        }

		#region Actions for Stack position

		/// <summary>
		/// Does nothing unless the preview is currently in stack mode; otherwise it applies the
		/// position stored in the action's Tag.
		/// </summary>
		private void SwitchStackPosition(object sender, MetadataActionEventArgs e)
		{
			RadPageViewStackElement stackElement = this.TypedPreviewControl.ViewElement as RadPageViewStackElement;

			if (stackElement == null)
			{
				return;
			}

			StackViewPosition viewMode = (StackViewPosition)(sender as VsbMetadataAction).Tag;

			if (stackElement != null)
			{
				stackElement.StackPosition = viewMode;
			}
		}

		/// <summary>
		/// Checks the menu entry whose Tag matches the current position. When the view is not a
		/// stack element, IsChecked is left untouched.
		/// </summary>
		private void UpdateSwitchStackPositionAction(object sender, MetadataActionEventArgs e)
		{
			RadPageViewStackElement stackElement = this.TypedPreviewControl.ViewElement as RadPageViewStackElement;

			if (stackElement == null)
			{
				return;
			}

			StackViewPosition viewMode = (StackViewPosition)(sender as VsbMetadataAction).Tag;
			e.UIProperties.IsChecked = stackElement.StackPosition == viewMode;
		}

		#endregion

		#region Selection mode

		/// <summary>
		/// Applies the selection mode stored in the action's Tag, but only while the view element
		/// is a stack element.
		/// </summary>
		private void SwitchStackSelectionMode(object sender, MetadataActionEventArgs e)
		{
			RadPageViewStackElement stackElement = this.TypedPreviewControl.ViewElement as RadPageViewStackElement;

			if (stackElement == null)
			{
				return;
			}

			StackViewItemSelectionMode selectionMode = (StackViewItemSelectionMode)(sender as VsbMetadataAction).Tag;

			if (stackElement != null)
			{
				stackElement.ItemSelectionMode = selectionMode;
			}
		}

		/// <summary>
		/// Marks the entry checked when its Tag equals the stack element's current selection mode.
		/// </summary>
		private void UpdateSwitchStackSelectionModeAction(object sender, MetadataActionEventArgs e)
		{
			RadPageViewStackElement stackElement = this.TypedPreviewControl.ViewElement as RadPageViewStackElement;

			if (stackElement == null)
			{
				return;
			}

			StackViewItemSelectionMode selectionMode = (StackViewItemSelectionMode)(sender as VsbMetadataAction).Tag;
			e.UIProperties.IsChecked = stackElement.ItemSelectionMode == selectionMode;
		}

		#endregion

		#endregion

		#region Explorer ViewMode Actions

		/// <summary>
		/// The explorer bar uses the same StackViewPosition and StackViewItemSelectionMode enums as
		/// stack mode. Only the labels and handlers differ.
		/// </summary>
		private void AddExplorerActionItems()
		{
			foreach (StackViewPosition modeType in Enum.GetValues(typeof(StackViewPosition)))
			{
				VsbMetadataAction action = new VsbMetadataAction("Explorer Position " + modeType.ToString(), ViewSpecificName, this.SwitchExplorerPosition, this.UpdateSwitchExplorerPositionAction);
				action.ExecutionProperties = ActionExecutionProperties.ReapplyThemeToPreviewControl;
				action.Tag = modeType;
				this.Actions.Add(action);
			}

			foreach (StackViewItemSelectionMode modeType in Enum.GetValues(typeof(StackViewItemSelectionMode)))
			{
				VsbMetadataAction action = new VsbMetadataAction("Explorer Mode " + modeType.ToString(), ViewSpecificName, this.SwitchExplorerSelectionMode, this.UpdateSwitchExplorerSelectionModeAction);
                action.ExecutionProperties = ActionExecutionProperties.ReapplyThemeToPreviewControl;
                action.Tag = modeType;
				this.Actions.Add(action);
			}
		}

		/// <summary>
		/// As in stack mode, the footer is shown first so that its elements are included in the
		/// walk.
		/// </summary>
		private void CreateExplorerSpecificMetadataTree()
		{
            this.TypedPreviewControl.ViewElement.Footer.Visibility = ElementVisibility.Visible;
            this.AddItemInfoFromElementRecursive(this.TypedPreviewControl.ViewElement);
        }

		#region Actions for Explorer position

		/// <summary>
		/// Applies the Tag position only when the view element is an explorer bar element.
		/// </summary>
		private void SwitchExplorerPosition(object sender, MetadataActionEventArgs e)
		{
			RadPageViewExplorerBarElement explorerElement = this.TypedPreviewControl.ViewElement as RadPageViewExplorerBarElement;

			if (explorerElement == null)
			{
				return;
			}

			StackViewPosition viewMode = (StackViewPosition)(sender as VsbMetadataAction).Tag;

			if (explorerElement != null)
			{
				explorerElement.StackPosition = viewMode;
			}
		}

		/// <summary>
		/// Checks the entry matching the explorer bar's current StackPosition.
		/// </summary>
		private void UpdateSwitchExplorerPositionAction(object sender, MetadataActionEventArgs e)
		{
			RadPageViewExplorerBarElement explorerElement = this.TypedPreviewControl.ViewElement as RadPageViewExplorerBarElement;

			if (explorerElement == null)
			{
				return;
			}

			StackViewPosition viewMode = (StackViewPosition)(sender as VsbMetadataAction).Tag;
			e.UIProperties.IsChecked = explorerElement.StackPosition == viewMode;
		}

		#endregion

		#region Selection mode

		/// <summary>
		/// Sets the explorer bar's ItemSelectionMode from the action's Tag.
		/// </summary>
		private void SwitchExplorerSelectionMode(object sender, MetadataActionEventArgs e)
		{
			RadPageViewExplorerBarElement explorerElement = this.TypedPreviewControl.ViewElement as RadPageViewExplorerBarElement;

			if (explorerElement == null)
			{
				return;
			}

			StackViewItemSelectionMode selectionMode = (StackViewItemSelectionMode)(sender as VsbMetadataAction).Tag;

			if (explorerElement != null)
			{
				explorerElement.ItemSelectionMode = selectionMode;
			}
		}

		/// <summary>
		/// Checks the entry matching the explorer bar's current ItemSelectionMode.
		/// </summary>
		private void UpdateSwitchExplorerSelectionModeAction(object sender, MetadataActionEventArgs e)
		{
			RadPageViewExplorerBarElement explorerElement = this.TypedPreviewControl.ViewElement as RadPageViewExplorerBarElement;

			if (explorerElement == null)
			{
				return;
			}

			StackViewItemSelectionMode selectionMode = (StackViewItemSelectionMode)(sender as VsbMetadataAction).Tag;
			e.UIProperties.IsChecked = explorerElement.ItemSelectionMode == selectionMode;
		}

		#endregion

		#endregion

		#region Strip ViewMode

		/// <summary>
		/// Adds one action per StripViewAlignment value. These actions are added in Strip mode and
		/// also in OfficeNavigationBar mode.
		/// </summary>
		private void AddStripActionItems()
		{
			foreach (StripViewAlignment alignType in Enum.GetValues(typeof(StripViewAlignment)))
			{
				VsbMetadataAction action = new VsbMetadataAction("Strip Align " + alignType.ToString(), ViewSpecificName, this.SwitchStripAlignment, this.UpdateSwitchStripAlignAction);
				action.ExecutionProperties = ActionExecutionProperties.ReapplyThemeToPreviewControl;
				action.Tag = alignType;
				this.Actions.Add(action);
			}
		}

		private void SwitchStripAlignment(object sender, MetadataActionEventArgs e)
		{
			RadPageViewStripElement stripElement = this.TypedPreviewControl.ViewElement as RadPageViewStripElement;

			if (stripElement == null)
			{
				return;
			}

			VsbMetadataAction action = sender as VsbMetadataAction;

			// Only this handler checks for a missing Tag before casting.
			if (action.Tag != null)
			{
				StripViewAlignment viewMode = (StripViewAlignment)action.Tag;
				stripElement.StripAlignment = viewMode;
			}
		}

		/// <summary>
		/// Checks the entry whose Tag equals the strip element's current alignment.
		/// </summary>
		private void UpdateSwitchStripAlignAction(object sender, MetadataActionEventArgs e)
		{
			RadPageViewStripElement stripElement = this.TypedPreviewControl.ViewElement as RadPageViewStripElement;

			if (stripElement == null)
			{
				return;
			}

			StripViewAlignment viewMode = (StripViewAlignment)(sender as VsbMetadataAction).Tag;
			e.UIProperties.IsChecked = stripElement.StripAlignment == viewMode;
		}

		/// <summary>
		/// Strip mode needs no element changes before the walk.
		/// </summary>
		private void CreateStripSpecificMetadataTree()
		{
            this.AddItemInfoFromElementRecursive(this.TypedPreviewControl.ViewElement);
        }

		#endregion

		private void CreateBackstageSpecificMetadataTree()
		{
            this.AddItemInfoFromElementRecursive(this.TypedPreviewControl.ViewElement);
        }

		#region Navigation View ViewMode

		/// <summary>
		/// SwitchView sets the display mode to Expanded before this walk.
		/// </summary>
		private void CreateNavigationViewSpecificMetadataTree()
		{
            this.AddItemInfoFromElementRecursive(this.TypedPreviewControl.ViewElement);
        }

		/// <summary>
		/// Auto is skipped, so the menu only offers explicit display modes. The label is the bare
		/// enum name.
		/// </summary>
		private void AddNavigationViewActionItems()
		{
			foreach (NavigationViewDisplayModes modeType in Enum.GetValues(typeof(NavigationViewDisplayModes)))
			{
				if (modeType == NavigationViewDisplayModes.Auto)
				{
					continue;
				}

				VsbMetadataAction action = new VsbMetadataAction(modeType.ToString(), ViewSpecificName, this.SwitchNavigationViewDisplayMode, this.UpdateNavigationViewDisplayModeAction);
				action.ExecutionProperties = ActionExecutionProperties.ReapplyThemeToPreviewControl;
				action.Tag = modeType;
				this.Actions.Add(action);
			}
		}

		/// <summary>
		/// Applies the Tag display mode only when the view is a navigation view element.
		/// </summary>
		private void SwitchNavigationViewDisplayMode(object sender, MetadataActionEventArgs e)
		{
			RadPageViewNavigationViewElement navigationElement = this.TypedPreviewControl.ViewElement as RadPageViewNavigationViewElement;

			if (navigationElement == null)
			{
				return;
			}

			NavigationViewDisplayModes viewMode = (NavigationViewDisplayModes)(sender as VsbMetadataAction).Tag;

			if (navigationElement != null)
			{
				navigationElement.DisplayMode = viewMode;
			}
		}

		/// <summary>
		/// Checks the entry matching the current DisplayMode.
		/// </summary>
		private void UpdateNavigationViewDisplayModeAction(object sender, MetadataActionEventArgs e)
		{
			RadPageViewNavigationViewElement navigationElement = this.TypedPreviewControl.ViewElement as RadPageViewNavigationViewElement;

			if (navigationElement == null)
			{
				return;
			}

			NavigationViewDisplayModes viewMode = (NavigationViewDisplayModes)(sender as VsbMetadataAction).Tag;
			e.UIProperties.IsChecked = navigationElement.DisplayMode == viewMode;
		}

		#endregion

		#region Office Navigation ViewMode

		private void CreateOfficeNavigationBarSpecificMetadataTree()
		{
            this.AddItemInfoFromElementRecursive(this.TypedPreviewControl.ViewElement);
        }

		/// <summary>
		/// Builds a compact-font toggle with no Tag, then a "-" entry with no handlers as a
		/// separator, then the strip alignment actions.
		/// </summary>
		private void OfficeNavigationBarActionItems()
		{
			VsbMetadataAction compactFontAction = new VsbMetadataAction("Use Compact Font", ViewSpecificName, this.SwitchOfficeNavBarUseCompactFont, this.UpdateSwitchOfficeNavBarUseCompactFontAction);
			compactFontAction.ExecutionProperties = ActionExecutionProperties.ReapplyThemeToPreviewControl;
			this.Actions.Add(compactFontAction);

			VsbMetadataAction separatorAction = new VsbMetadataAction("-", ViewSpecificName, null, null);
			this.Actions.Add(separatorAction);

			this.AddStripActionItems();
		}

		/// <summary>
		/// Flips the current value, so each run of the action turns compact font on or off.
		/// </summary>
		private void SwitchOfficeNavBarUseCompactFont(object sender, MetadataActionEventArgs e)
		{
			RadOfficeNavigationBarElement officeBarElement = this.TypedPreviewControl.ViewElement as RadOfficeNavigationBarElement;

			if (officeBarElement == null)
			{
				return;
			}

			officeBarElement.UseCompactFont = !officeBarElement.UseCompactFont;
		}

		/// <summary>
		/// The checked state mirrors UseCompactFont directly.
		/// </summary>
		private void UpdateSwitchOfficeNavBarUseCompactFontAction(object sender, MetadataActionEventArgs e)
		{
			RadOfficeNavigationBarElement officeBarElement = this.TypedPreviewControl.ViewElement as RadOfficeNavigationBarElement;

			if (officeBarElement == null)
			{
				return;
			}

			e.UIProperties.IsChecked = officeBarElement.UseCompactFont;
		}

		#endregion

		/// <summary>
		/// Returns the preview to Strip mode and rebuilds the action list for that mode before the
		/// base reset runs.
		/// </summary>
		protected override void ResetControlState(object sender, MetadataActionEventArgs e)
		{
            this.TypedPreviewControl.ViewMode = PageViewMode.Strip;
            this.ClearViewSpecificActions();
            this.AddViewModeActions();
            this.AddViewSpecificActions();

            base.ResetControlState(sender, e);
        }

		/// <summary>
		/// A separator goes between the view mode actions and the mode's own actions, except in
		/// Outlook mode. Outlook and Backstage add no actions of their own, so Backstage ends with
		/// only the separator.
		/// </summary>
		private void AddViewSpecificActions()
		{
            if (this.TypedPreviewControl.ViewMode != PageViewMode.Outlook)
            {
                VsbMetadataAction separatorAction = new VsbMetadataAction("-", ViewSpecificName, null, null);
                this.Actions.Add(separatorAction);
            }

			switch (this.TypedPreviewControl.ViewMode)
			{
				case PageViewMode.Strip:
					this.AddStripActionItems();
					break;
				case PageViewMode.Stack:
					this.AddStackActionItems();
					break;
				case PageViewMode.Outlook:
					break;
				case PageViewMode.Backstage:
					break;
				case PageViewMode.ExplorerBar:
					this.AddExplorerActionItems();
					break;
				case PageViewMode.NavigationView:
					this.AddNavigationViewActionItems();
					break;
				case PageViewMode.OfficeNavigationBar:
					this.OfficeNavigationBarActionItems();
					break;
			}
		}

        /// <summary>
        /// View mode actions take their properties from this override, so running one also rebuilds
        /// the actions menu to show the new mode's actions.
        /// </summary>
        protected override ActionExecutionProperties CreateExecutionProperties(VsbMetadataAction action)
        {
            return base.CreateExecutionProperties(action) | ActionExecutionProperties.RebuildActionsMenu;
        }

        #region Common

        /// <summary>
        /// Adds one action per PageViewMode, labelled like "Stack View", with the mode stored in
        /// Tag.
        /// </summary>
        private void AddViewModeActions()
		{
			foreach (PageViewMode viewModeType in Enum.GetValues(typeof(PageViewMode)))
			{
				VsbMetadataAction action = new VsbMetadataAction(viewModeType.ToString() + " View", ViewSpecificName, this.SwitchView, this.UpdateSwitchViewAction);
				action.ExecutionProperties = this.CreateExecutionProperties(action);
				action.Tag = viewModeType;
				this.Actions.Add(action);
			}
		}

		/// <summary>
		/// Order matters here. The default tree is recreated and the flags are cleared, the mode is
		/// set, the pages are rebuilt, the mode-specific tree is walked, and only then are the
		/// actions rebuilt.
		/// </summary>
		private void SwitchView(object sender, MetadataActionEventArgs e)
		{
            this.CreateDefaultControlMetadataTree();
            // Clearing the flags lets the first non-system page item and strip group item of the
            // new view be registered again when its tree is rebuilt.
            this.itemRegistered = false;
            this.headerItemRegistered = false;
			PageViewMode viewMode = (PageViewMode)(sender as VsbMetadataAction).Tag;

			// Setting ViewMode replaces ViewElement, so drag mode and close buttons are set again
			// on the new element.
			this.TypedPreviewControl.ViewMode = viewMode;
			this.TypedPreviewControl.ViewElement.ItemDragMode = PageViewItemDragMode.Preview;
			this.TypedPreviewControl.ViewElement.ShowItemCloseButton = true;

			// Layout is suspended while all pages are replaced and resumed with a layout pass once
			// they are added.
			this.TypedPreviewControl.SuspendLayout();

			//allow the pages to be removed while clearing
			this.TypedPreviewControl.PageRemoving -= view_PageRemoving;

			// The selection is cleared before the pages are removed.
			this.TypedPreviewControl.SelectedPage = null;
            this.TypedPreviewControl.Pages.Clear();

			this.TypedPreviewControl.PageRemoving += view_PageRemoving;

			// In Backstage mode a group page is inserted before page 2, giving five entries: page
			// 0, page 1, the group, page 2 and page 3.
			for (int i = 0; i < 4; i++)
			{
				//insert a group before the third page when in backstage mode
				if (i == 2 && viewMode == PageViewMode.Backstage)
				{
					RadPageViewItemPage group = new RadPageViewItemPage();
					group.Text = "Test Group";
					this.TypedPreviewControl.Pages.Add(group);
				}

				RadPageViewPage item = new RadPageViewPage();
				item.Text = "Test Page " + i;
                item.Image = Properties.Resources.Pin;

				this.TypedPreviewControl.Pages.Add(item);
			}

			this.TypedPreviewControl.ResumeLayout(true);

			switch (viewMode)
			{
				// Strip mode restores the pinned first page, the pin button and the preview item
				// on page 3, as CreatePreviewControl sets them up.
				case PageViewMode.Strip:
					this.TypedPreviewControl.Pages[0].Item.IsPinned = true;
					(this.TypedPreviewControl.ViewElement as RadPageViewStripElement).ShowItemPinButton = true;
					(this.TypedPreviewControl.ViewElement as RadPageViewStripElement).PreviewItem = this.TypedPreviewControl.Pages[3].Item;
					this.CreateStripSpecificMetadataTree();
					break;
				case PageViewMode.Stack:
					this.CreateStackSpecificMetadataTree();
					break;
				case PageViewMode.Outlook:
					this.CreateOutlookViewSpecificMetadataTree();
					break;
				case PageViewMode.Backstage:
					this.CreateBackstageSpecificMetadataTree();
					break;
				case PageViewMode.ExplorerBar:
					this.CreateExplorerSpecificMetadataTree();
					break;
				case PageViewMode.NavigationView:
                    (this.TypedPreviewControl.ViewElement as RadPageViewNavigationViewElement).DisplayMode = NavigationViewDisplayModes.Expanded;
					this.CreateNavigationViewSpecificMetadataTree();
					break;
				case PageViewMode.OfficeNavigationBar:
					this.CreateOfficeNavigationBarSpecificMetadataTree();
					break;
			}

            // ClearViewSpecificActions also removes the view mode actions, since they share the
            // ViewSpecific description, so both sets are added again here.
            this.ClearViewSpecificActions();
            this.AddViewModeActions();
            this.AddViewSpecificActions();
        }

        private void ClearViewSpecificActions()
        {
            // Walks backwards so that RemoveAt does not shift the entries still to be visited.
            for (int i = this.Actions.Count - 1; i >= 0; i--)
            {
                if (this.Actions[i].ActionDescription == ViewSpecificName)
                {
                    this.Actions.RemoveAt(i);
                }
            }
        }

		/// <summary>
		/// Checks the view mode entry whose Tag equals the preview's current ViewMode.
		/// </summary>
		private void UpdateSwitchViewAction(object sender, MetadataActionEventArgs e)
		{
			PageViewMode viewMode = (PageViewMode)(sender as VsbMetadataAction).Tag;
			e.UIProperties.IsChecked = this.TypedPreviewControl.ViewMode == viewMode;
		}

		#endregion
	}
}
