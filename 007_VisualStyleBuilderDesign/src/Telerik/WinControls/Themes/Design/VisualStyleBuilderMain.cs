/*
 * Hosts a theme editor in which a RadControl type is turned into a preview control and the
 * XmlStyleSheet held in currentStyle is edited. Each tab in radTabStrip1 carries one
 * XmlPropertySettingGroup in its Tag, so the selected tab decides which group and selector the
 * lookups and the style refresh use. EditedStyleChanged deserializes that selector, builds style
 * sheets from currentStyle and pushes them into the matching entries of two parallel info lists,
 * then repaints both document panes. Helper methods map elements between the preview and structure
 * trees and resolve property settings by owner-qualified name.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.Design;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.Themes.Design;
using VisualStyleBuilder.Design;
using System.Drawing.Imaging;
using VisualStyleBuilder.Design.Properties;
using ThemeDesigner;

using Encoder = System.Drawing.Imaging.Encoder;

namespace Telerik.WinControls.Themes.Design
{
	/// <summary>
	/// The (advanced) Theme Designer!
	/// </summary>
	public partial class VisualStyleBuilderMain : RadForm, IThemeBuilder, IServiceProvider, IVisualStyleBuilder
	{
		private const string VSB_DOCK_LAYOUT_NAME = "docklayout.cfg";
		#region Constructor, designer

		/// <summary>
		/// Compared by reference against each info entry's TheamableRoot in EditedStyleChanged to
		/// pick the entry whose styles are replaced.
		/// </summary>
		RadElement currentRootElement = null;
        string currentFileName = string.Empty;
        bool themeModified = false;
        /// <summary>
        /// While this is null, EditedStyleChanged and RefreshPreviewControls do no styling or
        /// repainting.
        /// </summary>
        IComponentTreeHandler previewControl = null;

		/// <summary>
		/// Indexed in parallel with previewControlInfos: EditedStyleChanged finds an index in this
		/// list and then writes to previewControlInfos at that same index, so the second list must
		/// hold a matching entry at every used position.
		/// </summary>
		ControlStyleBuilderInfoList controlStyleBuilderInfoList;
		/// <summary>
		/// Receives the full, unfiltered display style sheet, while the entry at the same index in
		/// controlStyleBuilderInfoList gets the selector-filtered one.
		/// </summary>
		ControlStyleBuilderInfoList previewControlInfos;

		RadControlDesignTimeData designedControlsData;

		Control previewControlOriginalParent;
		int previewControlOriginalIndex;
		Point previewControlOriginalLocation;

		XmlTheme currentTheme;

        /// <summary>
        /// Created empty in the constructor and never null from then on in the shown code; its
        /// PropertySettingGroups are what GetGroupsForElement scans.
        /// </summary>
        XmlStyleSheet currentStyle = null;

        Image imageNew, imageEdit, imageTrash;

		bool isInitialized = false;

		/// <summary>
		/// Returned by CurrentElement and used by the one-argument GetSetting; EditedStyleChanged
		/// only builds a selector when it is non-null.
		/// </summary>
		RadElement selectedStructureElement = null;
		RadElement hoveredElement = null;
		RadElement selectedPreviewElement = null;

		Color contourLineColor = Color.Red;

		List<XmlStyleSheet> currentStyles = new List<XmlStyleSheet>();

		bool disableTreeSelect = false;

		bool buildingTabs = false;

        BorderSettingsControl borderSettings;
		FillSettingsControl fillSettings;
		TextSettingsControl textSettings;

		Control settingsControl;

		SettingsItemBehavior settingsBehavior;

		/// <summary>
		/// Set to true at the end of every EditedStyleChanged call, including calls where no
		/// preview control exists and nothing is restyled.
		/// </summary>
		bool styleApplied;

		object clipboardData;

		SplashForm splashForm = new SplashForm();

		System.Windows.Forms.ToolTip previewControlToolTip = new System.Windows.Forms.ToolTip();

		public RadControlDesignTimeData DesignedControlsData
		{
			get
			{
				return designedControlsData;
			}
		}

		RadDropDownMenu copyPasteMenu = null;

		public string CurrentFileName
		{
			get
			{
				return currentFileName;
			}
			set
			{
				this.currentFileName = value;
			}
		}

		public Color ContourLineColor
		{
			get
			{
				return contourLineColor;
			}
			set
			{
				contourLineColor = value;
			}
		}

		public XmlStyleSheet CurrentStyle
		{
			get
			{
				return currentStyle;
			}
		}

		/// <summary>
		/// Builds an array in tab order with one slot per tab; a slot is null when that tab's Tag
		/// is not a group, and the array is empty when there are no tabs.
		/// </summary>
		public XmlPropertySettingGroup[] Groups
		{
			get
			{
				XmlPropertySettingGroup[] groups = new XmlPropertySettingGroup[this.radTabStrip1.Items.Count];
				for( int i=0;i<groups.Length; i++ )
					groups[i] = this.radTabStrip1.Items[i].Tag as XmlPropertySettingGroup;
				return groups;
			}
		}

		/// <summary>
		/// Requires a selected tab whose Tag is a group with at least one selector; only the first
		/// selector is returned.
		/// </summary>
		public XmlSelectorBase CurrentSelector
		{
			get
			{
				XmlPropertySettingGroup group = radTabStrip1.SelectedTab.Tag as XmlPropertySettingGroup;

				XmlSelectorBase selector = group.Selectors[0] as XmlSelectorBase;
				return selector;
			}
		}

		/// <summary>
		/// Yields null when the selected tab's Tag is not an XmlPropertySettingGroup; GetGroup is
		/// the variant that also tolerates no selected tab.
		/// </summary>
		public XmlPropertySettingGroup CurrentGroup
		{
			get
			{
				XmlPropertySettingGroup group = radTabStrip1.SelectedTab.Tag as XmlPropertySettingGroup;
				return group;
			}
		}

		public RadElement CurrentElement
		{
			get
			{
				return this.selectedStructureElement;
			}
		}

		/// <summary>
		/// PreviewPane is documentWindow2 and DesignViewPane is documentWindow1;
		/// RefreshPreviewControls invalidates both together.
		/// </summary>
		public ScrollableControl PreviewPane
		{
			get
			{
				return this.documentWindow2;
			}
		}

		public ScrollableControl DesignViewPane
		{
			get
			{
				return this.documentWindow1;
			}
		}

		public XmlTheme CurrentTheme
		{
			get
			{
				return currentTheme;
			}
			set
			{
				currentTheme = value;
			}
		}

		public ElementTreeNode SelectedNode
		{
			get
			{
				return this.treeView1.SelectedNode as ElementTreeNode;
			}
		}

		/// <summary>
		/// The splash form is shown before InitializeComponent so it is visible while the
		/// designer-built controls are created.
		/// </summary>
		public VisualStyleBuilderMain()
		{
			this.splashForm.BackgroundImage = Resources.splash;
			splashForm.Show();

			InitializeComponent();

			ThemeResolutionService.ApplyThemeToControlTree(this, this.ThemeName);
			// Assigned after the tree-wide theme is applied so that ApplyThemeToControlTree does
			// not replace it.
			this.radBreadCrumb1.ThemeName = "ControlDefault";

			this.currentStyle = new XmlStyleSheet();

            this.radTabStrip1.AutoScroll = true;
            this.SizeGripStyle = SizeGripStyle.Hide;

			this.radBreadCrumb1.BreadCrumbClicked += new EventHandler(this.radBreadCrumb1_BreadCrumbClicked);

			// Each bitmap is read from a manifest resource of the assembly that defines this
			// form's runtime type.
			this.imageEdit = new Bitmap(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("VisualStyleBuilder.Design.Resources.edit.bmp"));
            this.imageNew = new Bitmap(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("VisualStyleBuilder.Design.Resources.new.bmp"));
            this.imageTrash = new Bitmap(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("VisualStyleBuilder.Design.Resources.trash.bmp"));

			settingsBehavior = new SettingsItemBehavior();

			// All three settings editors are added to panelSettings hidden and docked to Fill, so
			// they overlap completely and whichever is made visible fills the panel.
			borderSettings = new BorderSettingsControl();
			borderSettings.Designer = this;
			this.panelSettings.Controls.Add(borderSettings);
			borderSettings.Visible = false;
			borderSettings.Dock = DockStyle.Fill;
            
			fillSettings = new FillSettingsControl();
			fillSettings.Designer = this;
			this.panelSettings.Controls.Add(fillSettings);
			fillSettings.Visible = false;
			fillSettings.Dock = DockStyle.Fill;
            
			textSettings = new TextSettingsControl();
			textSettings.Designer = this;
			this.panelSettings.Controls.Add(textSettings);
			textSettings.Visible = false;
			textSettings.Dock = DockStyle.Fill;
            
			panelSettings.MaximumSize = Size.Empty;

            radTabStrip1.TabStripElement.StretchBaseMode = TabBaseStretchMode.Tab;
            radTabStrip1.TabStripElement.TabContent.Shape = new RoundRectShape(2);

			panelSettings.Resize += new EventHandler(panelSettings_Resize);

			treeView1.ShowLines = true;
            treeView1.ItemHeight = 18;

            ((RadElement)this.radMenu1.MenuElement).Children[1].Visibility = ElementVisibility.Collapsed;

			this.radDock1.DockWindows.DocumentWindows[0].DocumentButtons = DocumentStripButtons.None;
            this.radDock1.DockWindows.DocumentWindows[1].DocumentButtons = DocumentStripButtons.None;

			this.treeView1.BackColor = Color.Black;
		}

		/// <summary>
		/// Runs after the base raises Shown, making the design view pane the active dock window
		/// once the form is on screen.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.radDock1.ActiveWindow = this.documentWindow1;
		}

		/// <summary>
		/// Returns public, non-abstract types from two exact namespaces that implement
		/// IComponentTreeHandler. A RadVisualStyleBuilderVisible attribute with Visible true admits
		/// the type regardless of toolbox attributes. Otherwise the type is dropped when its
		/// ToolboxItemAttribute has an empty type name, or when a RadToolboxItemAttribute is
		/// present with VisibleAsNewItem false. For example, a type with VisibleAsNewItem false but
		/// Visible true is kept.
		/// </summary>
		public static List<Type> GetRadControlTypesFromAssembly( Assembly asm )
		{
			List<Type> types = new List<Type>( asm.GetTypes() );
			// Sorted by simple type name before filtering; because filtering keeps order, the
			// returned list stays sorted.
			types.Sort( delegate(Type x, Type y) { return x.Name.CompareTo(y.Name); } );

			List<Type> returnTypesList = new List<Type>();
			foreach( Type t in types )
			{
				if(t.Namespace != "Telerik.WinControls.UI" && t.Namespace != "Telerik.WinControls" )
					continue;

                if( t.IsAbstract || !( t.IsPublic  || t.IsNestedPublic ) )
					continue;
				ToolboxItemAttribute tbia = TypeDescriptor.GetAttributes( t )[ typeof(ToolboxItemAttribute) ] as ToolboxItemAttribute;
                RadToolboxItemAttribute rtbia = TypeDescriptor.GetAttributes(t)[typeof(RadToolboxItemAttribute)] as RadToolboxItemAttribute;
                RadVisualStyleBuilderVisible rvsbv = TypeDescriptor.GetAttributes(t)[typeof(RadVisualStyleBuilderVisible)] as RadVisualStyleBuilderVisible;
                bool visibleAttribute = (rvsbv != null) && rvsbv.Visible;

                if (typeof(IComponentTreeHandler).IsAssignableFrom(t))
                {
                    if (!visibleAttribute)
                    {
                        if (tbia.ToolboxItemTypeName == string.Empty)
                        {
                            continue;
                        }
                        if (rtbia != null)
                        {
                            if (!rtbia.VisibleAsNewItem)
                            {
                                continue;
                            }
                        }
                    }

                    returnTypesList.Add(t);
                }
			}
			return returnTypesList;
		}

        /// <summary>
        /// Expands nodes from level 0 through maxLevel. With maxLevel 1, root nodes and their
        /// children are expanded, and the recursion returns at the first level-2 node. Because
        /// siblings share a level, returning there skips only nodes that would also be too deep.
        /// </summary>
        public static void ExpandTreeToLevel(RadTreeNodeCollection fromNodes, int maxLevel)
        {
            foreach (RadTreeNode node in fromNodes)
            {
                if (node.Level > maxLevel) return;
                node.Expand();
                ExpandTreeToLevel(node.Nodes, maxLevel);
            }
        }

		#endregion

        /// <summary>
        /// For each group of the current style, the first selector is deserialized and run against
        /// the root of the element's tree, and the group is kept when the element itself, compared
        /// by reference, is among the matches. Groups with no selector get one created first, so
        /// this call can modify currentStyle.
        /// </summary>
        public List<XmlPropertySettingGroup> GetGroupsForElement(RadElement topMostElement)
        {
            List<XmlPropertySettingGroup> output = new List<XmlPropertySettingGroup>();

			FindSelectedPreviewControl( topMostElement );

            foreach (XmlPropertySettingGroup group in currentStyle.PropertySettingGroups)
            {
                if (group.Selectors.Count == 0)
                {
                    CreateGroupSelector(group);
                }
                bool found = false;
				LinkedList<RadElement> elements = group.Selectors[0].Deserialize().GetSelectedElements(topMostElement.ElementTree.RootElement);
				foreach( RadElement elem in elements )
					if( elem == topMostElement )
					{
						found = true;
						break;
					}
				if (found)
                    output.Add(group);
            }

            return output;
        }

		/// <summary>
		/// Null-safe form of CurrentGroup: returns null when no tab is selected or the Tag is not a
		/// group.
		/// </summary>
		public XmlPropertySettingGroup GetGroup()
		{
			if( this.radTabStrip1.SelectedTab != null )
				return this.radTabStrip1.SelectedTab.Tag as XmlPropertySettingGroup;
			else
				return null;
		}

		public XmlPropertySetting GetSetting( string name )
		{
			return GetSetting( this.selectedStructureElement, name );
		}

		/// <summary>
		/// Qualifies the name with the full name of the owning type of the registered RadProperty.
		/// For a name "ForeColor" owned by a type "A.B", this compares against "A.B.ForeColor". It
		/// returns the first matching setting in the selected tab's group, or null when the
		/// property is not registered, no tab is selected or the Tag is not a group. The element
		/// must not be null.
		/// </summary>
		public XmlPropertySetting GetSetting( RadElement element, string name )
		{
            RadProperty pr = element.GetRegisteredRadProperty(name);
            if (pr != null)
            {
                string prName =  pr.OwnerType.FullName + "." + name;

                if (this.radTabStrip1.SelectedTab == null)
                    return null;

                XmlPropertySettingGroup currentGroup = this.radTabStrip1.SelectedTab.Tag as XmlPropertySettingGroup;
                if (currentGroup == null)
                    return null;

                foreach (XmlPropertySetting setting in currentGroup.PropertySettings)
                {
                    if (setting.Property == prName)
                        return setting;
                }
            }
			return null;
		}

		/// <summary>
		/// Wraps the element in a ThemeDesignRadObject so TypeDescriptor yields the descriptors
		/// that wrapper exposes. The name is matched case-sensitively and the value is read from
		/// the element itself, so the name must exist among those descriptors.
		/// </summary>
		public object GetValue( RadElement element, string name )
		{
			ThemeDesignRadObject dummy = new ThemeDesignRadObject( element, this as IThemeBuilder );
			PropertyDescriptorCollection coll = TypeDescriptor.GetProperties( dummy );
			PropertyDescriptor desc = coll.Find( name, false );
			return desc.GetValue( element );
		}

		public bool IsValueAnimated( RadElement element, string name )
		{
			ThemeDesignRadObject dummy = new ThemeDesignRadObject( element, this as IThemeBuilder );
			// The found descriptor must be a RadStyleBuilderPropertyDescriptor, or the cast throws
			// InvalidCastException.
			RadStyleBuilderPropertyDescriptor desc = (RadStyleBuilderPropertyDescriptor)TypeDescriptor.GetProperties( dummy ).Find( name, false );
			return desc.IsAnimated( element );
		}

		public void RefreshPreviewControls()
		{
			// Invalidating with true also repaints every child control of both panes.
			if( this.previewControl != null )
			{
				this.PreviewPane.Invalidate(true);
				this.DesignViewPane.Invalidate(true);
			}
		}

        /// <summary>
        /// Re-syncs the selected preview control from the tree selection, then restyles the first
        /// info entry matching both previewControl and currentRootElement. A selector is used only
        /// when a structure element is selected, the preview control's mouse events are disabled
        /// and a tab whose Tag is a group is selected. Otherwise GetStyleSheet receives a null
        /// selector. The property grid and both panes are refreshed afterwards.
        /// </summary>
        public void EditedStyleChanged()
        {
			if( this.treeView1.SelectedNode != null )
					FindSelectedPreviewControl((this.treeView1.SelectedNode as ElementTreeNode).Element);

            if (currentStyle != null)
            {
                if (this.previewControl != null)
                {
					XmlSelectorBase selector = null;

					if( this.selectedStructureElement != null 
						&& this.previewControl.Behavior.DisableMouseEvents 
						&& this.radTabStrip1.SelectedTab != null )
					{
                        XmlPropertySettingGroup group = this.radTabStrip1.SelectedTab.Tag as XmlPropertySettingGroup;

						if( group != null )
						{
							// A group with no selector gets one here before the first selector is
							// read, matching the handling in GetGroupsForElement.
							if (group.Selectors.Count == 0)
							{
								CreateGroupSelector(group);
							}

							selector = group.Selectors[0] as XmlSelectorBase;
						}
					}

					for( int ind = 0; ind < this.controlStyleBuilderInfoList.Count; ind ++ )
					{
						if( this.controlStyleBuilderInfoList[ind].PreviewControl == this.previewControl
							&& this.controlStyleBuilderInfoList[ind].TheamableRoot == this.currentRootElement )
						{
                            StyleSheet displayStyle = currentStyle.GetStyleSheet();

							// When the entry has a StyleDispatcher, the sheets are routed through
							// it against StylePreviewRoot; otherwise they are assigned directly to
							// the root's Style.
							if( this.controlStyleBuilderInfoList[ind].StyleDispatcher != null )
							{
								this.controlStyleBuilderInfoList[ind].StyleDispatcher.SetStyleByTargetElement( currentStyle.GetStyleSheet( selector, this.Groups ), this.controlStyleBuilderInfoList[ind].StylePreviewRoot );
								this.previewControlInfos[ind].StyleDispatcher.SetStyleByTargetElement( displayStyle, this.controlStyleBuilderInfoList[ind].StylePreviewRoot );
							}
							else
							{
								
								this.controlStyleBuilderInfoList[ind].StylePreviewRoot.Style = currentStyle.GetStyleSheet( selector, this.Groups );
								this.previewControlInfos[ind].StylePreviewRoot.Style = displayStyle;
							}

							// Only the first matching entry is restyled; later entries with the
							// same control and root are left untouched.
							break;
						}
					}

					this.propertyGrid1.Refresh();

					this.RefreshPreviewControls();
				}
			}

			this.styleApplied = true;
        }

		/// <summary>
		/// Compares each tab's Tag to the group by reference and selects the first match; when no
		/// tab holds the group, the selection is unchanged.
		/// </summary>
		public void SelectGroup( XmlPropertySettingGroup group )
		{
			foreach( TabItem item in this.radTabStrip1.Items )
			{
				if( item.Tag == group )
				{
					item.IsSelected = true;
					break;
				}
			}
		}

		/// <summary>
		/// Built lazily on first access and reused afterwards: five commands in three blocks,
		/// separated by two separator items.
		/// </summary>
		private RadDropDownMenu CopyPasteMenu
		{
			get
			{
				if (this.copyPasteMenu == null)
				{
					this.copyPasteMenu = new Telerik.WinControls.UI.RadDropDownMenu();
					RadMenuItem item = new RadMenuItem();
					item.Text = "Copy state settings";
					item.Click += new EventHandler(this.CopyItem_Click);
					copyPasteMenu.Items.Add(item);

					item = new RadMenuItem();
					item.Text = "Paste state settings";
					item.Click += new EventHandler(this.PasteItem_Click);
					copyPasteMenu.Items.Add(item);

					this.copyPasteMenu.Items.Add(new RadMenuSeparatorItem());

					item = new RadMenuItem();
					item.Text = "Copy state condition";
					item.Click += new EventHandler(this.CopyConditionItem_Click);
					copyPasteMenu.Items.Add(item);

					item = new RadMenuItem();
					item.Text = "Paste state condition";
					item.Click += new EventHandler(this.PasteConditionItem_Click);
					copyPasteMenu.Items.Add(item);

					this.copyPasteMenu.Items.Add(new RadMenuSeparatorItem());

					item = new RadMenuItem();
					item.Text = "Clear state settings";
					item.Click += new EventHandler(this.ClearState_Click);
					copyPasteMenu.Items.Add(item);
				}

				return copyPasteMenu;
			}
		}

		/// <summary>
		/// Walks the element and hovered chains upward in lockstep and pairs children by index at
		/// each level. When the pair differs in type or Class, later hovered siblings are scanned.
		/// For children [A,B] against hovered [A,X,B], index 1 pairs B with X, the scan moves on to
		/// B, and B is kept. If the scan finds no match, the last sibling it reached is used.
		/// IBoxElement children are skipped, and an element-side child is collected when its
		/// hovered counterpart's bounds contain the control point.
		/// </summary>
		public System.Collections.ArrayList GetHoveredParentElements( RadElement element, RadElement hovered, Point point )
		{
			ArrayList list = new ArrayList();

			for( ;element != null && hovered != null; element = element.Parent, hovered = hovered.Parent )
			{
				for( int i = 0; i < element.Children.Count; i ++ )
				{
					//stop at hovered children that are not present in the current tree

					if( hovered.Children.Count <= i )
						break;

					RadElement currentElement = element.Children[i];
					RadElement hoveredElement = hovered.Children[i];

					int m= i+1;
					// A match needs the hovered child's type to be the same as, or a base of, the
					// current child's type, and the two Class values must be equal.
					while( m < hovered.Children.Count && ( ( hoveredElement.GetType().IsAssignableFrom(currentElement.GetType()) && hoveredElement.Class == currentElement.Class ) == false ) )
					{
						hoveredElement = hovered.Children[m];
						m++;
					}

					if( currentElement is IBoxElement )
						continue;
						
					if( hoveredElement.Bounds.Contains( hoveredElement.PointFromControl( point ) ) )
						list.Add( currentElement );
				}
			}

            return list;
        }

        /// <summary>
        /// Walks up from the preview element and prepends each element to path before testing it,
        /// so the matched element is included. If parent P matches after element E, path becomes
        /// [P, E]. A RootRadElement matches only the identical StylePreviewRoot; any other element
        /// matches on exact type and Class. Returns null with the whole visited chain in path when
        /// nothing matches, and path is not cleared first.
        /// </summary>
        public RadElement GetStructureRootOfPreviewElement(RadElement previewElement, List<RadElement> path)
		{
			for( RadElement element = previewElement; element != null; element = element.Parent )
			{
				path.Insert( 0, element );
				foreach( ControlStyleBuilderInfo info in this.controlStyleBuilderInfoList )
				{
					if( element is RootRadElement )
					{
						if( info.StylePreviewRoot == element )
						{
							return info.TheamableRoot;
						}
					}
					else if( info.StylePreviewRoot.GetType() == element.GetType() && info.StylePreviewRoot.Class == element.Class )
					{
						return info.TheamableRoot;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Serves only IPropertyValueUIService; every other service type yields null.
		/// </summary>
		object IServiceProvider.GetService( Type serviceType )
		{
			object result = null;
			if( serviceType == typeof( IPropertyValueUIService ) )
			{
				result = this.myPropertyValueUIService;
			}
			return result;
		}

        IPropertyValueUIService myPropertyValueUIService = new ThemeBuilderPropertyValueUIservice();

        /// <summary>
        /// The type needs a public parameterless constructor and must implement
        /// IComponentTreeHandler, or the creation or cast throws. The designer is initialized from
        /// the new instance's builder data with an empty file name. radDropDownButton1 is hidden
        /// for the four listed types and has its text reset to "100%". hoveredElement is cleared so
        /// no element from a previous preview remains hovered.
        /// </summary>
        public void InitializeThemeBuilderFromRadControlType(Type controlType)
        {
            IComponentTreeHandler previewerObject = (IComponentTreeHandler)Activator.CreateInstance(controlType);

            this.InitializeThemeDesignerForDesignerData(ThemeBuilderHelper.GetControlThemeBuilderData(previewerObject), string.Empty);
            this.tbThemeName.Text = "New Theme";

            if (controlType == typeof(RadTextBox) || controlType == typeof(RadToolStrip)
                || controlType == typeof(RadRibbonBar) || controlType == typeof(DataGridViewRadTextBoxEditingControl))
                this.radDropDownButton1.Visible = false;
            else
                this.radDropDownButton1.Visible = true;

            this.radDropDownButton1.Text = "100%";

            this.hoveredElement = null;
        }

        private string[] predefinedThemes = { "ControlDefault", "Office2007Black", "Office2007Silver", "Desert", "Aqua", "Telerik", "Vista", "Breeze" };

        private bool themesLoaded = false;

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuItemReset;
        private System.Windows.Forms.ToolStripMenuItem menuItemAnimate;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem convertToAnimatedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAnimationToolStripMenuItem;
        private Telerik.WinControls.UI.RadMenu radMenu1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem2;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem3;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem5;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem20;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem21;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem5;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem22;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem6;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem24;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem25;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem7;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem26;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem27;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem28;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem8;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem29;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem33;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem34;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem35;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem36;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem9;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem39;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem40;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem41;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem42;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem43;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        /// <summary>
        /// Each tab's Tag holds an XmlPropertySettingGroup; tab order is the order Groups returns
        /// and the selected tab drives GetSetting, CurrentGroup and EditedStyleChanged.
        /// </summary>
        private Telerik.WinControls.UI.RadTabStrip radTabStrip1;
        private RadBreadCrumb radBreadCrumb1;
        private RadBreadCrumbItem radBreadCrumbItem1;
        public Telerik.WinControls.UI.RadTreeView treeView1;
        private Telerik.WinControls.UI.RadTextBox tbThemeName;
        private System.Windows.Forms.Panel panel2;
        private VisualStyleBuilder.Design.ImagePanel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripExpertForeColor;
        private System.Windows.Forms.ToolStripButton toolStripExpertBackColor;
        private System.Windows.Forms.ToolStripButton toolStripExpertFont;
        private System.Windows.Forms.ToolStripButton toolStripExpertShape;
        private System.Windows.Forms.ToolStripButton toolStripExpertGradient;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Hosts the border, fill and text settings editors added in the constructor; its
        /// MaximumSize is cleared there and its Resize event is handled.
        /// </summary>
        private System.Windows.Forms.Panel panelSettings;
        private Telerik.WinControls.UI.RadDropDownButton radDropDownButton1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem4;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem16;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem17;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem37;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem38;
        public System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Label label2;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem10;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem44;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem45;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem11;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem46;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private Telerik.WinControls.Themes.TelerikTheme telerikTheme1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemChangeDesignerColor;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadContextMenu radContextMenu1;
        private Telerik.WinControls.UI.RadMenuItem itemCopyElementStates;
        private Telerik.WinControls.UI.RadMenuItem itemPasteElementStates;
        private Telerik.WinControls.UI.RadContextMenuManager radContextMenuManager1;
        /// <summary>
        /// The constructor removes the document strip buttons from its first two document windows.
        /// documentWindow1 and documentWindow2 back DesignViewPane and PreviewPane.
        /// </summary>
        private Telerik.WinControls.UI.Docking.RadDock radDock1;
        private Telerik.WinControls.UI.Docking.ToolWindow toolWindow1;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip1;
        private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer2;
        private Telerik.WinControls.UI.Docking.DocumentTabStrip documentTabStrip1;
        private Telerik.WinControls.UI.Docking.DocumentWindow documentWindow1;
        private Telerik.WinControls.UI.Docking.DocumentWindow documentWindow2;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip2;
        private Telerik.WinControls.UI.Docking.ToolWindow toolWindow2;
        private Telerik.WinControls.Themes.Office2007BlackTheme office2007BlackTheme1;
        private Telerik.WinControls.UI.RadMenuItem predefinedThemesMenuItem;

        #endregion

    }
}
