// Stand-in for the Android head (CYRANIA.MobileApp.Droid), which cannot be built here: the
// platform services that Xamarin.Forms' Android platform gives it, for a phone without a screen.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CYRANIA.MobileApp.Host;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

[assembly: Dependency(typeof(SystemResourcesProvider))]

namespace CYRANIA.MobileApp.Host
{
    public class PlatformServices : IPlatformServices
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        public bool IsInvokeRequired => !MainThread.Current.IsCurrent;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            MainThread.Current.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new MainThreadTicker();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        }

        public string GetMD5Hash(string input)
        {
            return GetHash(input);
        }

        /// <summary>
        /// Android's text sizes in sp for the named sizes.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return HttpClient.GetStreamAsync(uri, cancellationToken);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("No isolated storage in the host stand-in.");
        }

        public void OpenUriAction(Uri uri)
        {
            Console.WriteLine("Open URI: " + uri);
        }

        /// <summary>
        /// Calls back on the main thread after each interval while the callback returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var mainThread = MainThread.Current;
            Task.Run(async () =>
            {
                do
                    await Task.Delay(interval);
                while (await mainThread.InvokeAsync(callback));
            });
        }

        public void QuitApplication()
        {
            Console.WriteLine("The app asked to quit.");
        }

        /// <summary>
        /// Nothing is drawn, so a view has no size of its own.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(Size.Zero);
        }
    }

    /// <summary>
    /// Drives animations on the main thread, about 60 times a second while enabled.
    /// </summary>
    public class MainThreadTicker : Ticker
    {
        private CancellationTokenSource _running;

        protected override void EnableTimer()
        {
            var running = _running = new CancellationTokenSource();
            var mainThread = MainThread.Current;
            Task.Run(async () =>
            {
                while (!running.IsCancellationRequested)
                {
                    await Task.Delay(16);
                    mainThread.Post(() =>
                    {
                        if (!running.IsCancellationRequested)
                            SendSignals();
                    });
                }
            });
        }

        protected override void DisableTimer()
        {
            _running?.Cancel();
        }
    }

    /// <summary>
    /// A phone screen of 1080 x 1920 pixels at 420 dpi, upright.
    /// </summary>
    public class PhoneDeviceInfo : DeviceInfo
    {
        public PhoneDeviceInfo()
        {
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 1920 / ScalingFactor);

        public override double ScalingFactor => 2.625;
    }

    /// <summary>
    /// The system resources that Application's constructor asks for; no device styles are defined.
    /// </summary>
    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
