/*
 * Builds a keyboard from the layout a subclass returns and turns each press into an edit of the
 * attached output. The constructor calls GenerateKeyboardContext before any subclass constructor
 * body has run. It makes one panel per row, adds each key to the row its mapping names in mapping
 * order, then appends a row with space and delete. Each button passes its own text to Press, which
 * edits OutputControl.Text and then raises Clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WP7.Keyboard.KeyboardMapping;

namespace WP7.Keyboard.Controls
{
    /// <summary>
    /// Base control of every layout: one row of key buttons for each row of the layout's context,
    /// then a row with space and delete. A press types into the attached output and raises Clicked.
    /// </summary>
    public abstract class Keyboard : UserControl
    {
        private const string SpaceKey = "space";
        private const string DeleteKey = "del";

        protected Keyboard()
        {
            KeyboardContext context = GenerateKeyboardContext();
            var rows = new StackPanel();
            for (int i = 0; i < context.Rows; i++)
            {
                rows.Children.Add(new StackPanel());
            }
            foreach (KeyMapping key in context.KeyboardMapping)
            {
                // A row outside 0 to Rows-1 stops construction: with Rows 3, a key in row 3
                // throws.
                if (key.Row < 0 || key.Row >= context.Rows)
                {
                    throw new ArgumentOutOfRangeException("KeyboardMapping", "Key \"" + key.Text + "\" is in row " + key.Row + " of " + context.Rows + ".");
                }
                ((StackPanel)rows.Children[key.Row]).Children.Add(CreateKey(key.Text));
            }
            var lastRow = new StackPanel();
            lastRow.Children.Add(CreateKey(SpaceKey));
            lastRow.Children.Add(CreateKey(DeleteKey));
            rows.Children.Add(lastRow);
            Content = rows;
        }

        public event EventHandler Clicked;

        public OutputControl OutputControl { get; set; }

        protected abstract KeyboardContext GenerateKeyboardContext();

        private Button CreateKey(string text)
        {
            var key = new Button { Content = text };
            key.Click += (sender, e) => Press(text);
            return key;
        }

        private void Press(string key)
        {
            // OutputControl must be set before the first press.
            string text = OutputControl.Text;
            // Keys are told apart by their text only, so a layout key with the text "del" or
            // "space" deletes or types a blank. Delete on empty text changes nothing but still
            // raises Clicked.
            if (key == DeleteKey)
            {
                if (text.Length > 0)
                {
                    OutputControl.Text = text.Substring(0, text.Length - 1);
                }
            }
            else
            {
                OutputControl.Text = text + (key == SpaceKey ? " " : key);
            }
            if (Clicked != null)
            {
                Clicked(this, EventArgs.Empty);
            }
        }
    }
}
