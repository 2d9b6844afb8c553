/*
 * Defines one rule applied to an XmlTheme with a context, returning an int.
 */
namespace VisualStyleBuilder.Design
{
    public interface IThemeBatchTransformationRule
    {
        int Apply(Telerik.WinControls.XmlTheme theme, ThemeBatchTransformationContext context);
    }
}
