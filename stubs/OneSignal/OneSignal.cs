// Stand-in for the push SDK OneSignalSDK.DotNet, which NuGet does not serve here: it keeps the
// app id it was given and registers nothing with a push service.
namespace OneSignalSDK.DotNet;

public static class OneSignal
{
    public static string? AppId { get; private set; }

    public static void Initialize(string appId) => AppId = appId;
}
