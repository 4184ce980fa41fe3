using System.Windows.Controls;

namespace WP7.Keyboard.Controls
{
    /// <summary>
    /// Holds what the keyboard types, in logical (typed) order.
    /// </summary>
    public class OutputControl : TextBlock
    {
        public void Clear()
        {
            Text = string.Empty;
        }
    }
}
