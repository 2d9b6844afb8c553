namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Generic ListBox entry abstract class
    /// </summary>
    public abstract class ListBoxEntry
    {
        /// <summary>
        /// Get or set item selected value
        /// </summary>
        public bool selected = true;
    }
}
