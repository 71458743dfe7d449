/*
 * Returns the current user's documents folder path, created if it does not exist yet, as the app's
 * IDocs dependency.
 */
using System;
using Xamarin.Forms;

[assembly: Dependency(typeof(CameratoPDF.Docs))]
namespace CameratoPDF
{
    public class Docs : IDocs
    {
        public string GetPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.Create);
        }
    }
}
