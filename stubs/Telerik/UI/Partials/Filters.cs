// Stand-in for the property filters and the syntax editor's tagger registry of
// Telerik.WinControls.UI: a filter passes the properties it lists (the appearance, layout and
// behaviour filters list the element properties of that kind); taggers are kept by tag type.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Telerik.WinForms.SyntaxEditor.Core.Tagging;
using Telerik.WinForms.SyntaxEditor.Core.Text;

namespace Telerik.WinControls.UI
{
    /// <summary>Passes the properties it was made with; the appearance, layout and behaviour filters list the element properties of that kind.</summary>
    public partial class PropertyFilter
    {
        public PropertyFilter(RadProperty[] properties)
        {
            this.Properties = properties;
        }

        public static PropertyFilter AppearanceFilter { get; } = new PropertyFilter(new[]
        {
            VisualElement.BackColorProperty, VisualElement.ForeColorProperty, VisualElement.FontProperty, VisualElement.OpacityProperty,
            VisualElement.SmoothingModeProperty, RadElement.ShapeProperty, RadElement.BackgroundShapeProperty,
            LightVisualElement.BackColor2Property, LightVisualElement.BackColor3Property, LightVisualElement.BackColor4Property,
            LightVisualElement.GradientStyleProperty, LightVisualElement.BorderColorProperty, LightVisualElement.DrawFillProperty,
            LightVisualElement.DrawBorderProperty, LightVisualElement.ImageProperty,
        });

        public static PropertyFilter LayoutFilter { get; } = new PropertyFilter(new[]
        {
            RadElement.MarginProperty, RadElement.PaddingProperty, RadElement.MinSizeProperty, RadElement.MaxSizeProperty,
            RadElement.PositionOffsetProperty, RadElement.AlignmentProperty, RadElement.AutoSizeProperty, RadElement.AutoSizeModeProperty,
            RadElement.StretchHorizontallyProperty, RadElement.StretchVerticallyProperty, RadElement.AngleTransformProperty,
            RadElement.ScaleTransformProperty, LightVisualElement.TextAlignmentProperty, LightVisualElement.ImageAlignmentProperty,
            LightVisualElement.TextImageRelationProperty,
        });

        public static PropertyFilter BehaviorFilter { get; } = new PropertyFilter(new[]
        {
            RadElement.EnabledProperty, RadElement.VisibilityProperty, LightVisualElement.DrawTextProperty,
        });
    }

    /// <summary>The taggers a syntax editor runs, by the kind of tag they put.</summary>
    public partial class TaggersRegistry
    {
        private readonly Dictionary<Type, List<object>> taggers = new Dictionary<Type, List<object>>();

        public void RegisterTagger<T>(ITagger<T> tagger) where T : ITag
        {
            List<object> list;
            if (!this.taggers.TryGetValue(typeof(T), out list))
            {
                this.taggers[typeof(T)] = list = new List<object>();
            }

            list.Add(tagger);
        }

        public IEnumerable<ITagger<T>> GetTaggers<T>() where T : ITag
        {
            List<object> list;
            return this.taggers.TryGetValue(typeof(T), out list) ? list.Cast<ITagger<T>>() : Enumerable.Empty<ITagger<T>>();
        }
    }

    public partial class RadSyntaxEditor : RadControl
    {
        public RadSyntaxEditor()
        {
            this.SyntaxEditorElement = this.AddPart(new RadSyntaxEditorElement());
        }

        public RadSyntaxEditorElement SyntaxEditorElement { get; }

        public TaggersRegistry TaggersRegistry => this.SyntaxEditorElement.TaggersRegistry;
    }

    /// <summary>The editor: its document, its taggers, and the line-number and folding margins.</summary>
    public partial class RadSyntaxEditorElement : LightVisualElement
    {
        public RadSyntaxEditorElement()
        {
            this.AddPart(new Telerik.WinForms.Controls.SyntaxEditor.UI.Margins.LineNumberMargin());
            this.AddPart(new Telerik.WinForms.Controls.SyntaxEditor.UI.Margins.FoldingMargin());
        }

        public TextDocument Document { get; set; }

        public TaggersRegistry TaggersRegistry { get; } = new TaggersRegistry();
    }
}
