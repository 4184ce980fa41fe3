using System.Windows.Controls;

namespace WP7.Keyboard.Controls
{
    /// <summary>
    /// The output and the keyboard below it. Starts with the Arabic layout; a keyboard that is set
    /// is shown in place of the last one and types into the same output.
    /// </summary>
    public class KeyboardScreenControl : UserControl
    {
        private readonly StackPanel panel = new StackPanel();
        private Keyboard keyboard;

        public KeyboardScreenControl()
        {
            OutputControl = new OutputControl();
            panel.Children.Add(OutputControl);
            Content = panel;
            Keyboard = new WP7.HebrewKeyboard.HebrewKeyboard();
        }

        public OutputControl OutputControl { get; private set; }

        public Keyboard Keyboard
        {
            get { return keyboard; }
            set
            {
                panel.Children.Remove(keyboard);
                keyboard = value;
                keyboard.OutputControl = OutputControl;
                panel.Children.Add(keyboard);
            }
        }
    }
}
