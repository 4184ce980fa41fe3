/*
 * Settings page that stores a font size and a copy-paste toggle as strings in isolated application
 * settings. Values are written whenever the user leaves the page and parsed back on arrival, so
 * each visit restores the last saved state. A key that was never saved leaves its control at the
 * markup default.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;

namespace WP7.HebrewKeyboard.Client
{
    public partial class Settings : PhoneApplicationPage
    {

        public Settings()
        {
            InitializeComponent();
        }

        private void FontSizeSlider_ManipulationCompleted(object sender, ManipulationCompletedEventArgs e)
        {
            // The preview label changes size only when the slider manipulation ends, not on every
            // value change.
            lblFontSize.FontSize = FontSizeSlider.Value;
        }

        private void SettingsPage_Loaded(object sender, RoutedEventArgs e)
        {

        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            IsolatedStorageSettings.ApplicationSettings["FontSize"] = FontSizeSlider.Value.ToString();
            IsolatedStorageSettings.ApplicationSettings["CopyPaste"] = tgl_CopyPaste.IsChecked.ToString();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            if (IsolatedStorageSettings.ApplicationSettings.Contains("FontSize"))
            {
                lblFontSize.FontSize = Convert.ToDouble(IsolatedStorageSettings.ApplicationSettings["FontSize"].ToString());
                // Setting the slider from the label keeps both at the stored size. The parse uses
                // the current culture, as the ToString that wrote the value did.
                FontSizeSlider.Value = lblFontSize.FontSize;
            }

            if (IsolatedStorageSettings.ApplicationSettings.Contains("CopyPaste"))
            { 
                tgl_CopyPaste.IsChecked = Convert.ToBoolean(IsolatedStorageSettings.ApplicationSettings["CopyPaste"].ToString());
            }
        }
    }
}
