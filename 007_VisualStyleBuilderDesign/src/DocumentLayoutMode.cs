/*
 * Lists the layout modes a document editor can be set to.
 */
namespace VisualStyleBuilder.Design
{
    internal enum DocumentLayoutMode
    {
        Flow = 0,
        FlowNoWrap = 1,
        Paged = 2,
    }
}
