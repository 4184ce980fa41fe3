namespace WP7.Keyboard.KeyboardMapping
{
    /// <summary>
    /// One key of a layout: the zero-based row it stands in and the text that a press types.
    /// </summary>
    public class KeyMapping
    {
        public KeyMapping(int row, string text)
        {
            Row = row;
            Text = text;
        }

        public int Row { get; private set; }

        public string Text { get; private set; }
    }
}
