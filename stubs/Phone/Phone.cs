// Stand-in for the phone that hosts and starts the app; its ad service shows no ads.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using CameratoPDF;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

[assembly: Dependency(typeof(Phone))]
[assembly: Dependency(typeof(AdInterstitial))]

public class Phone : IPlatformServices, ISystemResourcesProvider
{
    readonly TaskCompletionSource<bool> quit = new TaskCompletionSource<bool>();

    public static void Main() => Start().Wait();

    public static Task Start()
    {
        var phone = new Phone();
        Device.PlatformServices = phone;
        MessagingCenter.Unsubscribe<Page, AlertArguments>(typeof(Phone), Page.AlertSignalName);
        // Prints each alert and answers it at once as dismissed, where a device shows a dialog and
        // waits for the user to tap.
        MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Phone), Page.AlertSignalName, (page, alert) =>
        {
            Console.WriteLine(alert.Title + (string.IsNullOrEmpty(alert.Message) ? "" : ": " + alert.Message));
            alert.SetResult(false);
        });
        var app = new App();
        app.SendStart();
        app.MainPage.IsPlatformEnabled = true;
        app.MainPage.SendAppearing();
        app.MainPage.FindByName<ImageButton>("start").SendClicked();
        return phone.quit.Task;
    }

    public bool IsInvokeRequired => false;
    /// <summary>
    /// Runs the action at once on the calling thread, where a device queues it to its UI thread.
    /// </summary>
    public void BeginInvokeOnMainThread(Action action) => action();
    public Ticker CreateTicker() => new TimerTicker();
    public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
    public void QuitApplication() => quit.TrySetResult(true);
    public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

    /// <summary>
    /// Members built on Missing throw NotSupportedException, where a real platform returns a value.
    /// </summary>
    static Exception Missing() => new NotSupportedException();
    public string RuntimePlatform => throw Missing();
    public string GetHash(string input) => throw Missing();
    public string GetMD5Hash(string input) => throw Missing();
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw Missing();
    public Color GetNamedColor(string name) => throw Missing();
    public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw Missing();
    public IIsolatedStorageFile GetUserStoreForApplication() => throw Missing();
    public void OpenUriAction(Uri uri) => throw Missing();
    public void StartTimer(TimeSpan interval, Func<bool> callback) => throw Missing();
    public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw Missing();

    class TimerTicker : Ticker
    {
        Timer timer;
        protected override void EnableTimer() => timer = new Timer(_ => { lock (this) SendSignals(); }, null, 0, 16);
        protected override void DisableTimer() => timer.Dispose();
    }
}

public class AdInterstitial : IAdInterstitial
{
    public void LoadAd() => Console.WriteLine("Ad loaded");
    public void ShowAd() => Console.WriteLine("Ad shown");
}
