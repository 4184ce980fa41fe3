// What the phone's build tools generate from About.xaml.
using System;
using System.Windows;
using System.Windows.Controls;

namespace WP7.HebrewKeyboard.Client
{
    public partial class About
    {
        internal HyperlinkButton lnkSupport;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/WP7.HebrewKeyboard.Client;component/About.xaml", UriKind.Relative));
            lnkSupport = (HyperlinkButton)FindName("lnkSupport");
        }
    }
}
