/*
 * Describes a wizard control for the style builder in both of its view modes. The preview is a
 * Wizard97 wizard with welcome, middle and completion pages. Separate style groups are registered
 * for the Wizard97 view, the Aero view and the root element. Mode actions switch the preview's
 * mode, rebuild the metadata tree for that view, and are then removed and added again; a reset
 * returns to Wizard97 the same way. Both views share CreateCommonMetadata, and each then adds its
 * own back button branch.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbWizardMetadata : VsbGenericControlMetadata<RadWizard>
    {
        /// <summary>
        /// Used as the description of every mode action, so ClearViewSpecificActions can find and
        /// remove those actions by it.
        /// </summary>
        private const string ViewSpecificName = "ViewSpecific";
        public VsbWizardMetadata()
            : base(nameof(RadWizard))
        {
        }

        protected override RadWizard CreatePreviewControl()
        {
            RadWizard control = new RadWizard();

            // The element tree is loaded first. Then Aero styling is turned off and the mode set
            // to Wizard97, the mode that RegisterChildInfos builds metadata for.
            control.LoadElementTree();

            control.EnableAeroStyle = false;
            control.Mode = WizardMode.Wizard97;

            WizardWelcomePage welcomePage = new WizardWelcomePage();
            welcomePage.ContentArea = new Panel();
            control.Pages.Add(welcomePage);
            // Three pages are added so that Pages[1], the middle WizardPage, exists for
            // CreateCommonMetadata. The welcome page is the one selected.
            control.SelectedPage = welcomePage;

            WizardPage wizardPage = new WizardPage();
            wizardPage.ContentArea = new Panel();
            control.Pages.Add(wizardPage);

            WizardCompletionPage completionPage = new WizardCompletionPage();
            completionPage.ContentArea = new Panel();
            control.Pages.Add(completionPage);

            return control;
        }

        protected override void RegisterMetadataActions()
        {
            base.RegisterMetadataActions();
            this.AddViewModeActions();
        }

        protected override void CreateDefaultRegistrations()
        {
            // Builds three groups without calling the base. Each view group holds a View
            // registration under the preview theme class name plus an Element registration for the
            // same view type. The root group holds only a View registration.
            var wizard97Registration = new StyleGroup();
            wizard97Registration.Registrations.Add(new StyleRegistration($"{BuilderRegistrationType.View}", typeof(Wizard97View).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
            this.AddStyleBuilderRegistration(wizard97Registration);

            var wizard97View = new StyleRegistration();
            wizard97View.RegistrationType = $"{BuilderRegistrationType.Element}";
            wizard97View.ElementType = typeof(Wizard97View).FullName;
            wizard97Registration.Registrations.Add(wizard97View);

            var aeroRegistration = new StyleGroup();
            aeroRegistration.Registrations.Add(new StyleRegistration($"{BuilderRegistrationType.View}", typeof(WizardAeroView).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
            this.AddStyleBuilderRegistration(aeroRegistration);

            var aeroView = new StyleRegistration();
            aeroView.RegistrationType = $"{BuilderRegistrationType.Element}";
            aeroView.ElementType = typeof(WizardAeroView).FullName;
            aeroRegistration.Registrations.Add(aeroView);

            var rootElementRegistration = new StyleGroup();
            rootElementRegistration.Registrations.Add(new StyleRegistration($"{BuilderRegistrationType.View}", typeof(RootRadElement).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
            this.AddStyleBuilderRegistration(rootElementRegistration);
        }

        public override Type GetStyleRelatedElementType(VsbElementMetadata metadata)
        {
            // Nested metadata whose theme type is RootRadElement, or a type it derives from, keeps
            // the base lookup. Everything else, including top-level metadata, maps to the type of
            // the view now shown, so styles land on Wizard97View or WizardAeroView depending on
            // the mode.
            if (metadata.ParentMetadata != null && metadata.ElementThemeType.IsAssignableFrom(typeof(RootRadElement)))
            {
                return base.GetStyleRelatedElementType(metadata);
            }

            return this.TypedPreviewControl.WizardElement.View.GetType();
        }

        public override string GetUniqueThemeNameIdentifier(StyleGroup registration)
        {
            // Joins the last dot-separated part of the first registration's control type with its
            // element type. For example, "Ns.Sub.Name" gives "Name_" followed by the element type
            // name. The group must hold at least one registration.
            string[] splittedNames = registration.Registrations[0].ControlType.Split('.');
            return splittedNames[splittedNames.Length - 1] + "_" + registration.Registrations[0].ElementType;
        }

        protected override void ResetControlState(object sender, MetadataActionEventArgs e)
        {
            // Returns the mode to Wizard97 and rebuilds the mode actions before the base reset
            // runs.
            this.TypedPreviewControl.Mode = WizardMode.Wizard97;
            this.ClearViewSpecificActions();
            this.AddViewModeActions();

            base.ResetControlState(sender, e);
        }

        protected override void RegisterChildInfos(RadWizard control)
        {
            // Only the Wizard97 branch is built here, matching the mode the preview starts in.
            this.CreateWizard97Metadata();
        }

        private void AddViewModeActions()
        {
            foreach (WizardMode mode in Enum.GetValues(typeof(WizardMode)))
            {
                // Labelled "<mode> View"; the mode itself is stored in Tag.
                VsbMetadataAction switchViewAction = new VsbMetadataAction(mode.ToString() + " View", ViewSpecificName, this.SwitchView, this.UpdateSwitchViewAction);
                switchViewAction.ExecutionProperties = base.CreateExecutionProperties(switchViewAction);
                switchViewAction.Tag = mode;
                this.Actions.Add(switchViewAction);
            }
        }

        private void SwitchView(object sender, MetadataActionEventArgs e)
        {
            // The tree is reset first. The mode is then set so that View returns the new view
            // before metadata is built from it.
            this.CreateDefaultControlMetadataTree();
            WizardMode mode = (WizardMode)(sender as VsbMetadataAction).Tag;
            this.TypedPreviewControl.Mode = mode;
            // Any other mode value leaves the tree as reset, with no view entries.
            switch (mode)
            {
                case WizardMode.Wizard97:
                    this.CreateWizard97Metadata();
                    break;
                case WizardMode.Aero:
                    this.CreateAeroMetadata();
                    break;
            }

            // The mode actions are dropped and recreated after each switch, leaving one action per
            // WizardMode value.
            this.ClearViewSpecificActions();
            this.AddViewModeActions();
        }

        private void ClearViewSpecificActions()
        {
            // Walks backward so that RemoveAt does not shift items not yet visited. Matching is by
            // description text, so any action whose description equals ViewSpecificName is
            // removed.
            for (int i = this.Actions.Count - 1; i >= 0; i--)
            {
                if (this.Actions[i].ActionDescription == ViewSpecificName)
                {
                    this.Actions.RemoveAt(i);
                }
            }
        }

        private void UpdateSwitchViewAction(object sender, MetadataActionEventArgs e)
        {
            WizardMode mode = (WizardMode)(sender as VsbMetadataAction).Tag;
            e.UIProperties.IsChecked = this.TypedPreviewControl.Mode == mode;
        }

        private void CreateWizard97Metadata()
        {
            var commonInfo = this.CreateCommonMetadata();
            // Index 1 is the command area entry, because CreateCommonMetadata adds the view's
            // children in this order: header, command area, welcome image, completion image.
            VsbItemMetadata buttonInfo = commonInfo.ChildItemInfos[1];

            // The cast expects the Wizard97 command area, which holds the back button. In Aero the
            // back button sits in the top element instead.
            var backInfo = new VsbButtonElementMetadata((this.TypedPreviewControl.WizardElement.View.CommandArea as Wizard97CommandArea).BackButton);
            backInfo.DisplayText = "BackButtonElement";
            buttonInfo.AddChildMetadata(backInfo);
        }

        private void CreateAeroMetadata()
        {
            var commonInfo = this.CreateCommonMetadata();
            // In the Aero view the back button lives in the view's top element, so the top element
            // is listed under the view with the back button beneath it.
            WizardAeroView aero = this.TypedPreviewControl.WizardElement.View as WizardAeroView;

            VsbItemMetadata elementInfo = new VsbItemMetadata(aero.TopElement);
            commonInfo.AddChildMetadata(elementInfo);

            VsbButtonElementMetadata backInfo = new VsbButtonElementMetadata(aero.TopElement.BackButton);
            backInfo.DisplayText = "BackButtonElement";
            elementInfo.AddChildMetadata(backInfo);
        }

        private VsbItemMetadata CreateCommonMetadata()
        {
            var control = this.TypedPreviewControl;
            VsbItemMetadata wizardElementInfo = new VsbItemMetadata(control.WizardElement);
            this.AddChildMetadata(wizardElementInfo);

            var wizardView = control.WizardElement.View;
            VsbItemMetadata viewInfo = new VsbItemMetadata(wizardView);
            wizardElementInfo.AddChildMetadata(viewInfo);

            // Pages[1] is the middle WizardPage created in CreatePreviewControl. It is listed
            // directly under the wizard element, beside the view.
            VsbElementMetadata contentInfo = new VsbElementMetadata(control.Pages[1]);
            wizardElementInfo.AddChildMetadata(contentInfo);


            // The order in which children are added to viewInfo matters, because
            // CreateWizard97Metadata reads index 1 as the command area.
            VsbItemMetadata headerInfo = new VsbItemMetadata(wizardView.PageHeaderElement);
            viewInfo.AddChildMetadata(headerInfo);

            VsbItemMetadata titleInfo = new VsbItemMetadata(wizardView.PageHeaderElement.TitleElement);
            titleInfo.DisplayText = "TitleElement";
            headerInfo.AddChildMetadata(titleInfo);

            VsbItemMetadata descriptionInfo = new VsbItemMetadata(wizardView.PageHeaderElement.HeaderElement);
            descriptionInfo.DisplayText = "HeaderElement";
            headerInfo.AddChildMetadata(descriptionInfo);

            VsbItemMetadata iconInfo = new VsbItemMetadata(wizardView.PageHeaderElement.IconElement);
            iconInfo.DisplayText = "IconElement";
            headerInfo.AddChildMetadata(iconInfo);

            VsbItemMetadata buttonAreaInfo = new VsbItemMetadata(wizardView.CommandArea);
            viewInfo.AddChildMetadata(buttonAreaInfo);

            VsbButtonElementMetadata nextInfo = new VsbButtonElementMetadata(wizardView.CommandArea.NextButton);
            nextInfo.DisplayText = "NextButtonElement";
            buttonAreaInfo.AddChildMetadata(nextInfo);
            VsbButtonElementMetadata cancelInfo = new VsbButtonElementMetadata(wizardView.CommandArea.CancelButton);
            cancelInfo.DisplayText = "CancelButtonElement";
            buttonAreaInfo.AddChildMetadata(cancelInfo);
            VsbButtonElementMetadata finishInfo = new VsbButtonElementMetadata(wizardView.CommandArea.FinishButton);
            finishInfo.DisplayText = "FinishButtonElement";
            buttonAreaInfo.AddChildMetadata(finishInfo);
            VsbItemMetadata helpInfo = new VsbItemMetadata(wizardView.CommandArea.HelpButton);
            helpInfo.DisplayText = "HelpButton";
            buttonAreaInfo.AddChildMetadata(helpInfo);

            VsbItemMetadata welecomeImageInfo = new VsbItemMetadata(wizardView.WelcomeImageElement);
            welecomeImageInfo.DisplayText = "WelcomeImageElement";
            viewInfo.AddChildMetadata(welecomeImageInfo);

            VsbItemMetadata completionImageInfo = new VsbItemMetadata(wizardView.CompletionImageElement);
            completionImageInfo.DisplayText = "CompletionImageElement";
            viewInfo.AddChildMetadata(completionImageInfo);

            // Returns the view entry rather than the wizard element, so callers attach their
            // view-specific parts under the view.
            return viewInfo;
        }
    }
}
