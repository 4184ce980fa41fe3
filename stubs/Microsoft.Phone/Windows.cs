// Stand-in for Silverlight for Windows Phone (System.Windows): plain element objects that hold
// their values, with no renderer. Only the members that the app's code and XAML use.
using System;
using System.Collections.Generic;
using System.Windows.Interop;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }

    public struct Thickness
    {
        public double Left, Top, Right, Bottom;
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public override string ToString() => string.Join(",", Left, Top, Right, Bottom);
    }

    public class RoutedEventArgs : EventArgs { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
        /// <summary>
        /// KeyUp carries no key here; Silverlight's KeyUp passes KeyEventArgs naming the key.
        /// </summary>
        public event RoutedEventHandler KeyUp;
        public event EventHandler<Input.ManipulationCompletedEventArgs> ManipulationCompleted;
        // The host's hooks for a key going up and the end of a drag.
        public void OnKeyUp() => KeyUp?.Invoke(this, new RoutedEventArgs());
        public void OnManipulationCompleted() => ManipulationCompleted?.Invoke(this, new Input.ManipulationCompletedEventArgs());
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        public string Name { get; set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public Thickness Margin { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public event RoutedEventHandler Loaded, Unloaded;
        /// <summary>
        /// Names are filled only on the component that LoadComponent fills, so FindName on any
        /// other element returns null, unlike Silverlight, where any element of the same namescope
        /// finds the name.
        /// </summary>
        public object FindName(string name) => Names.TryGetValue(name, out var element) ? element : null;
        internal void RaiseLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());
        internal void RaiseUnloaded() => Unloaded?.Invoke(this, new RoutedEventArgs());
    }

    public class Application
    {
        public static Application Current { get; private set; }
        public Dictionary<object, object> Resources { get; } = new Dictionary<object, object>();
        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();
        public SilverlightHost Host { get; } = new SilverlightHost();
        public UIElement RootVisual { get; set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            Current = this;
            // Fixed to the dark theme; on the phone this resource is Collapsed under the light
            // theme.
            Resources["PhoneDarkThemeVisibility"] = Visibility.Visible;
        }

        // Reads the XAML that an assembly embeds, "/Assembly;component/Name.xaml", into the component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            var stream = Reflection.Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
            XamlLoader.Load(component, Xml.Linq.XDocument.Load(stream).Root);
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost { public Settings Settings { get; } = new Settings(); }
    public class Settings { public bool EnableFrameRateCounter { get; set; } }
}

namespace System.Windows.Input
{
    public class ManipulationCompletedEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;
        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    public static class Colors
    {
        public static Color Black => new Color { A = 255 };
        public static Color White => new Color { A = 255, R = 255, G = 255, B = 255 };
    }

    public class Brush { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; }
        public override string ToString() => Color.ToString();
    }
}

namespace System.Windows.Controls
{
    using System.Windows.Media;

    public class Control : FrameworkElement
    {
        public double FontSize { get; set; }
        public Brush Foreground { get; set; }
        /// <summary>
        /// Always true here; Silverlight returns false when the control cannot take focus.
        /// </summary>
        public bool Focus() => true;
    }

    public class ContentControl : Control { public object Content { get; set; } }
    public class UserControl : ContentControl { }

    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;
        // The host's hook for a tap.
        public virtual void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class Button : ButtonBase { }
    public class HyperlinkButton : ButtonBase { }

    public class CheckBox : ButtonBase
    {
        public bool? IsChecked { get; set; } = false;
        public override void OnClick() { IsChecked = IsChecked != true; base.OnClick(); }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        public double FontSize { get; set; }
        public Brush Foreground { get; set; }
    }

    public class TextBox : Control { public string Text { get; set; } = ""; }

    public class Slider : Control
    {
        private double value;
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 10;
        /// <summary>
        /// Value is clamped only when set, so a later change of Minimum or Maximum can leave it out
        /// of range, unlike Silverlight, which coerces Value again.
        /// </summary>
        public double Value { get => value; set => this.value = Math.Max(Minimum, Math.Min(Maximum, value)); }
    }

    public class Panel : FrameworkElement { public List<UIElement> Children { get; } = new List<UIElement>(); }
    public class Grid : Panel { }
    public class StackPanel : Panel { }
}
