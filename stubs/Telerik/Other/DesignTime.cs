// Stand-in for design-time helpers of the control library (Telerik.WinControls.UI and root): a
// site serving an object to a property grid's editors, the tree of an item's visual states, the
// gradient editor for a fill, and the list of controls a designer data class offers for theming.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>A site whose services come from one object: the object itself, or what it provides.</summary>
    public partial class ServiceProviderSite : ISite
    {
        private readonly object provider;

        public ServiceProviderSite(object provider)
        {
            this.provider = provider;
        }

        public IComponent Component => null;
        public IContainer Container => null;
        public bool DesignMode => false;
        public string Name { get; set; }

        public object GetService(Type serviceType)
        {
            if (this.provider is IServiceProvider serviceProvider)
            {
                return serviceProvider.GetService(serviceType);
            }
            return serviceType.IsInstanceOfType(this.provider) ? this.provider : null;
        }
    }

    /// <summary>A visual state and the states that can follow it.</summary>
    public partial class StateDescriptionNode
    {
        public const char StateSeparator = '.';

        public StateDescriptionNode(string stateName)
        {
            this.StateName = stateName;
        }

        public string StateName { get; }
        public List<StateDescriptionNode> Nodes { get; } = new List<StateDescriptionNode>();

        /// <summary>This state's name, then every path of states below it, names joined by the separator.</summary>
        public IEnumerable<string> GetStatesEnumerator()
        {
            yield return this.StateName;
            foreach (string path in this.GetPaths(string.Empty))
            {
                yield return path;
            }
        }

        private IEnumerable<string> GetPaths(string prefix)
        {
            foreach (StateDescriptionNode child in this.Nodes)
            {
                string path = prefix.Length == 0 ? child.StateName : prefix + StateSeparator + child.StateName;
                yield return path;
                foreach (string deeper in child.GetPaths(path))
                {
                    yield return deeper;
                }
            }
        }
    }

    /// <summary>A preview control and the element whose styles it shows.</summary>
    public partial class ControlStyleBuilderInfo
    {
        public ControlStyleBuilderInfo(RadControl previewControl, RadElement stylePreviewRoot)
        {
            this.PreviewControl = previewControl;
            this.StylePreviewRoot = stylePreviewRoot;
        }

        public RadControl PreviewControl { get; }
        public RadElement StylePreviewRoot { get; }
    }

    public partial class ControlStyleBuilderInfoList : List<ControlStyleBuilderInfo> { }
}

namespace Telerik.WinControls
{
    /// <summary>Says which controls a designer shows to theme a control type.</summary>
    public abstract partial class RadControlDesignTimeData
    {
        public abstract UI.ControlStyleBuilderInfoList GetThemeDesignedControls(Control previewSurface);
    }

    /// <summary>Edits a fill: one color box per gradient color and the gradient style.</summary>
    public partial class GradientEditorControl : UserControl
    {
        private readonly ColorBox[] colorBoxes = new ColorBox[4];
        private readonly ComboBox styleBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };

        public GradientEditorControl()
        {
            this.Fill = new FillPrimitive();
            FlowLayoutPanel colors = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            for (int i = 0; i < this.colorBoxes.Length; i++)
            {
                int index = i;
                this.colorBoxes[i] = new ColorBox { Size = new Size(40, 20), BorderStyle = BorderStyle.FixedSingle };
                this.colorBoxes[i].ColorChanged += (sender, args) => this.OnColorChanged(index, args.SelectedColor);
                colors.Controls.Add(this.colorBoxes[i]);
            }
            this.styleBox.Items.AddRange(new object[] { GradientStyles.Solid, GradientStyles.Linear });
            this.styleBox.SelectedIndexChanged += (sender, args) =>
            {
                if (!this.IsLoading && this.styleBox.SelectedItem != null)
                {
                    this.Fill.GradientStyle = (GradientStyles)this.styleBox.SelectedItem;
                }
            };
            this.Controls.Add(colors);
            this.Controls.Add(this.styleBox);
            this.Initialize();
        }

        /// <summary>The fill being edited.</summary>
        public FillPrimitive Fill { get; }

        /// <summary>True while the editor shows the fill's values, so its own change handlers stay quiet.</summary>
        public bool IsLoading { get; private set; }

        /// <summary>Shows the fill's present values in the editor.</summary>
        public void Initialize()
        {
            this.IsLoading = true;
            try
            {
                Color[] colors = { this.Fill.BackColor, this.Fill.BackColor2, this.Fill.BackColor3, this.Fill.BackColor4 };
                for (int i = 0; i < colors.Length; i++)
                {
                    this.colorBoxes[i].BackColor = colors[i].IsEmpty ? SystemColors.Control : colors[i];
                }
                this.styleBox.SelectedItem = this.Fill.GradientStyle;
            }
            finally
            {
                this.IsLoading = false;
            }
        }

        private void OnColorChanged(int index, Color color)
        {
            if (this.IsLoading)
            {
                return;
            }
            RadProperty property = index == 0 ? VisualElement.BackColorProperty
                : index == 1 ? FillPrimitive.BackColor2Property
                : index == 2 ? FillPrimitive.BackColor3Property
                : FillPrimitive.BackColor4Property;
            this.Fill.SetValue(property, color);
        }
    }
}
