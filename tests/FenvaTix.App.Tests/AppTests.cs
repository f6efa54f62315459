using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using FenvaTix.App.Base;
using FenvaTix.App.Base.Views;
using FenvaTix.App.Student.Views.Login;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using OneSignalSDK.DotNet;
using Xunit;

namespace FenvaTix.App.Tests;

/// <summary>
/// Starts the app as the launcher does, against the service stand-in on a free port, and works
/// the LoginPage through its own views.
/// </summary>
public class AppTests
{
    /// <summary>
    /// Invalid is the English text the invalid-login alert must show, so a key that fails to
    /// translate fails the tests that compare against it.
    /// </summary>
    const string Email = "anna.berg@student.example", Invalid = "The email or password is not valid.";

    static readonly StringWriter Mail = new();

    static AppTests()
    {
        // Keeps all console output, including the mail the service prints while handling requests
        // on other threads; the synchronized writer lets those writes and the tests' reads share
        // it.
        Console.SetOut(TextWriter.Synchronized(Mail));
        // Port 0 lets the system pick a free port, and once the service has started, service.Urls
        // reports the port actually bound.
        var service = ServiceStub.Create(["--urls", "http://127.0.0.1:0"]);
        service.StartAsync().Wait();
        Environment.SetEnvironmentVariable("SERVICE_URL_BASE", service.Urls.Single() + "/api/");
    }

    static Page? Shown => Application.Current!.Windows[0].Page is NavigationPage navigation ? navigation.CurrentPage : Application.Current!.Windows[0].Page;

    static LoginPage StartOnLoginPage(out Activity activity)
    {
        activity = Host.Start(null);
        return Assert.IsType<LoginPage>(Shown);
    }

    /// <summary>
    /// Index counts matches in visual-tree order; for Entry, 0 is the email field and 1 the
    /// password field.
    /// </summary>
    static T View<T>(Page page, int index = 0) => page.GetVisualTreeDescendants().OfType<T>().ElementAt(index);

    static void LogIn(LoginPage page, string email, string password)
    {
        View<Entry>(page, 0).Text = email;
        View<Entry>(page, 1).Text = password;
        View<Button>(page).SendClicked();
    }

    static void TapResetPassword(LoginPage page) =>
        page.GetVisualTreeDescendants().OfType<Label>().SelectMany(label => label.GestureRecognizers)
            .OfType<TapGestureRecognizer>().Single().Command!.Execute(null);

    /// <summary>The alerts a page has asked for: with no renderer MAUI keeps them pending.</summary>
    static IEnumerable<string> Alerts(Page page) =>
        ((List<Action>)typeof(Page).GetField("_pendingActions", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(page)!)
            .Select(action => action.Target!.GetType().GetField("args")?.GetValue(action.Target))
            .OfType<AlertArguments>().Select(alert => alert.Message);

    /// <summary>
    /// Checks the condition before each 100 ms pause and fails once 100 pauses have passed, which
    /// is roughly 10 seconds.
    /// </summary>
    static async Task WaitFor(Func<bool> condition)
    {
        for (var tries = 0; !condition(); tries++)
        {
            Assert.True(tries < 100, "timed out");
            await Task.Delay(100);
        }
    }

    [Fact]
    public void StartShowsTheTranslatedLoginPageAndRegistersPush()
    {
        OneSignal.Initialize(""); // forgets an earlier test's start
        var page = StartOnLoginPage(out _);

        Assert.IsType<NavigationPage>(Application.Current!.Windows[0].Page);
        Assert.Equal("Log in", page.Title);
        var texts = page.GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text)
            .Concat(page.GetVisualTreeDescendants().OfType<Entry>().Select(entry => entry.Placeholder))
            .Append(View<Button>(page).Text).ToList();
        Assert.Contains("Forgot your password?", texts);
        Assert.Contains("1.0.0", texts);
        // Translate falls back to the key itself, so any text still starting with DC3_ marks a key
        // with no English text.
        Assert.DoesNotContain(texts, text => string.IsNullOrEmpty(text) || text.StartsWith("DC3_"));
        Assert.Equal(((DCApplication)Application.Current).OneSignalId, OneSignal.AppId);
    }

