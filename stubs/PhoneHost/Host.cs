// Stand-in for the phone itself: starts the app, prints its screen as text and takes the user's
// touches as commands from standard input: tap TEXT, slide NAME VALUE, key NAME, rotate, back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using WP7.HebrewKeyboard.Client;

namespace PhoneHost
{
    public class Host
    {
        private static readonly string[] Shown = { "FontSize", "Foreground", "Width", "Height", "Margin", "IsChecked", "Value", "Location" };

        public Host()
        {
            Frame = new App().RootFrame;
            PhoneApplicationService.Current.Launch();
            Frame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        public PhoneApplicationFrame Frame { get; }

        public PhoneApplicationPage Page => (PhoneApplicationPage)Frame.Content;

        public static void Main()
        {
            var host = new Host();
            Console.Write(host.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                host.Do(line);
                if (host.Page == null) return;
                Console.Write(host.Screen());
            }
            while (host.Page != null) host.Frame.GoBack();
        }

        // Carries out one command; back on the first page closes the app.
        public void Do(string command)
        {
            string[] words = command.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "tap":
                    // A tap is found by the text of a button's content, first in tree order and
                    // ahead of app bar items; the phone picks whatever lies under the finger.
                    var button = Walk(Frame, 0).Select(e => e.Element).OfType<ButtonBase>().FirstOrDefault(b => $"{b.Content}" == argument);
                    var item = Page.ApplicationBar?.Buttons.Concat(Page.ApplicationBar.MenuItems).FirstOrDefault(i => i.Text == argument);
                    if (button != null) button.OnClick();
                    else if (item != null) item.OnClick();
                    else Console.WriteLine("nothing to tap: " + argument);
                    break;
                case "slide":
                    string[] slide = argument.Split(' ');
                    var slider = (Slider)Page.FindName(slide[0]);
                    slider.Value = double.Parse(slide[1], CultureInfo.InvariantCulture);
                    slider.OnManipulationCompleted();
                    break;
                case "key":
                    ((UIElement)Page.FindName(argument)).OnKeyUp();
                    break;
                case "rotate":
                    // Only Portrait and LandscapeLeft are reached; the phone can also turn to
                    // LandscapeRight.
                    Frame.Rotate(Frame.Orientation == PageOrientation.Portrait ? PageOrientation.LandscapeLeft : PageOrientation.Portrait);
                    break;
                case "back":
                    Frame.GoBack();
                    break;
                default:
                    Console.WriteLine("commands: tap TEXT, slide NAME VALUE, key NAME, rotate, back");
                    break;
            }
        }

        // The root visual's visible elements, a line each, then the app bar.
        public string Screen()
        {
            var screen = new StringBuilder();
            foreach (var (element, depth) in Walk(Application.Current.RootVisual, 0))
            {
                screen.Append(new string(' ', 2 * depth)).Append(element.GetType().Name);
                if (element is FrameworkElement { Name: not null } named) screen.Append(" #").Append(named.Name);
                string text = element switch { TextBlock t => t.Text, TextBox t => t.Text, ContentControl { Content: string s } => s, _ => null };
                if (text != null) screen.Append(" \"").Append(text.Replace("\r", "\\r")).Append('"');
                foreach (string name in Shown)
                {
                    object value = element.GetType().GetProperty(name)?.GetValue(element);
                    if (value == null || value is double d && (double.IsNaN(d) || d == 0) || value.Equals(new Thickness())) continue;
                    screen.Append(' ').Append(name).Append('=').Append(value);
                }
                screen.AppendLine();
            }
            var bar = Page?.ApplicationBar;
            if (bar != null)
            {
                screen.AppendLine("app bar: " + string.Join(", ", bar.Buttons.Select(b => b.Text)) + " | menu: " + string.Join(", ", bar.MenuItems.Select(i => i.Text)));
            }
            return screen.AppendLine("--").ToString();
        }

        private static IEnumerable<(object Element, int Depth)> Walk(object element, int depth)
        {
            if (element == null || element is UIElement { Visibility: Visibility.Collapsed }) yield break;
            yield return (element, depth);
            var children = element is Panel panel ? panel.Children : element is ContentControl { Content: UIElement content } ? new List<UIElement> { content } : new List<UIElement>();
            foreach (UIElement child in children)
            {
                foreach (var descendant in Walk(child, depth + 1)) yield return descendant;
            }
        }
    }
}
