/*
 * Runs the whole app through Phone.Start, feeding camera shots as lines on standard input and
 * collecting every alert through MessagingCenter. Each test then checks the exact alert sequence,
 * and the first also checks the PDFs written under the temporary HOME and that each holds the
 * photo's bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

public class AppTests
{
    readonly string home = Directory.CreateTempSubdirectory().FullName;
    readonly List<string> alerts = new List<string>();

    Task Start(string shots)
    {
        // Points HOME at this test's temp directory, so Docs.GetPath resolves beneath it and the
        // PDFs can be looked for in its Documents subfolder.
        Environment.SetEnvironmentVariable("HOME", home);
        Console.SetIn(new StringReader(shots));
        // Keyed on this instance's alerts list, so the subscription is separate from Phone's own
        // handler, which still answers each alert.
        MessagingCenter.Subscribe<Page, AlertArguments>(alerts, Page.AlertSignalName, (page, alert) => alerts.Add(alert.Title + ": " + alert.Message));
        return Phone.Start();
    }

    [Fact]
    public async Task EachSavedPhotoBecomesAPdfAndTheCameraOpensAgain()
    {
        var photo = Path.Combine(AppContext.BaseDirectory, "photo.jpg");
        Plugin.Permissions.CrossPermissions.Deny = true;
        // Input is a photo, an empty line that cancels, the photo again, then end of input, which
        // quits the app and completes the task within 30 s.
        await Start(photo + "\n\n" + photo + "\n").WaitAsync(TimeSpan.FromSeconds(30));

        Assert.Equal(new[] { "Permissions: Please, We really need that", "Saved in documents: ", "Error: Try Again", "Saved in documents: " }, alerts);
        var pdfs = Directory.GetFiles(Path.Combine(home, "Documents"), "*.pdf");
        Assert.Equal(2, pdfs.Length);
        // Latin1 maps each byte to one char, so the JPEG bytes can be searched for unchanged
        // inside each PDF's text.
        var jpeg = Encoding.Latin1.GetString(File.ReadAllBytes(photo));
        Assert.All(pdfs, pdf => Assert.Contains(jpeg, File.ReadAllText(pdf, Encoding.Latin1)));
    }

    [Fact]
    public void AFileThatIsNoPictureGivesTheErrorAlert()
    {
        var text = Path.Combine(home, "note.txt");
        File.WriteAllText(text, "no picture");
        // Not awaited: the test only waits, for up to 30 s, for the first alert.
        Start(text + "\n");

        Assert.True(SpinWait.SpinUntil(() => alerts.Count > 0, 30000));
        Assert.Equal(new[] { "Error: Unsupported image format." }, alerts);
    }
}
