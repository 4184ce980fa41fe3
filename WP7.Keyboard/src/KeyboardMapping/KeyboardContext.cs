using System.Collections.Generic;

namespace WP7.Keyboard.KeyboardMapping
{
    /// <summary>
    /// A layout: how many rows it has and its keys, in the order they stand within each row.
    /// </summary>
    public class KeyboardContext
    {
        public KeyboardContext()
        {
            KeyboardMapping = new List<KeyMapping>();
        }

        public int Rows { get; set; }

        public List<KeyMapping> KeyboardMapping { get; private set; }
    }
}
