/*
 * Sets up the app's single page after registering the Syncfusion license key. When the app starts,
 * it also starts App Center analytics and crash reporting for Android, UWP and iOS.
 */
using Xamarin.Forms;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace CameratoPDF
{
    public partial class App : Application
    {
        private const string LicenseKey = "YOUR_SYNCFUSION_LICENSE_KEY";

        public App()
        {
            // The key is registered before InitializeComponent and before MainPage is built, so it
            // is already in place when the page later creates Syncfusion PDF and image editor
            // objects.
            Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense(LicenseKey);
            InitializeComponent();

            MainPage = new MainPage();
        }

        protected override void OnStart ()
        {
            // This starts the Crashes service that MainPage's Crashes.TrackError calls report to,
            // with one app secret for each platform.
            AppCenter.Start("android={Your Android App secret here};" +
            "uwp={Your UWP App secret here};" +
            "ios={Your iOS App secret here}",
            typeof(Analytics), typeof(Crashes));
        }

        protected override void OnSleep ()
        {
        }

        protected override void OnResume ()
        {
        }
    }
}
