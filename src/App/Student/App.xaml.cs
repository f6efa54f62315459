/*
 * Student app class that supplies the push-notification app id and service base address to the
 * shared DCApplication base, and returns this app's LoginPage as its login screen.
 */
using FenvaTix.App.Base;
using FenvaTix.App.Student.Views.Login;

namespace FenvaTix.App.Student
{
    public partial class App : DCApplication
    {
        public override string OneSignalId => "YOUR_ONESIGNAL_APP_ID";

        public override string ServiceUrlBase => "https://www.service.example/api/";

        public App()
        {
            InitializeComponent();

            // InitializeComponent runs first so the XAML resources exist before the main page is
            // built.
            MainPage = GetMainPage();
        }

        /// <summary>
        /// returns the App Specific LoginPage
        /// </summary>
        public override Microsoft.Maui.Controls.ContentPage GetLoginPage()
        {
            return new LoginPage();
        }
    }
}
