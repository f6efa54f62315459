using Android.Content;
using Android.OS;
using Microsoft.Maui;

namespace FenvaTix.App.Base
{
    /// <summary>
    /// Opens the app's window and logs in with the token (last path segment) of a link that
    /// starts the app or reaches it while it runs.
    /// </summary>
    public class MainActivity : MauiAppCompatActivity
    {
        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            LoginWithLink(Intent);
        }

        protected override void OnNewIntent(Intent? intent)
        {
            base.OnNewIntent(intent);
            LoginWithLink(intent);
        }

        static void LoginWithLink(Intent? intent)
        {
            if (intent?.Action == Intent.ActionView && intent.DataString is { } link)
                _ = ((DCApplication)Microsoft.Maui.Controls.Application.Current!).LoginWithTokenAsync(new Uri(link).Segments[^1]);
        }
    }
}
