using System.ComponentModel;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Layouts;

namespace VisualStyleBuilder.Design
{
	/// <summary> 
	/// Stand-in control that takes the theme of RadSizablePopupControl. 
	/// </summary> 
	[ToolboxItem(false)]
	public class DummySizablePopup : RadControl
	{
		private SizeGripElement sizingGrip;
		private DockLayoutPanel sizingGripDockLayout;

		/// <summary> 
		/// Creates new DummySizablePopup instance.
		/// </summary> 
		public DummySizablePopup()
		{
		}

		/// <summary> 
		/// Gets or sets the dummy popup's theme name. 
		/// </summary> 
		public override string ThemeClassName
		{
			// The dummy popup takes the theme applied to RadSizablePopupControl.
			get { return typeof(RadSizablePopupControl).FullName; }
			// The stored value never changes what the getter returns, which is always the
			// RadSizablePopupControl name.
			set { base.ThemeClassName = value; }
		}

		/// <summary> 
		/// Gets or sets a value indicating how the popup may be resized. 
		/// </summary> 
		public SizingMode SizingMode
		{
			// sizingGrip is null until CreateChildItems runs, so this property needs the child
			// items to exist.
			get { return sizingGrip.SizingMode; }
			set { sizingGrip.SizingMode = value; }
		}

		/// <summary> 
		/// Gets a reference to the popup's SizeGripElement. 
		/// </summary> 
		public SizeGripElement SizingGrip
		{
			get { return sizingGrip; }
		}

		/// <summary> 
		/// Gets a reference to the popup's DockLayoutPanel that stretches and fills the entire popup. 
		/// </summary> 
		public DockLayoutPanel SizingGripDockLayout
		{
			get { return sizingGripDockLayout; }
		}

		/// <summary> 
		/// Initializes the dummy popup's child items. 
		/// </summary> 
		/// <param name="parent">The popup's root element.</param> 
		protected override void CreateChildItems(RadElement parent)
		{
			base.CreateChildItems(parent);

			// Creates and initializes the popup's SizeGripElement. 
			this.sizingGrip = new SizeGripElement();
			this.sizingGrip.SizingMode = SizingMode.UpDownAndRightBottom;
			// Equal minimum and maximum heights fix the grip at 12 pixels tall.
			this.sizingGrip.MinSize = new Size(0, 12);
			this.sizingGrip.MaxSize = new Size(0, 12);

			// Creates and initializes the popup's stretching DockLayoutPanel. 
			// An additional element is added as its last child, which fills the remaining space. 
			this.sizingGripDockLayout = new DockLayoutPanel();
			this.sizingGripDockLayout.StretchVertically = true;
			this.sizingGripDockLayout.StretchHorizontally = true;
			this.sizingGripDockLayout.Class = "PopupPanel";
			// The grip must be added before the filler element; with LastChildFill the last child
			// takes the remaining space, so adding the grip last would stretch it.
			this.sizingGripDockLayout.Children.Add(this.sizingGrip);
			DockLayoutPanel.SetDock(this.sizingGrip, Telerik.WinControls.Layouts.Dock.Bottom);

			// This empty element takes up the space above the grip.
			RadElement dummy = new RadElement();
			this.sizingGripDockLayout.Children.Add(dummy);
			this.sizingGripDockLayout.LastChildFill = true;
			parent.Children.Add(this.sizingGripDockLayout);
		}
	}
}
