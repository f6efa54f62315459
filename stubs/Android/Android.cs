// Stand-in for the Android types the app names: no Android device or workload exists here.
// Activity is what the host (stubs/Launcher) starts; Create and NewIntent are its calls.
namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string? Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Content.PM.LaunchMode LaunchMode { get; set; }
        public bool ResizeableActivity { get; set; }
    }

    /// <summary>
    /// Xamarin turns these filters into manifest entries at build time; here nothing registers
    /// them, and only Host matches links against them by reflection.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute(string[] actions) : Attribute
    {
        public string[] Actions { get; } = actions;
        public string[]? Categories { get; set; }
        public string? DataScheme { get; set; }
        public string? DataHost { get; set; }
        public string? DataPathPrefix { get; set; }
        public bool AutoVerify { get; set; }
    }

    public class Activity
    {
        public Content.Intent? Intent { get; set; }

        /// <summary>
        /// Android starts an activity through its whole lifecycle, OnCreate then OnStart and
        /// OnResume; this stub only stores the intent and calls OnCreate without saved state.
        /// </summary>
        public void Create(Content.Intent intent)
        {
            Intent = intent;
            OnCreate(null);
        }

        public void NewIntent(Content.Intent intent) => OnNewIntent(intent);

        protected virtual void OnCreate(OS.Bundle? savedInstanceState)
        {
        }

        protected virtual void OnNewIntent(Content.Intent? intent)
        {
        }
    }
}

namespace Android.Content
{
    public class Intent(string action, string? dataString = null)
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        public string Action { get; } = action;
        public string? DataString { get; } = dataString;
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
        Density = 0x1000,
    }

    public enum LaunchMode
    {
        Multiple,
        SingleTop,
        SingleTask,
        SingleInstance,
    }
}

namespace Android.OS
{
    public sealed class Bundle
    {
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
        TransferGlobalRef,
    }

    public static class ResourceIdManager
    {
        // Android renumbers the ids of referenced libraries here; this app has none to renumber.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Views
{
    public class View
    {
    }
}

namespace Android.Widget
{
    public class TextView : Views.View
    {
    }
}