    [Fact]
    public async Task LoginWithAnAccountShowsTheStartPageWithTheName()
    {
        LogIn(StartOnLoginPage(out _), Email, "Spring2026!");

        await WaitFor(() => Shown is StartPage);
        Assert.Equal("Anna Berg", Shown!.Title);
        Assert.NotEmpty(((DCApplication)Application.Current!).Session!.Token);
    }

    [Fact]
    public async Task LoginWithAWrongPasswordStaysOnTheLoginPageWithTheInvalidAlert()
    {
        var page = StartOnLoginPage(out _);
        // Differs from the right password only in its first letter's case; the service compares
        // passwords exactly, so this login is refused.
        LogIn(page, Email, "spring2026!");

        await WaitFor(() => Alerts(page).Any());
        Assert.Equal([Invalid], Alerts(page));
        Assert.Same(page, Shown);
        // The button is enabled again because SendAsync clears the busy state in its finally block
        // before the alert.
        Assert.True(View<Button>(page).IsEnabled);
    }

    [Fact]
    public void TheButtonIsEnabledOnlyWhileBothFieldsHoldText()
    {
        var page = StartOnLoginPage(out _);
        var button = View<Button>(page);

        View<Entry>(page, 0).Text = Email;
        // With only the email filled, CanSubmit stays false, so a disabled button shows the
        // binding follows both fields.
        Assert.False(button.IsEnabled);
        View<Entry>(page, 1).Text = "Spring2026!";
        Assert.True(button.IsEnabled);
        View<Entry>(page, 0).Text = "";
        Assert.False(button.IsEnabled);
    }

    [Fact]
    public void TheIconButtonShowsAndHidesThePassword()
    {
        var page = StartOnLoginPage(out _);
        var password = View<Entry>(page, 1);
        var icon = View<ImageButton>(page);

        // A hidden password pairs with the open-eye glyph, and the visible one with the slashed
        // eye.
        Assert.Equal((true, "\uf06e"), (password.IsPassword, ((FontImageSource)icon.Source).Glyph));
        icon.SendClicked();
        Assert.Equal((false, "\uf070"), (password.IsPassword, ((FontImageSource)icon.Source).Glyph));
        icon.SendClicked();
        Assert.True(password.IsPassword);
    }

    [Fact]
    public async Task AResetLinkLogsInOnce()
    {
        var page = StartOnLoginPage(out var activity);
        // Mixed case still finds the account, since the service matches emails ignoring case, and
        // the printed mail uses the lowercase address stored for it.
        View<Entry>(page, 0).Text = "Ben.Okafor@student.example";
        TapResetPassword(page);

        await WaitFor(() => Alerts(page).Any());
        Assert.Equal(["We have sent you a link to log in."], Alerts(page));
        var link = Regex.Match(Mail.ToString(), @"mail to ben\.okafor@student\.example: (\S+)").Groups[1].Value;
        // Deliver succeeds only if the link's scheme, host and path match the activity's intent
        // filter.
        Assert.True(Host.Deliver(activity, link));
        await WaitFor(() => Shown is StartPage);
        Assert.Equal("Ben Okafor", Shown!.Title);

        // The same link in a fresh app is refused, because the service removed the token on first
        // use; LoginWithTokenAsync then shows a new login page with the invalid alert.
        Host.Start(link);
        await WaitFor(() => Shown is LoginPage login && Alerts(login).Any());
        Assert.Equal([Invalid], Alerts(Shown!));
    }

    [Fact]
    public async Task AResetForAnUnknownEmailShowsTheInvalidAlert()
    {
        var page = StartOnLoginPage(out _);
        View<Entry>(page, 0).Text = "nobody@student.example";
        // The service answers an unknown email with NotFound, so ResetPasswordAsync returns false
        // and the page shows the invalid alert instead of the sent one.
        TapResetPassword(page);

        await WaitFor(() => Alerts(page).Any());
        Assert.Equal([Invalid], Alerts(page));
    }
}
