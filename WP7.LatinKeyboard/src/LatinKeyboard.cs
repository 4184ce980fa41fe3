namespace WP7.LatinKeyboard
{
    /// <summary>
    /// Keyboard subclass whose only member here supplies a fixed layout of the 26 lowercase Latin
    /// letters in QWERTY arrangement.
    /// </summary>
    public class LatinKeyboard : WP7.Keyboard.Controls.Keyboard
    {

        /// <summary>
        /// A new context is built on every call, so each caller gets its own mapping list; nothing
        /// is cached or shared between calls.
        /// </summary>
        protected override WP7.Keyboard.KeyboardMapping.KeyboardContext GenerateKeyboardContext()
        {


            // Rows is 3 to match the three distinct first-argument values (0, 1 and 2) used in the
            // mappings below; adding a fourth group would need this raised as well.
            var keyboardContext = new WP7.Keyboard.KeyboardMapping.KeyboardContext
                                    {
                                        Rows = 3
                                    };

            // Group 0 holds ten letters, q through p, added in the left-to-right order of the top
            // QWERTY row; insertion order is the only ordering the mappings carry within a group.
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "q"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "w"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "e"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "r"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "t"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "y"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "u"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "i"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "o"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(0, "p"));
            // Group 1 holds nine letters, a through l, one fewer than the group above.
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "a"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "s"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "d"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "f"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "g"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "h"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "j"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "k"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(1, "l"));
            // Group 2 holds seven letters, z through m, giving 10 + 9 + 7 = 26 mappings with no
            // digits, punctuation or uppercase letters.
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "z"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "x"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "c"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "v"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "b"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "n"));
            keyboardContext.KeyboardMapping.Add(new WP7.Keyboard.KeyboardMapping.KeyMapping(2, "m"));

            // The returned context holds all 26 mappings together with the row count set above.
            return keyboardContext;
        }
    }
}
