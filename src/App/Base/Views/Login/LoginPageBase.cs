using System.Windows.Input;
using FenvaTix.App.Base.Extensions;
using Microsoft.Maui.Controls;

namespace FenvaTix.App.Base.Views.Login
{
    /// <summary>
    /// What every app's login page binds: the credentials, the password's visibility, and the
    /// login and reset requests to the service.
    /// </summary>
    public abstract class LoginPageBase : ContentPage
    {
        const string EyeGlyph = "\uf06e", EyeSlashGlyph = "\uf070";

        string _email = "", _password = "";
        bool _hidePassword = true, _busy;

        protected LoginPageBase()
        {
            LoginClicked = new Command(async () => await SendAsync(app => app.LoginAsync(Email, Password), null));
            ResetPasswordClicked = new Command(async () => await SendAsync(app => app.ResetPasswordAsync(Email), "DC3_Login_ResetPassword_Sent"));
            HidePasswordClicked = new Command(() => HidePassword = !HidePassword);
        }

        /// <summary>
        /// The translation key of the alert shown when the service refuses the page's request.
        /// </summary>
        public abstract string LoginInvalidErrorKey { get; }

        public string Email { get => _email; set => Set(ref _email, value); }

        public string Password { get => _password; set => Set(ref _password, value); }

        public bool HidePassword
        {
            get => _hidePassword;
            set
            {
                Set(ref _hidePassword, value);
                OnPropertyChanged(nameof(ShowPasswordGlyph));
            }
        }

        public string ShowPasswordGlyph => HidePassword ? EyeGlyph : EyeSlashGlyph;

        public bool CanSubmit => !_busy && !string.IsNullOrEmpty(Email) && !string.IsNullOrEmpty(Password);

        public string Version => GetType().Assembly.GetName().Version!.ToString(3);

        public ICommand LoginClicked { get; }

        public ICommand HidePasswordClicked { get; }

        public ICommand ResetPasswordClicked { get; }

        public Task ShowAlertAsync(string key) =>
            DisplayAlertAsync(Title, TranslateExtension.Translate(key), TranslateExtension.Translate("DC3_Common_Ok"));

        /// <summary>
        /// Runs a request with the page busy; a refused one shows the invalid error, an accepted
        /// one the alert of acceptedKey, if any. The alert is awaited after the busy state ends.
        /// </summary>
        async Task SendAsync(Func<DCApplication, Task<bool>> request, string? acceptedKey)
        {
            bool accepted;
            SetBusy(true);
            try
            {
                accepted = await request((DCApplication)Application.Current!);
            }
            finally
            {
                SetBusy(false);
            }
            if (!accepted || acceptedKey != null)
                await ShowAlertAsync(accepted ? acceptedKey! : LoginInvalidErrorKey);
        }

        void SetBusy(bool busy)
        {
            _busy = busy;
            OnPropertyChanged(nameof(CanSubmit));
        }

        void Set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string? name = null)
        {
            field = value;
            OnPropertyChanged(name);
            OnPropertyChanged(nameof(CanSubmit));
        }
    }
}
