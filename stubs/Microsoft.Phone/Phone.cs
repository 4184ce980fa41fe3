// Stand-ins for the phone's services: app bar and lifetime (Microsoft.Phone.Shell), tasks that print
// one line to standard output, the marketplace licence (always trial), the ad control (no ad
// server), location from PHONE_LOCATION, and application settings kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows;

namespace Microsoft.Phone.Shell
{
    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }
        public event EventHandler Click;
        // The host's hook for a tap.
        public void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem { }

    public class ApplicationBar
    {
        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
        public List<ApplicationBarMenuItem> MenuItems { get; } = new List<ApplicationBarMenuItem>();
    }

    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }
        public static PhoneApplicationService Current { get; private set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;
        // The host's hook for the app's start.
        public void Launch() => Launching?.Invoke(this, new LaunchingEventArgs());
        internal void Close() => Closing?.Invoke(this, new ClosingEventArgs());
    }
}

namespace Microsoft.Phone.Tasks
{
    // A task shows itself as one line: its name and the values it was given.
    public abstract class ShellTask
    {
        public void Show() => Console.WriteLine(GetType().Name + string.Concat(GetType().GetFields().Select(f => $" {f.Name}={f.GetValue(this)}")));
    }

    public class EmailComposeTask : ShellTask { public string To, Subject, Body; }
    public class SmsComposeTask : ShellTask { public string To, Body; }
    public class SearchTask : ShellTask { public string SearchQuery; }
    public class WebBrowserTask : ShellTask { public string URL; }
    public class MarketplaceDetailTask : ShellTask { }

    public enum TaskResult { OK, Cancel }

    public class PhoneNumberResult : EventArgs
    {
        public TaskResult TaskResult { get; set; }
        public string PhoneNumber { get; set; }
    }

    // Reads the picked number as a line of standard input; an empty line or no input cancels.
    public class PhoneNumberChooserTask : ShellTask
    {
        public event EventHandler<PhoneNumberResult> Completed;

        public new void Show()
        {
            base.Show();
            string number = Console.ReadLine();
            Completed?.Invoke(this, new PhoneNumberResult { TaskResult = string.IsNullOrEmpty(number) ? TaskResult.Cancel : TaskResult.OK, PhoneNumber = number });
        }
    }
}

namespace Microsoft.Phone.Marketplace
{
    // Always a trial: only a test's own call can make it paid.
    public class LicenseInformation
    {
        internal static bool Paid;
        public bool IsTrial() => !Paid;
    }
}

namespace Microsoft.Advertising.Mobile.UI
{
    public enum AdModel { Contextual }

    public class Location
    {
        public Location(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
        public override string ToString() => $"{Latitude},{Longitude}";
    }

    // A plain element that keeps what it is given; no ad is fetched.
    public class AdControl : FrameworkElement
    {
        public AdControl(string applicationId, string adUnitId, AdModel adModel, bool isAutoRefreshEnabled)
        {
            ApplicationId = applicationId;
            AdUnitId = adUnitId;
            AdModel = adModel;
            IsAutoRefreshEnabled = isAutoRefreshEnabled;
        }
        public static bool TestMode { get; set; }
        public string ApplicationId { get; }
        public string AdUnitId { get; }
        public AdModel AdModel { get; }
        public bool IsAutoRefreshEnabled { get; }
        public Location Location { get; set; }
    }
}

namespace System.Device.Location
{
    public class GeoCoordinate
    {
        public GeoCoordinate(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class GeoPosition<T>
    {
        public GeoPosition(T location) { Location = location; }
        public T Location { get; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position) { Position = position; }
        public GeoPosition<T> Position { get; }
    }

    // Reports one position on Start when PHONE_LOCATION holds "latitude,longitude".
    public class GeoCoordinateWatcher
    {
        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;

        public void Start()
        {
            string[] fix = Environment.GetEnvironmentVariable("PHONE_LOCATION")?.Split(',');
            if (fix?.Length != 2) return;
            var at = new GeoCoordinate(double.Parse(fix[0], Globalization.CultureInfo.InvariantCulture), double.Parse(fix[1], Globalization.CultureInfo.InvariantCulture));
            PositionChanged?.Invoke(this, new GeoPositionChangedEventArgs<GeoCoordinate>(new GeoPosition<GeoCoordinate>(at)));
        }

        public void Stop() { }
    }
}

namespace System.IO.IsolatedStorage
{
    // The app's settings, kept as strings in a file under the user's local application data. Read
    // once for each start of the app, written on each change.
    public class IsolatedStorageSettings
    {
        private static IsolatedStorageSettings applicationSettings;
        private readonly Application application = Application.Current;
        private readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify),
            Application.Current.GetType().Assembly.GetName().Name, "ApplicationSettings.json");
        private readonly Dictionary<string, string> values;

        private IsolatedStorageSettings()
        {
            values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings?.application != Application.Current) applicationSettings = new IsolatedStorageSettings();
                return applicationSettings;
            }
        }

        public bool Contains(string key) => values.ContainsKey(key);

        public object this[string key]
        {
            get => values[key];
            set
            {
                values[key] = value?.ToString();
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(values));
            }
        }
    }
}
