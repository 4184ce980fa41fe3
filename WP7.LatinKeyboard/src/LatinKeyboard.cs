namespace WP7.LatinKeyboard
{
    /// <summary>
    /// Latin-letter layout on the shared keyboard control; this class only supplies the key
    /// mapping, the base control draws the keys and handles input.
    /// </summary>
    public class LatinKeyboard : WP7.Keyboard.Controls.Keyboard
    {

        /// <summary>
        /// Builds a new context on every call, with 26 keys over three rows: 10, 9 and 7.
        /// </summary>
        protected override WP7.Keyboard.KeyboardMapping.KeyboardContext GenerateKeyboardContext()
        {


            var latinKeyboard = new global::WP7.Keyboard.KeyboardMapping.KeyboardContext
                                    {
                                        // Each mapping's first argument is a zero-based row index,
                                        // so every index used below must be less than this count;
                                        // adding a fourth row means raising it to 4.
                                        Rows = 3
                                    };

            // Keys are added in left-to-right order within each row, so reordering these lines
            // reorders the keys on screen.
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "q"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "w"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "e"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "r"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "t"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "y"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "u"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "i"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "o"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "p"));
            // Row 1 holds 9 keys, one fewer than row 0.
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "a"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "s"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "d"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "f"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "g"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "h"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "j"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "k"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "l"));
            // Row 2 holds 7 keys, z through m.
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "z"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "x"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "c"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "v"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "b"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "n"));
            latinKeyboard.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "m"));

            return latinKeyboard;
        }
    }
}
