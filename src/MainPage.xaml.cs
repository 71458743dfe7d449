/*
 * Drives a loop that turns camera photos into PDFs. On appearing, the page asks for camera and
 * storage permission until both are granted, checks for a camera and loads an interstitial ad. The
 * start button disables itself, spins, and opens the capture. Each photo is shown in an
 * SfImageEditor that replaces the page content. Saving from the editor shows the ad, draws the
 * saved image onto a one-page PDF in the platform documents folder, and then starts the next
 * capture.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.SfImageEditor.XForms;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CameratoPDF
{
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Keeps the button spin loop running while false, and each start click resets it to false.
        /// </summary>
        bool stop;
        public MainPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Permissions are requested before the camera check, so the check and Initialize run
            // only after both are granted.
            await GetPermissions();

            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
            {
                await DisplayAlert("No Camera", ":( No camera available.", "OK");
                return;
            }
            await CrossMedia.Current.Initialize();
            // Loads the ad through the platform service; the ad is shown later in the save
            // handler.
            DependencyService.Get<IAdInterstitial>().LoadAd();
        }

        private async void Start_Clicked(object sender, EventArgs e)
        {
            // Disabling the button stops a second click from starting a parallel capture.
            start.IsEnabled = false;
            stop = false;
            // The spin is discarded, not awaited, because its loop keeps going while stop is
            // false, and awaiting it would hold back Start.
            _ = RotateStartButton();
            await Start();
        }

        private async Task Start()
        {
            try
            {
                var image = await TakePhoto();
                var SfEditor = new SfImageEditor
                {
                    Source = ImageSource.FromStream(() => { return image.GetStream(); })
                };
                // After Content is swapped for the editor, the save event is the only thing that
                // moves the flow on.
                SfEditor.ImageSaved += SfEditor_ImageSavedAsync;
                Content = SfEditor;
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "Dissmis");
                Crashes.TrackError(ex);
            }
        }

        private async Task GetPermissions()
        {
            var status = await CrossPermissions.Current.RequestPermissionsAsync
            (Permission.Camera, Permission.Storage);
            // Any permission that is not granted brings another prompt and a recursive retry, with
            // no limit on attempts.
            if (status.Values.Any(s => s != PermissionStatus.Granted))
            {
                   await DisplayAlert("Permissions", "Please, We really need that", "Dismiss");
                   await GetPermissions();
            }
        }

        private async void SfEditor_ImageSavedAsync(object sender, ImageSavedEventArgs args)
        {
            try
            {
                DependencyService.Get<IAdInterstitial>().ShowAd();
                using var fileImage = new System.IO.FileStream(args.Location, System.IO.FileMode.Open);

                // The GUID file name keeps CreateNew, which throws if the file exists, from
                // clashing with earlier PDFs.
                using var fileSave = new System.IO.FileStream(string.Format("{0}/{1}.pdf", DependencyService.Get<IDocs>().GetPath(), Guid.NewGuid()), System.IO.FileMode.CreateNew);
                var document = new PdfDocument();
                var page = document.Pages.Add();
                var image = PdfImage.FromStream(fileImage);
                // The image is stretched to the full page width and height, so its aspect ratio is
                // not kept.
                page.Graphics.DrawImage(image, 0, 0,
                                       page.Size.Width,
                                       page.Size.Height);
                document.Save(fileSave);
                fileSave.Dispose();
                fileImage.Dispose();
                await DisplayAlert("Saved in documents", string.Empty, "Dismiss");
                // The next photo is taken straight away, which continues the capture-and-save
                // loop.
                await Start();
            }
            catch(Exception ex)
            {
                Crashes.TrackError(ex);
                await DisplayAlert("Error", ex.Message, "Dismiss");
            }
        }

        private async Task RotateStartButton()
        {
            while (!stop)
            {
                // i from 1 to 6 targets 60 through 360 degrees. At 360 the next pass resets to 0,
                // so RotateTo(60) turns forward 60 degrees rather than back 300.
                for (int i = 1; i < 7; i++)
                {
                    if (start.Rotation >= 360) start.Rotation = 0;
                    await start.RotateTo(i * 60, 1000, Easing.Linear);
                }
            }
        }
        private async Task<MediaFile> TakePhoto()
        {
            var options = new StoreCameraMediaOptions
            {
                Name = Guid.NewGuid().ToString(),
                DefaultCamera = CameraDevice.Rear
            };
            var media = await CrossMedia.Current.TakePhotoAsync(options);
            // A null result shows an alert and retries recursively until a photo is returned.
            if (media == null)
            {
                await DisplayAlert("Error", "Try Again", "Dismiss");
                media = await TakePhoto();
            }
            return media;
        }
    }

    /// <summary>
    /// Resolved per platform through DependencyService: LoadAd is called on page appearing and
    /// ShowAd on each editor save.
    /// </summary>
    public interface IAdInterstitial
    {
        void ShowAd();
        void LoadAd();
    }
    public interface IDocs
    {
        /// <summary>
        /// Returns the folder that PDFs are written to, joined with "/" and a GUID file name.
        /// </summary>
        string GetPath();

    }
}
