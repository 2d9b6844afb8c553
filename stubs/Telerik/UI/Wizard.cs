// Stand-in for the wizard types of the Telerik.WinControls.UI namespace: plain WinForms-based
// controls and element classes with the members the theme designer (007) calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Enumerations;
using Telerik.Charting;
using Telerik.WinControls.UI.ConversationalUI;
using Telerik.WinControls.UI.Sparkline;
using Telerik.WinControls.UI.TaskBoard;
using Telerik.WinControls.UI.TreeMap;

namespace Telerik.WinControls.UI
{
public partial class RadWizard : RadControl {
    public RadWizard() { SelectedPage = AddPart(new WizardWelcomePage()); WizardElement = AddPart(new RadWizardElement()); }
    public bool EnableAeroStyle { get; set; }
    public WizardMode Mode { get; set; }
    public RadCollection<WizardPage> Pages { get; } = new RadCollection<WizardPage>();
    public WizardWelcomePage SelectedPage { get; set; }
    public RadWizardElement WizardElement { get; set; }
}

public partial class RadWizardElement : LightVisualElement {
    public RadWizardElement() { View = AddPart(new RadWizardViewElement()); }
    public RadWizardViewElement View { get; set; }
}

public partial class RadWizardViewCommandAreaElement : LightVisualElement {
    public RadWizardViewCommandAreaElement() { CancelButton = AddPart(new RadButtonElement()); FinishButton = AddPart(new RadButtonElement()); HelpButton = AddPart(new RadButtonElement()); NextButton = AddPart(new RadButtonElement()); }
    public RadButtonElement CancelButton { get; set; }
    public RadButtonElement FinishButton { get; set; }
    public RadButtonElement HelpButton { get; set; }
    public RadButtonElement NextButton { get; set; }
}

public partial class RadWizardViewElement : LightVisualElement {
    public RadWizardViewElement() { CommandArea = AddPart(new RadWizardViewCommandAreaElement()); CompletionImageElement = AddPart(new LightVisualElement()); PageHeaderElement = AddPart(new RadWizardViewPageHeaderElement()); WelcomeImageElement = AddPart(new LightVisualElement()); }
    public RadWizardViewCommandAreaElement CommandArea { get; set; }
    public LightVisualElement CompletionImageElement { get; set; }
    public RadWizardViewPageHeaderElement PageHeaderElement { get; set; }
    public LightVisualElement WelcomeImageElement { get; set; }
}

public partial class RadWizardViewPageHeaderElement : LightVisualElement {
    public RadWizardViewPageHeaderElement() { HeaderElement = AddPart(new LightVisualElement()); IconElement = AddPart(new LightVisualElement()); TitleElement = AddPart(new LightVisualElement()); }
    public LightVisualElement HeaderElement { get; set; }
    public LightVisualElement IconElement { get; set; }
    public LightVisualElement TitleElement { get; set; }
}

public partial class Wizard97CommandArea : RadWizardViewCommandAreaElement {
    public Wizard97CommandArea() { BackButton = AddPart(new RadButtonElement()); }
    public RadButtonElement BackButton { get; set; }
}

public partial class Wizard97View : RadWizardViewElement {
}

public partial class WizardAeroView : RadWizardViewElement {
    public WizardAeroView() { TopElement = AddPart(new WizardAeroViewTopElement()); }
    public WizardAeroViewTopElement TopElement { get; set; }
}

public partial class WizardAeroViewTopElement : LightVisualElement {
    public WizardAeroViewTopElement() { BackButton = AddPart(new RadButtonElement()); }
    public RadButtonElement BackButton { get; set; }
}

public partial class WizardCompletionPage : WizardPage {
}

public enum WizardMode { Aero, Wizard97 }

public partial class WizardPage : LightVisualElement {
    public Panel ContentArea { get; set; }
}

public partial class WizardWelcomePage : WizardPage {
}
}
