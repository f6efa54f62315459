using System.Net.Http.Json;
using FenvaTix.App.Base.Views;
using FenvaTix.App.Base.Views.Login;
using Microsoft.Maui.Controls;
using OneSignalSDK.DotNet;

namespace FenvaTix.App.Base
{
    /// <summary>
    /// The application of every app: push registration, the first page, and the session with the
    /// service at ServiceUrlBase (SERVICE_URL_BASE in the environment takes its place).
    /// </summary>
    public abstract class DCApplication : Application
    {
        HttpClient? _client;

        protected DCApplication()
        {
            OneSignal.Initialize(OneSignalId);
        }

        public abstract string OneSignalId { get; }

        public abstract string ServiceUrlBase { get; }

        public Session? Session { get; private set; }

        HttpClient Client => _client ??= new HttpClient
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("SERVICE_URL_BASE") ?? ServiceUrlBase)
        };

        /// <summary>
        /// returns the App Specific LoginPage
        /// </summary>
        public abstract ContentPage GetLoginPage();

        public Page GetMainPage() => new NavigationPage(GetLoginPage());

        public async Task<bool> LoginAsync(string email, string password) =>
            await StartSessionAsync(await Client.PostAsJsonAsync("login", new { email, password }));

        public async Task<bool> ResetPasswordAsync(string email) =>
            (await Client.PostAsJsonAsync("password/reset", new { email })).IsSuccessStatusCode;

        /// <summary>
        /// Logs in with the token of a link; a refused token leaves the login page with its error.
        /// </summary>
        public async Task LoginWithTokenAsync(string token)
        {
            if (await StartSessionAsync(await Client.PostAsJsonAsync("token", new { token })))
                return;
            MainPage = GetMainPage();
            if (MainPage is NavigationPage { RootPage: LoginPageBase login })
                await login.ShowAlertAsync(login.LoginInvalidErrorKey);
        }

        async Task<bool> StartSessionAsync(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
                return false;
            Session = await response.Content.ReadFromJsonAsync<Session>();
            MainPage = new StartPage(Session!.Name);
            return true;
        }
    }

    public record Session(string Token, string Name);
}
