// Stand-in for Syncfusion licensing (refuses every key), PDF (hands on to PDFsharp) and image editor (no tools).
using System;
using System.IO;
using System.Threading;
using PdfSharp.Drawing;
using Xamarin.Forms;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        /// <summary>
        /// Registers nothing, where the real provider takes the key given.
        /// </summary>
        public static void RegisterLicense(string licenseKey) => Console.Error.WriteLine("Licence key refused: the app runs unlicensed.");
    }
}

namespace Syncfusion.Pdf
{
    public class PdfDocument
    {
        readonly PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument();
        public PdfPageCollection Pages => new PdfPageCollection(document);
        public void Save(Stream stream) => document.Save(stream);
    }

    public class PdfPageCollection
    {
        readonly PdfSharp.Pdf.PdfDocument document;
        public PdfPageCollection(PdfSharp.Pdf.PdfDocument document) { this.document = document; }
        public PdfPage Add() => new PdfPage(document.AddPage());
    }

    public class PdfPage
    {
        public PdfPage(PdfSharp.Pdf.PdfPage page)
        {
            Size = new XSize(page.Width.Point, page.Height.Point);
            Graphics = XGraphics.FromPdfPage(page);
        }
        public XSize Size { get; }
        public XGraphics Graphics { get; }
    }
}

namespace Syncfusion.Pdf.Graphics
{
    public static class PdfImage
    {
        public static XImage FromStream(Stream stream) => XImage.FromStream(stream);
    }
}

namespace Syncfusion.SfImageEditor.XForms
{
    public class ImageSavedEventArgs : EventArgs
    {
        public string Location { get; set; }
    }

    public class SfImageEditor : View
    {
        public ImageSource Source { get; set; }
        public event EventHandler<ImageSavedEventArgs> ImageSaved;

        /// <summary>
        /// Saves the source to a temp file as soon as the editor gets a parent, with no user
        /// editing, where the real editor raises ImageSaved only after a save.
        /// </summary>
        protected override async void OnParentSet()
        {
            base.OnParentSet();
            if (Parent == null) return;
            var location = Path.GetTempFileName();
            using (var photo = await ((StreamImageSource)Source).Stream(CancellationToken.None))
            using (var file = File.Create(location))
                await photo.CopyToAsync(file);
            ImageSaved?.Invoke(this, new ImageSavedEventArgs { Location = location });
        }
    }
}
