// What the phone's build tools generate from Settings.xaml.
using System;
using System.Windows;
using System.Windows.Controls;

namespace WP7.HebrewKeyboard.Client
{
    public partial class Settings
    {
        internal TextBlock lblFontSize;
        internal Slider FontSizeSlider;
        internal CheckBox tgl_CopyPaste;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/WP7.HebrewKeyboard.Client;component/Settings.xaml", UriKind.Relative));
            lblFontSize = (TextBlock)FindName("lblFontSize");
            FontSizeSlider = (Slider)FindName("FontSizeSlider");
            tgl_CopyPaste = (CheckBox)FindName("tgl_CopyPaste");
        }
    }
}
