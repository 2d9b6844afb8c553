// Stand-in for the control library's RadForm (Telerik.WinControls.UI): a plain WinForms form
// that carries a theme name, as the designer's forms use it.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadForm : Form
    {
        [DefaultValue("")]
        public string ThemeName { get; set; } = string.Empty;

        public virtual string ThemeClassName
        {
            get { return this.GetType().FullName; }
            set { }
        }
    }
}
