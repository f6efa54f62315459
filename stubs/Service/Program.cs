// Stand-in for the app's web service at ServiceUrlBase: logins against accounts.json, password
// reset links "mailed" by printing them, and one-time link tokens.
using System.Collections.Concurrent;
using System.Text.Json;

ServiceStub.Create(args).Run();

public static class ServiceStub
{
    const string LinkBase = "https://www.service.example/token/android/";

    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var accounts = JsonSerializer.Deserialize<Account[]>(
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "accounts.json")), JsonSerializerOptions.Web)!;
        var linkTokens = new ConcurrentDictionary<string, Account>();
        Account? Find(string? email) =>
            accounts.FirstOrDefault(account => string.Equals(account.Email, email, StringComparison.OrdinalIgnoreCase));
        IResult SessionOf(Account account) => Results.Ok(new { token = NewToken(), name = account.Name });

        var api = app.MapGroup("/api");
        api.MapPost("login", (Request request) =>
            Find(request.Email) is { } account && account.Password == request.Password
                ? SessionOf(account)
                : Results.Unauthorized());
        api.MapPost("password/reset", (Request request) =>
        {
            if (Find(request.Email) is not { } account)
                return Results.NotFound();
            var token = NewToken();
            linkTokens[token] = account;
            Console.WriteLine($"mail to {account.Email}: {LinkBase}{token}");
            return Results.Ok();
        });
        api.MapPost("token", (Request request) =>
            request.Token != null && linkTokens.TryRemove(request.Token, out var account)
                ? SessionOf(account)
                : Results.Unauthorized());
        return app;
    }

    static string NewToken() => Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(16));

    record Account(string Email, string Password, string Name);

    record Request(string? Email, string? Password, string? Token);
}
