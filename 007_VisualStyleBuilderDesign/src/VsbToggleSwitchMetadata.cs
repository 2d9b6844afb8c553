/*
 * Describes RadToggleSwitch to the style builder: the control metadata creates a preview switch,
 * builds a metadata tree for its toggle switch element, and adds a default registration for that
 * element's theme type. The element and thumb metadata classes build their own selector the same
 * way: a user selector wins; with no state manager the default selector is used; otherwise a
 * visual state selector is made for the given state or, when none is given, for the element's
 * initial state.
 */
using System;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
	class VsbToggleSwitchMetadata : VsbGenericControlMetadata<RadToggleSwitch>
	{
		public VsbToggleSwitchMetadata()
			: base("RadToggleSwitch")
		{
        }

        protected override RadToggleSwitch CreatePreviewControl()
        {
            return new RadToggleSwitch();
        }

        /// <summary>
        /// The element at Children[2] gets plain element metadata, the On and Off elements get item
        /// metadata, and the thumb gets its own metadata so it receives state-based selectors; the
        /// order of these AddChildMetadata calls sets the child order.
        /// </summary>
        protected override void RegisterChildInfos(RadToggleSwitch control)
		{
			base.RegisterChildInfos(control);

			VsbItemMetadata toggleSwitchElementMetadata = new VsbToggleSwitchElementMetadata(control.ToggleSwitchElement);

			toggleSwitchElementMetadata.AddChildMetadata(new VsbElementMetadata(control.ToggleSwitchElement.Children[2]));
			toggleSwitchElementMetadata.AddChildMetadata(new VsbItemMetadata(control.ToggleSwitchElement.OnElement));
			toggleSwitchElementMetadata.AddChildMetadata(new VsbItemMetadata(control.ToggleSwitchElement.OffElement));
			toggleSwitchElementMetadata.AddChildMetadata(new VsbToggleSwitchThumbMetadata(control.ToggleSwitchElement.Thumb));

            this.AddChildMetadata(toggleSwitchElementMetadata);
		}
		/// <summary>
		/// After the base registrations, adds an ElementTypeDefault registration to the control's
		/// style group, keyed by the full name of the toggle switch element's theme-effective type,
		/// with empty strings for the other arguments.
		/// </summary>
		protected override void CreateDefaultRegistrations()
		{
			base.CreateDefaultRegistrations();

			StyleGroup globalGroup = this.GetStyleBuilderRegistration();
			global::System.Type radToggleSwitchElementType = this.TypedPreviewControl.ToggleSwitchElement.GetThemeEffectiveType();
			globalGroup.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeDefault.ToString(), radToggleSwitchElementType.FullName, string.Empty, string.Empty, string.Empty));
		}
	}

	class VsbToggleSwitchElementMetadata : VsbItemMetadata
	{
		private readonly RadToggleSwitchElement toggleSwitchElement;

		public VsbToggleSwitchElementMetadata(RadToggleSwitchElement item)
			: base(item)
		{
			this.toggleSwitchElement = item;
		}

		/// <summary>
		/// With a state manager and an empty state, the selector uses the toggle switch element's
		/// initial state; a named state is first checked with VerifyState against ItemThemeRole and
		/// then used as given.
		/// </summary>
		public override IElementSelector CreateOwnSelector(string state)
		{
			if (this.UserSelector != null)
			{
				return this.UserSelector;
			}
			if (this.StateManager == null)
			{
				return VsbItemMetadata.CreateDefaultSelector(this);
			}
			IElementSelector initialsCollectionElementSelector;
			if (string.IsNullOrEmpty(state))
			{
				initialsCollectionElementSelector = new Telerik.WinControls.Styles.VisualStateSelector(this.StateManager.GetInitialState(this.toggleSwitchElement));
			}
			else
			{
				this.StateManager.VerifyState(this.ItemThemeRole, state);
				initialsCollectionElementSelector = new Telerik.WinControls.Styles.VisualStateSelector(state);
			}
			return initialsCollectionElementSelector;
		}
	}
    /// <summary>
    /// Builds selectors with the same steps as the toggle switch element metadata, but takes the
    /// initial state from the thumb element.
    /// </summary>
    class VsbToggleSwitchThumbMetadata : VsbItemMetadata
    {
        private readonly ToggleSwitchThumbElement thumbElement;
        public VsbToggleSwitchThumbMetadata(ToggleSwitchThumbElement item)
            : base(item)
        {
            this.thumbElement = item;
        }

        public override IElementSelector CreateOwnSelector(string state)
        {
            if (this.UserSelector != null)
            {
                return this.UserSelector;
            }
            if (this.StateManager == null)
            {
                return VsbItemMetadata.CreateDefaultSelector(this);
            }
            IElementSelector initialsCollectionElementSelector;
            if (string.IsNullOrEmpty(state))
            {
                initialsCollectionElementSelector = new Telerik.WinControls.Styles.VisualStateSelector(this.StateManager.GetInitialState(this.thumbElement));
            }
            else
            {
                this.StateManager.VerifyState(this.ItemThemeRole, state);
                initialsCollectionElementSelector = new Telerik.WinControls.Styles.VisualStateSelector(state);
            }
            return initialsCollectionElementSelector;
        }
    }
}
