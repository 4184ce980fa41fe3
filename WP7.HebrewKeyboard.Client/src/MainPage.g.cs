// What the phone's build tools generate from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using WP7.Keyboard.Controls;

namespace WP7.HebrewKeyboard.Client
{
    public partial class MainPage
    {
        internal StackPanel spAd;
        internal TextBlock txtMessage1;
        internal KeyboardScreenControl Keyboard;
        internal Button btnClear;
        internal TextBox txtMessage;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/WP7.HebrewKeyboard.Client;component/MainPage.xaml", UriKind.Relative));
            spAd = (StackPanel)FindName("spAd");
            txtMessage1 = (TextBlock)FindName("txtMessage1");
            Keyboard = (KeyboardScreenControl)FindName("Keyboard");
            btnClear = (Button)FindName("btnClear");
            txtMessage = (TextBox)FindName("txtMessage");
        }
    }
}
