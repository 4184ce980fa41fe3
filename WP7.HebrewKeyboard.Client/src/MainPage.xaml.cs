/*
 * Hosts a text-entry page around an on-screen keyboard control, showing what is typed in two text
 * boxes after RTL reversal for right-to-left display. The CopyPaste setting decides which of the
 * two boxes is visible. Each keyboard click, and the page load, rebuilds both boxes from the
 * keyboard's output and recolours them by theme and setting. Leaving the page saves the output
 * under "msg", and loading restores it. For trial licences, checked through a cached "dat" flag,
 * the page adds an ad control and sets its location from the first geolocation fix. App-bar
 * handlers pass the text to MultimediaUtility or swap the keyboard layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Device.Location;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Advertising.Mobile.UI;
using System.IO.IsolatedStorage;
using WP7.Keyboard;
using WP7.LatinKeyboard;
using Microsoft.Phone.Tasks;

namespace WP7.HebrewKeyboard.Client
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Created and started only on the trial path; it is stopped after its first position
        /// change.
        /// </summary>
        private GeoCoordinateWatcher gcw;
        private AdControl adControl;
        private string AppID = "YOUR_AD_APPLICATION_ID";
        private string AdUnitID = "YOUR_AD_UNIT_ID";
        /// <summary>
        /// The keyboard the hosting control starts with, captured in the constructor;
        /// ChangeKeyboardButtonClick compares against this reference to tell which layout is
        /// showing.
        /// </summary>
        private WP7.Keyboard.Controls.Keyboard heKeyboard;
        private WP7.Keyboard.Controls.Keyboard latinKeyboard;

        private string txtSelection = String.Empty; // is used to hold the copied text 
        #region CTOR

        public MainPage()
        {
            InitializeComponent();
            latinKeyboard = new WP7.LatinKeyboard.LatinKeyboard();
            // Both keyboards share one Clicked handler, so the mirrored text boxes are refreshed
            // whichever layout is active.
            heKeyboard = this.Keyboard.Keyboard;
            heKeyboard.Clicked += Keyboard_Clicked;
            latinKeyboard.Clicked += Keyboard_Clicked;

            this.OrientationChanged += new EventHandler<OrientationChangedEventArgs>(delegate(object s, OrientationChangedEventArgs e)
            {
                if (e.Orientation == PageOrientation.Landscape || e.Orientation == PageOrientation.LandscapeLeft || e.Orientation == PageOrientation.LandscapeRight)
                {
                    // Landscape widths of 656 replace the portrait 480 so the ad area and both
                    // text boxes span the wider screen; the text boxes also shrink to 81 high to
                    // leave room for the keyboard.
                    this.spAd.Height = 80;
                    this.spAd.Width = 656;
                    this.spAd.VerticalAlignment = VerticalAlignment.Top;
                    
                    // Only the portrait branch sets btnClear's margin, so in landscape the button
                    // keeps whatever margin it last had.
                    this.btnClear.HorizontalAlignment = HorizontalAlignment.Left;
                    this.btnClear.VerticalAlignment = VerticalAlignment.Top;
                    this.txtMessage.HorizontalAlignment = HorizontalAlignment.Left;
                    this.txtMessage.Height = 81;
                    this.txtMessage.Width = 656;
                    this.txtMessage.VerticalAlignment = VerticalAlignment.Top;
                    this.txtMessage.Margin = new Thickness(0, 86, 0, 0);
                    this.txtMessage1.HorizontalAlignment = HorizontalAlignment.Left;
                    this.txtMessage1.Height = 81;
                    this.txtMessage1.Width = 656;
                    this.txtMessage1.VerticalAlignment = VerticalAlignment.Top;
                    this.txtMessage1.Margin = new Thickness(0, 86, 0, 0);
                    this.heKeyboard.Width = 650;
                }
                else
                {
                    this.spAd.Height = 80;
                    this.spAd.Width = 480;
                    this.spAd.VerticalAlignment = VerticalAlignment.Top;

                    this.btnClear.HorizontalAlignment = HorizontalAlignment.Left;
                    this.btnClear.VerticalAlignment = VerticalAlignment.Top;
                     this.btnClear.Margin = new Thickness(-21, 337, 0, 0);
                     this.txtMessage.HorizontalAlignment = HorizontalAlignment.Left;
                    this.txtMessage.VerticalAlignment = VerticalAlignment.Top;
                    this.txtMessage.Margin = new Thickness(0, 86, 0, 0);
                     this.txtMessage.Width = 480;
                    this.txtMessage.Height = 270;
                     this.txtMessage1.HorizontalAlignment = HorizontalAlignment.Left;
                    this.txtMessage1.VerticalAlignment = VerticalAlignment.Top;
                    this.txtMessage1.Margin = new Thickness(0, 86, 0, 0);
                    this.txtMessage1.Width = 480;
                    this.txtMessage1.Height = 270;
                    this.heKeyboard.Width = 465;
                }
            });
            // Seeds CopyPaste as the string "true" on first run, so later direct reads of this key
            // in Loaded and Keyboard_Clicked find it present; it is always parsed back with
            // Convert.ToBoolean.
            if (!IsolatedStorageSettings.ApplicationSettings.Contains("CopyPaste"))
            {
                IsolatedStorageSettings.ApplicationSettings["CopyPaste"] = "true";
            }

        }
        #endregion

        #region Event Handlers

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {

            // Restores the text saved by OnNavigatedFrom, writing it into the keyboard output
            // first and deriving both reversed boxes from it.
            if (IsolatedStorageSettings.ApplicationSettings.Contains("msg"))
            {
                string s = IsolatedStorageSettings.ApplicationSettings["msg"].ToString();
                if (s != null)
                {
                    this.Keyboard.OutputControl.Text = s;
                    txtMessage.Text = RTL.ReverseLengthyMultilineText(this.Keyboard.OutputControl.Text, true, false, false);
                    this.txtMessage1.Text = RTL.ReverseLengthyMultilineText(this.Keyboard.OutputControl.Text, true, false, false);
                    // Every branch paints txtMessage black; txtMessage1 turns white only with a
                    // dark theme and CopyPaste off, which is the case where txtMessage1 is the
                    // visible box.
                    if (IsDarkTheme() && !Convert.ToBoolean(IsolatedStorageSettings.ApplicationSettings["CopyPaste"].ToString()))
                    {
                        txtMessage.Foreground = new SolidColorBrush(Colors.Black);
                        txtMessage1.Foreground = new SolidColorBrush(Colors.White);
                    }
                    else if (!IsDarkTheme() && !Convert.ToBoolean(IsolatedStorageSettings.ApplicationSettings["CopyPaste"].ToString()))
                    {
                        txtMessage.Foreground = new SolidColorBrush(Colors.Black);
                        txtMessage1.Foreground = new SolidColorBrush(Colors.Black);

                    }
                    else
                    {
                        txtMessage.Foreground = new SolidColorBrush(Colors.Black);
                        txtMessage1.Foreground = new SolidColorBrush(Colors.Black);
                    }
                }
            }
        }
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Ads and the location watcher are created only for trial licences. In the paid branch
            // adControl stays null, and the Unloaded handler meets that null.
            if (CheckIsTrial()) //if its a trial then only shows ad
            {
                adControl = new AdControl(AppID, AdUnitID, AdModel.Contextual, true);
                adControl.Width = 480;
                adControl.Height = 80;
                AdControl.TestMode = false;
                spAd.Children.Add(adControl);
                gcw = new GeoCoordinateWatcher();
                gcw.PositionChanged += gcw_PositionChanged;
                gcw.Start();
            }
            else
            {
                // On a paid licence the first menu item is removed only while more than two exist,
                // so with three items the first visit leaves two and later visits remove nothing.
                spAd.Margin = new Thickness(533, 64, 0, 0);
                if (this.ApplicationBar.MenuItems.Count > 2)
                {
                    this.ApplicationBar.MenuItems.RemoveAt(0);
                }
            }
            // FontSize is stored as a string and applied to both boxes, so switching boxes keeps
            // the same size.
            if (IsolatedStorageSettings.ApplicationSettings.Contains("FontSize"))
            {
                this.txtMessage.FontSize = Convert.ToDouble(IsolatedStorageSettings.ApplicationSettings["FontSize"].ToString());
                this.txtMessage1.FontSize = Convert.ToDouble(IsolatedStorageSettings.ApplicationSettings["FontSize"].ToString());
            }
            Keyboard.Focus();
            // The Unloaded handler removes itself after running, so each navigation here re-adds
            // it.
            this.Unloaded += new RoutedEventHandler(AdControlPage_Unloaded);

            // Enable Copy Paste Feature on wmppv7
            if (IsolatedStorageSettings.ApplicationSettings.Contains("CopyPaste"))
            {
                // CopyPaste true shows txtMessage and hides txtMessage1; false does the reverse,
                // so exactly one box is visible.
                if (Convert.ToBoolean(IsolatedStorageSettings.ApplicationSettings["CopyPaste"].ToString()))
                {
                    this.txtMessage.Visibility = System.Windows.Visibility.Visible;
                    this.txtMessage1.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.txtMessage.Visibility = System.Windows.Visibility.Collapsed;
                    this.txtMessage1.Visibility = System.Windows.Visibility.Visible;
                }
            }


            base.OnNavigatedTo(e);
        }
        void AdControlPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing the ad from the panel before dropping the reference detaches it from the
            // visual tree; Contains guards the paid path where nothing was added.
            if (this.spAd.Children.Contains(this.adControl))
            {
                this.spAd.Children.Remove(this.adControl);
            }
            this.Unloaded -= new RoutedEventHandler(AdControlPage_Unloaded);
            this.adControl = null;
        }

        void gcw_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            // The watcher is stopped on the first fix, so the ad location is set once per start
            // rather than on every movement.
            this.gcw.Stop();
            this.adControl.Location = new Location(e.Position.Location.Latitude,
                e.Position.Location.Longitude);
        }
        private void EmailButtonClick(object sender, EventArgs e)
        {
            MultimediaUtility.SendEmail(this.Keyboard.OutputControl.Text);
        }
        private void BingSearchButtonClick(object sender, EventArgs e)
        {
            MultimediaUtility.BingSearch(this.Keyboard.OutputControl.Text);
        }

        private void SmsButtonClick(object sender, EventArgs e)
        {
            MultimediaUtility.SendSms(this.Keyboard.OutputControl.Text);
        }
        private void ChangeKeyboardButtonClick(object sender, EventArgs e)
        {
            ApplicationBarIconButton btn = sender as ApplicationBarIconButton;
            if (btn == null)
            {
                return;
            }
            // Reference equality on the hosted keyboard decides the direction: the Hebrew instance
            // swaps to the Latin one, anything else swaps back to the Hebrew one, and the button
            // caption is updated to match.
            if (Object.ReferenceEquals(this.heKeyboard, this.Keyboard.Keyboard))
            {
                this.Keyboard.Keyboard = latinKeyboard;
                btn.Text = "ar";
            }
            else
            {
                this.Keyboard.Keyboard = this.heKeyboard;
                btn.Text = "en";
            }
        }

        // update reversed message
        private void Keyboard_Clicked(object sender, EventArgs e)
        {
            txtMessage.Text = RTL.ReverseLengthyMultilineText(this.Keyboard.OutputControl.Text, true, false, false);
            this.txtMessage1.Text = RTL.ReverseLengthyMultilineText(this.Keyboard.OutputControl.Text, true, false, false);
            if (IsDarkTheme() && !Convert.ToBoolean(IsolatedStorageSettings.ApplicationSettings["CopyPaste"].ToString()))
            {
                txtMessage.Foreground = new SolidColorBrush(Colors.Black);
                txtMessage1.Foreground = new SolidColorBrush(Colors.White);
            }
            else if (!IsDarkTheme() && !Convert.ToBoolean(IsolatedStorageSettings.ApplicationSettings["CopyPaste"].ToString()))
            {
                txtMessage.Foreground = new SolidColorBrush(Colors.Black);
                txtMessage1.Foreground = new SolidColorBrush(Colors.Black);

            }
            else
            {
                txtMessage.Foreground = new SolidColorBrush(Colors.Black);
                txtMessage1.Foreground = new SolidColorBrush(Colors.Black);
            }
        }


        #endregion

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            this.txtMessage.Text = "";
            this.txtMessage1.Text = "";
            // Clearing the keyboard output as well as both boxes keeps the next click from
            // restoring the old text.
            this.Keyboard.OutputControl.Clear();
        }
        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/About.xaml", UriKind.Relative));
        }
        public static bool IsDarkTheme()
        {
            // The PhoneDarkThemeVisibility resource is Visible under the dark theme and Collapsed
            // under the light one.
            return Visibility.Visible ==
                (Visibility)Application.Current.Resources["PhoneDarkThemeVisibility"];
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Saved on every navigation away, including to About and Settings, so
            // PhoneApplicationPage_Loaded can restore it on return.
            IsolatedStorageSettings.ApplicationSettings["msg"] = this.Keyboard.OutputControl.Text;
        }

        private void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Settings.xaml", UriKind.Relative));
        }
        private void BuyBarMenuItem_Click(object sender, EventArgs e)
        {
            MarketplaceDetailTask detailtask = new MarketplaceDetailTask();
            detailtask.Show();
        }

        private bool CheckIsTrial()
        {
            // Trial is the default until a licence check says otherwise.
            bool isTrial = true;
            // A cached "false" (paid) leads to a fresh licence query whose result is returned
            // uncached; if that query throws, paid is assumed. A cached "true" or no cache falls
            // through to the query below.
            if (IsolatedStorageSettings.ApplicationSettings.Contains("dat")) //save a cache bit in isolated storage the first time a check is made. 
            {
                isTrial = Convert.ToBoolean(IsolatedStorageSettings.ApplicationSettings["dat"].ToString());
                if (!isTrial)
                {
                    try
                    {
                        Microsoft.Phone.Marketplace.LicenseInformation lic = new Microsoft.Phone.Marketplace.LicenseInformation();
                        isTrial = lic.IsTrial();
                        return isTrial;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            // Queries the licence and caches the result as a string; if the query throws, trial is
            // assumed and nothing is cached.
            try
            {
                Microsoft.Phone.Marketplace.LicenseInformation lic = new Microsoft.Phone.Marketplace.LicenseInformation();
                isTrial = lic.IsTrial();
                if (isTrial)
                    IsolatedStorageSettings.ApplicationSettings["dat"] = "true";
                else
                    IsolatedStorageSettings.ApplicationSettings["dat"] = "false";
            }
            catch
            {
                return true;
            }
            return isTrial;
        }

        private void txtMessage_KeyUp(object sender, RoutedEventArgs e)
        {
            // The shown text is reversed back into typed order. Each '\r' becomes a space, because
            // the reversal adds '\r' after every line.
            this.Keyboard.OutputControl.Text = RTL.ReverseLengthyMultilineText(txtMessage.Text.Replace('\r', ' '), true, false, false);

        }
    }
}
