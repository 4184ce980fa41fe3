/*
 * Builds the on-screen key layout for a keyboard control by overriding the base keyboard's context
 * factory. It fills a fresh context with four rows of Arabic-script letters and punctuation,
 * tagging each key with its row index. All key data lives in this one method.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WP7.Keyboard.Controls;
using WP7.Keyboard.KeyboardMapping;

namespace WP7.HebrewKeyboard
{
    public class HebrewKeyboard : WP7.Keyboard.Controls.Keyboard
    {

        /// <summary>
        /// Creates a new context on every call and returns it fully populated, so no state is
        /// shared between calls.
        /// </summary>
        protected override KeyboardContext GenerateKeyboardContext()
        {
            KeyboardContext keyboardContext = new KeyboardContext();
            // Must cover the row indices used below (0 to 3); a mapping with index 4 would fall
            // outside this count.
            keyboardContext.Rows = 4;

            // Row 0 is the widest row with twelve letters; rows 1, 2 and 3 hold eleven, ten and
            // six keys.
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "ض"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "ص"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "ث"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "ق"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "ف"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "غ"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "ع"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "ه"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "خ"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "ح"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "ج"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(0, "د"));

            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "ش"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "س"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "ي"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "ب"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "ل"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "ا"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "ت"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "ن"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "م"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "ك"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(1, "ط"));

            keyboardContext.KeyboardMapping.Add(new KeyMapping(2, "ئ"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(2, "ء"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(2, "ؤ"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(2, "ر"));
            // This key's text is two characters, lam followed by alef, so one key can emit a
            // multi-character string.
            keyboardContext.KeyboardMapping.Add(new KeyMapping(2, "لا"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(2, "ى"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(2, "ة"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(2, "و"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(2, "ز"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(2, "ظ"));

            // Row 3 holds punctuation only, six keys in all.
            keyboardContext.KeyboardMapping.Add(new KeyMapping(3, "?"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(3, ","));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(3, "."));
            // The escaped quote puts a single double-quote character on the key.
            keyboardContext.KeyboardMapping.Add(new KeyMapping(3, "\""));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(3, "!"));
            keyboardContext.KeyboardMapping.Add(new KeyMapping(3, "'"));


            // The context now holds 39 mappings in total.
            return keyboardContext;
        }
    }
}
