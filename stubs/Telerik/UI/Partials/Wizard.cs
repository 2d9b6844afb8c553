// Stand-in for the wizard of Telerik.WinControls.UI: the mode picks the view (Wizard 97 with a back
// button in its command area, or Aero with a top element holding it); the selected page's content
// panel is the one the control shows.
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadWizard : RadControl
    {
        private WizardPage selectedPage;

        public RadWizard()
        {
            this.WizardElement = this.AddPart(new RadWizardElement());
            this.Pages = new RadElementOwnerCollection<WizardPage>(this.WizardElement.PagesHost);
        }

        public RadWizardElement WizardElement { get; }

        public RadElementOwnerCollection<WizardPage> Pages { get; }

        public WizardMode Mode
        {
            get { return this.WizardElement.Mode; }
            set { this.WizardElement.Mode = value; }
        }

        public bool EnableAeroStyle { get; set; }

        /// <summary>Setting it shows the page's content panel in the control, in place of the previous one.</summary>
        public WizardPage SelectedPage
        {
            get { return this.selectedPage; }
            set
            {
                // Swapping the docked panel is all that happens here. No SelectedPageChanging or
                // SelectedPageChanged event is raised, as Telerik does, and a page outside Pages
                // or null is accepted.
                if (this.selectedPage?.ContentArea != null)
                {
                    this.Controls.Remove(this.selectedPage.ContentArea);
                }

                this.selectedPage = value;
                if (value?.ContentArea != null)
                {
                    value.ContentArea.Dock = DockStyle.Fill;
                    this.Controls.Add(value.ContentArea);
                }
            }
        }
    }

    /// <summary>The wizard's element: the view of the current mode and the page items.</summary>
    public partial class RadWizardElement : LightVisualElement
    {
        private WizardMode mode = WizardMode.Wizard97;

        public RadWizardElement()
        {
            this.PagesHost = this.AddPart(new LightVisualElement());
            this.View = this.AddPart(new Wizard97View());
        }

        internal LightVisualElement PagesHost { get; }

        public RadWizardViewElement View { get; private set; }

        public WizardMode Mode
        {
            get { return this.mode; }
            set
            {
                if (value == this.mode)
                {
                    return;
                }

                this.mode = value;
                this.Children.Remove(this.View);
                this.View = this.AddPart(value == WizardMode.Aero ? (RadWizardViewElement)new WizardAeroView() : new Wizard97View());
            }
        }
    }

    /// <summary>A wizard view: page header, command area and the welcome and completion images.</summary>
    public abstract partial class RadWizardViewElement : LightVisualElement
    {
        protected RadWizardViewElement()
        {
            this.PageHeaderElement = this.AddPart(new RadWizardViewPageHeaderElement());
            this.WelcomeImageElement = this.AddPart(new LightVisualElement());
            this.CompletionImageElement = this.AddPart(new LightVisualElement());
            this.CommandArea = this.AddPart(this.CreateCommandArea());
        }

        public RadWizardViewPageHeaderElement PageHeaderElement { get; }

        public LightVisualElement WelcomeImageElement { get; }

        public LightVisualElement CompletionImageElement { get; }

        public RadWizardViewCommandAreaElement CommandArea { get; }

        protected virtual RadWizardViewCommandAreaElement CreateCommandArea() => new RadWizardViewCommandAreaElement();
    }

    public partial class Wizard97View : RadWizardViewElement
    {
        protected override RadWizardViewCommandAreaElement CreateCommandArea() => new Wizard97CommandArea();
    }

    public partial class WizardAeroView : RadWizardViewElement
    {
        public WizardAeroView()
        {
            this.TopElement = this.AddPart(new WizardAeroViewTopElement());
        }

        public WizardAeroViewTopElement TopElement { get; }
    }

    public partial class WizardAeroViewTopElement : LightVisualElement
    {
        public WizardAeroViewTopElement()
        {
            this.BackButton = this.AddPart(new RadButtonElement());
        }

        public RadButtonElement BackButton { get; }
    }

    public partial class RadWizardViewPageHeaderElement : LightVisualElement
    {
        public RadWizardViewPageHeaderElement()
        {
            this.IconElement = this.AddPart(new LightVisualElement());
            this.TitleElement = this.AddPart(new LightVisualElement());
            this.HeaderElement = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement IconElement { get; }

        public LightVisualElement TitleElement { get; }

        public LightVisualElement HeaderElement { get; }
    }

    public partial class RadWizardViewCommandAreaElement : LightVisualElement
    {
        public RadWizardViewCommandAreaElement()
        {
            this.HelpButton = this.AddPart(new RadButtonElement());
            this.NextButton = this.AddPart(new RadButtonElement());
            this.FinishButton = this.AddPart(new RadButtonElement());
            this.CancelButton = this.AddPart(new RadButtonElement());
        }

        public RadButtonElement HelpButton { get; }

        public RadButtonElement NextButton { get; }

        public RadButtonElement FinishButton { get; }

        public RadButtonElement CancelButton { get; }
    }

    public partial class Wizard97CommandArea : RadWizardViewCommandAreaElement
    {
        public Wizard97CommandArea()
        {
            this.BackButton = this.AddPart(new RadButtonElement());
        }

        public RadButtonElement BackButton { get; }
    }

    /// <summary>A page of the wizard; its content is a WinForms panel.</summary>
    public partial class WizardPage : LightVisualElement
    {
        public Panel ContentArea { get; set; }
    }

    public partial class WizardWelcomePage : WizardPage
    {
    }

    public partial class WizardCompletionPage : WizardPage
    {
    }
}
