// What the phone's build tools generate from App.xaml.
using System;
using System.Windows;

namespace WP7.HebrewKeyboard.Client
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/WP7.HebrewKeyboard.Client;component/App.xaml", UriKind.Relative));
        }
    }
}
