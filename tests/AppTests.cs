/*
 * Drives the keyboard app end to end through a Host that takes commands, then checks page
 * controls, saved settings and the task lines the app prints to the console. Each test points
 * XDG_DATA_HOME at a new temp folder, which Dispose deletes, and captures console output in a
 * StringWriter so screens and launched tasks can be searched as text. Start supplies any later
 * prompt answers as standard input before creating the Host. Do then replays commands such as tap,
 * back, rotate, slide and key in order. Tests run one at a time because they change process-wide
 * state: environment variables, console streams, LicenseInformation.Paid and Application.Current
 * resources.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Advertising.Mobile.UI;
using Microsoft.Phone.Marketplace;
using PhoneHost;
using WP7.HebrewKeyboard.Client;
using WP7.Keyboard.Controls;
using WP7.Keyboard.KeyboardMapping;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WP7.HebrewKeyboard.Tests
{
    // Each test starts the app as the phone host does, with its own settings folder.
    public sealed class AppTests : IDisposable
    {
        /// <summary>
        /// A GUID name keeps each test's data folder distinct from every other run.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly StringWriter output = new StringWriter();

        public AppTests()
        {
            // Set in the constructor so it is already in place when Start creates the Host.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            Console.SetOut(output);
        }

        public void Dispose()
        {
            // Paid is static, so it is reset here; otherwise a paid test would carry over into
            // trial tests that run after it.
            LicenseInformation.Paid = false;
            Environment.SetEnvironmentVariable("PHONE_LOCATION", null);
            // The data folder is deleted recursively, with any settings written during the test.
            if (Directory.Exists(data)) Directory.Delete(data, true);
        }

        /// <summary>
        /// Each argument becomes one line of standard input, for prompts the app shows later. For
        /// example, the SMS test supplies a phone number and then an empty line.
        /// </summary>
        private static Host Start(params string[] input)
        {
            Console.SetIn(new StringReader(string.Join("\n", input)));
            return new Host();
        }

        private static void Do(Host host, params string[] commands)
        {
            foreach (string command in commands) host.Do(command);
        }

        /// <summary>
        /// Looks up a named control on the current page and casts it to T; a name of the wrong type
        /// throws on the cast.
        /// </summary>
        private static T Find<T>(Host host, string name) => (T)host.Page.FindName(name);

        private static string Typed(Host host) => Find<KeyboardScreenControl>(host, "Keyboard").OutputControl.Text;

        /// <summary>
        /// The keyboard content is a StackPanel of row StackPanels, so this gives the key count per
        /// row, e.g. {12, 11, 10, 6, 2} for the default layout.
        /// </summary>
        private static int[] Rows(Host host) => ((StackPanel)Find<KeyboardScreenControl>(host, "Keyboard").Keyboard.Content).Children.Cast<StackPanel>().Select(r => r.Children.Count).ToArray();

        /// <summary>
        /// The editable TextBox and the TextBlock must show the same text: the typed text reversed,
        /// with a trailing \r.
        /// </summary>
        private static void AssertShown(Host host, string text)
        {
            Assert.Equal(text, Find<TextBox>(host, "txtMessage").Text);
            Assert.Equal(text, Find<TextBlock>(host, "txtMessage1").Text);
        }

        [Fact]
        public void StartOpensMainPageAndEndOfInputClosesIt()
        {
            // After the single tap, standard input ends, and the test expects the typed "ض" to
            // have been saved under "msg".
            Console.SetIn(new StringReader("tap ض\n"));
            Host.Main();
            string screen = output.ToString();
            Assert.Contains("MainPage", screen);
            Assert.Contains("Button #btnClear \"Clear\"", screen);
            Assert.Contains("app bar: email, sms, search, en | menu: buy, settings, about", screen);
            Assert.Equal("ض", IsolatedStorageSettings.ApplicationSettings["msg"]);
            // A fresh Host is used here only to read the default five-row layout.
            Assert.Equal(new[] { 12, 11, 10, 6, 2 }, Rows(Start()));
        }

        [Fact]
        public void TypingGrowsTheTextAndShowsItReversed()
        {
            var host = Start();
            // The first del runs on empty text. The لا key adds two characters, so the final del
            // removes only ا, leaving "ض ل".
            Do(host, "tap del", "tap ض", "tap space", "tap لا");
            Assert.Equal("ض لا", Typed(host));
            AssertShown(host, "ال ض\r");
            Do(host, "tap del");
            Assert.Equal("ض ل", Typed(host));
        }

        [Fact]
        public void EnAndArSwitchTheLayout()
        {
            var host = Start();
            // Latin letters are added in order, so "hi" is shown unreversed.
            Do(host, "tap en", "tap h", "tap i");
            Assert.IsType<WP7.LatinKeyboard.LatinKeyboard>(Find<KeyboardScreenControl>(host, "Keyboard").Keyboard);
            Assert.Equal(new[] { 10, 9, 7, 2 }, Rows(host));
            AssertShown(host, "hi\r");
            // Once the layout is Latin, the app bar button reads ar in place of en.
            Assert.Contains("search, ar |", host.Screen());
            Do(host, "tap ar", "tap ض");
            Assert.IsType<WP7.HebrewKeyboard.HebrewKeyboard>(Find<KeyboardScreenControl>(host, "Keyboard").Keyboard);
            // Typed text is "hiض". Reversal moves ض to the front but keeps the Latin run "hi"
            // intact, giving "ضhi\r".
            AssertShown(host, "ضhi\r");
        }

        [Fact]
        public void ClearEmptiesBoxesAndText()
        {
            var host = Start();
            Do(host, "tap ض", "tap ص", "tap Clear");
            Assert.Equal("", Typed(host));
            AssertShown(host, "");
        }

        [Fact]
        public void TypedTextIsKeptAcrossPagesAndRestarts()
        {
            var host = Start();
            // A round trip through the about page keeps the text. A second back closes the app,
            // leaving Page null.
            Do(host, "tap ض", "tap ص", "tap about", "back");
            AssertShown(host, "صض\r");
            Do(host, "back");
            Assert.Null(host.Page);
            host = Start();
            Assert.Equal("ضص", Typed(host));
            AssertShown(host, "صض\r");
        }

        [Fact]
        public void TasksGetTheTypedText()
        {
            // The phone number answers the first SMS prompt and the empty line answers the second;
            // exactly one SmsComposeTask line is expected.
            var host = Start("0501234567", "");
            Do(host, "tap ض", "tap space", "tap ص", "tap email", "tap search", "tap sms", "tap sms");
            string lines = output.ToString();
            Assert.Contains("EmailComposeTask To= Subject= Body=ض ص\n", lines);
            Assert.Contains("SearchTask SearchQuery=ض ص\n", lines);
            Assert.Single(Regex.Matches(lines, "SmsComposeTask"));
            Assert.Contains("SmsComposeTask To=0501234567 Body=ض ص\n", lines);
        }

        [Fact]
        public void SettingsSetFontSizeAndCopyPasteMode()
        {
            var host = Start();
            // Sliding to 40 sets the slider and the label's font size on the settings page.
            Do(host, "tap ض", "tap ص", "tap settings", "slide FontSizeSlider 40");
            Assert.Equal(40, Find<TextBlock>(host, "lblFontSize").FontSize);
            Do(host, "tap copy/paste", "back");
            Assert.Equal(Visibility.Collapsed, Find<TextBox>(host, "txtMessage").Visibility);
            Assert.Equal(Visibility.Visible, Find<TextBlock>(host, "txtMessage1").Visibility);
            Assert.Equal(40, Find<TextBox>(host, "txtMessage").FontSize);
            Assert.Equal(40, Find<TextBlock>(host, "txtMessage1").FontSize);
            // After a restart the font size of 40 is restored, and the copy/paste toggle starts
            // unchecked.
            host = Start();
            Assert.Equal(40, Find<TextBlock>(host, "txtMessage1").FontSize);
            Do(host, "tap settings");
            Assert.Equal(40, Find<Slider>(host, "FontSizeSlider").Value);
            Assert.False(Find<CheckBox>(host, "tgl_CopyPaste").IsChecked);
            Do(host, "tap copy/paste", "back");
            Assert.Equal(Visibility.Visible, Find<TextBox>(host, "txtMessage").Visibility);
            Assert.Equal(Visibility.Collapsed, Find<TextBlock>(host, "txtMessage1").Visibility);
        }

        [Fact]
        public void TextColoursFollowThemeAndCopyPasteMode()
        {
            var host = Start();
            Do(host, "tap ض");
            Assert.Equal("#FF000000", Find<TextBlock>(host, "txtMessage1").Foreground.ToString());
            // The new foreground only appears after the next key tap, so ض is tapped again after
            // back.
            Do(host, "tap settings", "tap copy/paste", "back", "tap ض");
            Assert.Equal("#FFFFFFFF", Find<TextBlock>(host, "txtMessage1").Foreground.ToString());
            Assert.Equal("#FF000000", Find<TextBox>(host, "txtMessage").Foreground.ToString());
            // Collapsing PhoneDarkThemeVisibility switches the light-theme colours, so the
            // TextBlock turns black again.
            Application.Current.Resources["PhoneDarkThemeVisibility"] = Visibility.Collapsed;
            Do(host, "tap ض");
            Assert.Equal("#FF000000", Find<TextBlock>(host, "txtMessage1").Foreground.ToString());
        }

        [Fact]
        public void AboutLinksAndButton()
        {
            var host = Start();
            // The about page's email and web links each launch a task, and OK returns to MainPage
            // with the text unchanged.
            Do(host, "tap ض", "tap ص", "tap about", "tap support@vendor.example", "tap www.vendor.example", "tap OK");
            Assert.Contains("EmailComposeTask To=support@vendor.example Subject=TextIt Arabic V1.1 Support Body=\n", output.ToString());
            Assert.Contains("WebBrowserTask URL=http://www.vendor.example\n", output.ToString());
            Assert.IsType<MainPage>(host.Page);
            AssertShown(host, "صض\r");
        }

        [Fact]
        public void TrialShowsOneAdAndOffersBuy()
        {
            var host = Start();
            // A trial license shows one AdControl, offers buy, which launches
            // MarketplaceDetailTask, and stores "true" under "dat".
            Do(host, "tap settings", "back", "tap buy");
            Assert.Single(Find<StackPanel>(host, "spAd").Children.OfType<AdControl>());
            Assert.Contains("MarketplaceDetailTask\n", output.ToString());
            Assert.Equal("true", IsolatedStorageSettings.ApplicationSettings["dat"]);
        }

        [Fact]
        public void PaidShowsNoAdAndNoBuy()
        {
            LicenseInformation.Paid = true;
            var host = Start();
            Do(host, "tap settings", "back");
            Assert.Empty(Find<StackPanel>(host, "spAd").Children.OfType<AdControl>());
            // With a paid license the ad panel has no AdControl and takes this margin, and buy is
            // removed from the menu.
            Assert.Equal("533,64,0,0", Find<StackPanel>(host, "spAd").Margin.ToString());
            Assert.Contains("menu: settings, about", host.Screen());
            Assert.Equal("false", IsolatedStorageSettings.ApplicationSettings["dat"]);
        }

        [Fact]
        public void FirstPositionFixSetsTheAdLocation()
        {
            // PHONE_LOCATION is given as "latitude,longitude", and those values end up on the
            // AdControl's Location.
            Environment.SetEnvironmentVariable("PHONE_LOCATION", "32.08,34.78");
            var ad = Find<StackPanel>(Start(), "spAd").Children.OfType<AdControl>().Single();
            Assert.Equal(32.08, ad.Location.Latitude);
            Assert.Equal(34.78, ad.Location.Longitude);
        }

        [Fact]
        public void RotateSwitchesBetweenLandscapeAndPortraitLayout()
        {
            var host = Start();
            // The first rotate applies the landscape sizes and the second restores the portrait
            // ones, so rotation toggles between them.
            Do(host, "rotate");
            Assert.Equal(656, Find<StackPanel>(host, "spAd").Width);
            Assert.Equal((656, 81), (Find<TextBox>(host, "txtMessage").Width, Find<TextBox>(host, "txtMessage").Height));
            Assert.Equal((656, 81), (Find<TextBlock>(host, "txtMessage1").Width, Find<TextBlock>(host, "txtMessage1").Height));
            Assert.Equal(650, Find<KeyboardScreenControl>(host, "Keyboard").Keyboard.Width);
            Do(host, "rotate");
            Assert.Equal((480, 270), (Find<TextBox>(host, "txtMessage").Width, Find<TextBox>(host, "txtMessage").Height));
            Assert.Equal(465, Find<KeyboardScreenControl>(host, "Keyboard").Keyboard.Width);
        }

        [Fact]
        public void KeyUpInTheEditableBoxSetsTheTypedTextFromTheShownText()
        {
            var host = Start();
            // Before KeyUp the typed text is "ضل ab" and the shown text is "ab لض\r". KeyUp
            // rebuilds the typed text from the shown text, which is why \r appears in it.
            Do(host, "tap ض", "tap ل", "tap space", "tap en", "tap a", "tap b", "key txtMessage");
            Assert.Equal(" ضل ab\r", Typed(host));
            AssertShown(host, "ab لض\r");
        }

        [Fact]
        public void ReversalKeepsLatinAndNumberRunsAndLineOrder()
        {
            new App();
            Assert.Equal("صض", RTL.ReverseWord("ضص", false, false));
            // The number "12.5" keeps its digit order, while the word order around it is reversed.
            Assert.Equal("%12.5 ض", RTL.ReverseWord("ض 12.5%", false, false));
            // With the first flag true, the result is the literal "Not supported".
            Assert.Equal("Not supported", RTL.ReverseWord("ضص", true, false));
            Assert.Equal("ض ", RTL.ReverseLengthyMultilineText("ض ", true, false, false));
            // The input's "\r\n\n" breaks give two reversed lines, each ended by \r.
            Assert.Equal("صض\r شس\r", RTL.ReverseLengthyMultilineText("ضص\r\n\nسش", true, false, false));
        }

        /// <summary>
        /// Declares one row but maps its key to row index 1, which is one past the last valid
        /// index, 0.
        /// </summary>
        private class BrokenLayout : WP7.Keyboard.Controls.Keyboard
        {
            protected override KeyboardContext GenerateKeyboardContext()
            {
                var context = new KeyboardContext { Rows = 1 };
                context.KeyboardMapping.Add(new KeyMapping(1, "x"));
                return context;
            }
        }

        [Fact]
        public void KeyInARowPastTheLayoutsRowsIsAnError()
        {
            // Building the layout is expected to fail in the constructor with
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => new BrokenLayout());
        }
    }
}
