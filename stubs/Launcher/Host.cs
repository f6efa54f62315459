// Stand-in for what Android does to start the app, and no more: it creates the application,
// starts the launcher activity and hands it the links that its intent filter takes.
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Runtime;
using FenvaTix.App.Student;

public static class Host
{
    public static Activity Start(string? link)
    {
        new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
        var type = typeof(MainApplication).Assembly.GetTypes()
            .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        var activity = (Activity)Activator.CreateInstance(type)!;
        activity.Create(Takes(type, link) ? new Intent(Intent.ActionView, link) : new Intent(Intent.ActionMain));
        return activity;
    }

    /// <summary>
    /// Hands a link to the running activity as a new intent, when its intent filter takes it.
    /// </summary>
    public static bool Deliver(Activity activity, string link)
    {
        if (!Takes(activity.GetType(), link))
            return false;
        activity.NewIntent(new Intent(Intent.ActionView, link));
        return true;
    }

    static bool Takes(Type activity, string? link) =>
        Uri.TryCreate(link, UriKind.Absolute, out var uri)
        && activity.GetCustomAttributes<IntentFilterAttribute>().Any(filter =>
            filter.Actions.Contains(Intent.ActionView)
            && filter.DataScheme == uri.Scheme
            && filter.DataHost == uri.Host
            && uri.AbsolutePath.StartsWith(filter.DataPathPrefix ?? "/"));
}
