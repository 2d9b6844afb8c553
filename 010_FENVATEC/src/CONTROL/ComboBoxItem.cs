/*
 * Pairs a display string with an arbitrary value object; Display starts empty and Value starts
 * null until set.
 */
using System.Windows.Forms;

namespace FENVATEC.CONTROL
{
    public class ComboBoxItem
    {
        public string Display { get; set; } = string.Empty;
        public object Value { get; set; } = null;

        public ComboBoxItem() { }
        public ComboBoxItem(string display, object value)
        {
            Display = display;
            Value = value;
        }
    }

}
