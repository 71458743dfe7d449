// Stand-in for the App Center SDK: sends nothing.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services) { }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics { }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        /// <summary>
        /// Only writes the message to standard error, where the real Crashes.TrackError records the
        /// error and sends it to App Center.
        /// </summary>
        public static void TrackError(Exception exception) => Console.Error.WriteLine("TrackError: " + exception.Message);
    }
}
