/*
 * Android launcher activity for the student app, inheriting its behaviour from the shared base
 * activity and adding only manifest settings: splash theme, single-instance launch and an https
 * link filter.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaTix.App.Base;

namespace FenvaTix.App.Student
{
    /// <summary>
    /// The listed configuration changes are handled without recreating the activity, SingleInstance
    /// keeps one instance to receive opened links, and AutoVerify asks Android to verify the host
    /// so matching token links open here directly.
    /// </summary>
    [Activity(
        Theme = "@style/Maui.SplashTheme",
        MainLauncher = true,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density,
        LaunchMode = LaunchMode.SingleInstance,
        ResizeableActivity = false)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
        DataScheme = "https",
        DataHost = "www.service.example",
        DataPathPrefix = "/token/android/",
        AutoVerify = true,
        Categories = new[]
        {
            Android.Content.Intent.CategoryDefault,
            Android.Content.Intent.CategoryBrowsable
        })]
    public class MainActivity : FenvaTix.App.Base.MainActivity
    {
    }
}
