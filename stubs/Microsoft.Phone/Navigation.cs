// Stand-in for the phone's pages and frame (Microsoft.Phone.Controls, System.Windows.Navigation):
// the frame navigates by URI to the app's embedded XAML pages and keeps a back stack.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(object content, Uri uri) { Content = content; Uri = uri; }
        public object Content { get; }
        public Uri Uri { get; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; }
    }

    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;
        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame) { this.frame = frame; }
        public bool Navigate(Uri source) => frame.Navigate(source);
        public void GoBack() => frame.GoBack();
    }
}

namespace Microsoft.Phone.Controls
{
    [Flags]
    public enum PageOrientation { Portrait = 1, Landscape = 2, LandscapeLeft = 18, LandscapeRight = 34 }

    public class OrientationChangedEventArgs : EventArgs
    {
        public OrientationChangedEventArgs(PageOrientation orientation) { Orientation = orientation; }
        public PageOrientation Orientation { get; }
    }

    public class PhoneApplicationPage : UserControl
    {
        public ApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; internal set; }
        public PageOrientation Orientation { get; internal set; }
        public event EventHandler<OrientationChangedEventArgs> OrientationChanged;
        protected internal virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e) { }
        internal void RaiseOrientationChanged() => OrientationChanged?.Invoke(this, new OrientationChangedEventArgs(Orientation));
    }

    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();
        public PageOrientation Orientation { get; private set; } = PageOrientation.Portrait;
        public bool CanGoBack => backStack.Count > 0;
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Opens "/Page.xaml" from the app's assembly as a new page of the type its x:Class names.
        public bool Navigate(Uri source)
        {
            // Navigation completes before Navigate returns, and the URI is used whole as a
            // resource name, so a query string such as "?id=1" makes it fail. The phone's frame
            // navigates asynchronously and hands the query to the page.
            var assembly = Application.Current.GetType().Assembly;
            var stream = assembly.GetManifestResourceStream(source.OriginalString.TrimStart('/'));
            if (stream == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs(source));
                return false;
            }
            string type = XDocument.Load(stream).Root.Attribute(XamlLoader.X + "Class").Value;
            var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(type));
            page.NavigationService = new NavigationService(this);
            Show(page, source, true);
            return true;
        }

        // Back with an empty back stack leaves the page and closes the app.
        public void GoBack()
        {
            // The phone's frame throws InvalidOperationException on GoBack with nothing to go back
            // to; here the page is left and the app closes instead.
            Show(CanGoBack ? backStack.Pop() : null, null, false);
            if (Content == null) PhoneApplicationService.Current.Close();
        }

        // The host's hook for the phone turning.
        public void Rotate(PageOrientation orientation)
        {
            Orientation = orientation;
            var page = (PhoneApplicationPage)Content;
            page.Orientation = orientation;
            page.RaiseOrientationChanged();
        }

        private void Show(PhoneApplicationPage page, Uri source, bool keepOld)
        {
            var old = (PhoneApplicationPage)Content;
            var e = new NavigationEventArgs(page, source);
            if (old != null)
            {
                old.OnNavigatedFrom(e);
                old.RaiseUnloaded();
                if (keepOld) backStack.Push(old);
            }
            Content = page;
            if (page == null) return;
            page.Orientation = Orientation;
            page.OnNavigatedTo(e);
            Navigated?.Invoke(this, e);
            page.RaiseLoaded();
        }
    }
}
