// Stand-in for the Android-only part of MAUI: MauiApplication and MauiAppCompatActivity, and the
// main-thread dispatcher Android hands MAUI. There is no main looper here, so work runs inline.
using Android.OS;
using Android.Runtime;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui
{
    public abstract class MauiApplication : IPlatformApplication
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership)
        {
        }

        public IServiceProvider Services { get; private set; } = null!;
        public IApplication Application { get; private set; } = null!;

        protected abstract MauiApp CreateMauiApp();

        public virtual void OnCreate()
        {
            DispatcherProvider.SetCurrent(new MainThreadDispatcher());
            IPlatformApplication.Current = this;
            Services = CreateMauiApp().Services;
            Application = Services.GetRequiredService<IApplication>();
        }
    }

    public class MauiAppCompatActivity : Android.App.Activity
    {
        protected override void OnCreate(Bundle? savedInstanceState)
        {
            var platform = IPlatformApplication.Current!;
            platform.Application.CreateWindow(new ActivationState(new MauiContext(platform.Services)));
        }
    }

    sealed class MainThreadDispatcher : IDispatcherProvider, IDispatcher
    {
        public bool IsDispatchRequired => false;

        public IDispatcher GetForCurrentThread() => this;

        public bool Dispatch(Action action)
        {
            action();
            return true;
        }

        /// <summary>
        /// Unlike MAUI's Android dispatcher, which posts to the main looper, the delayed action
        /// runs here on a thread-pool continuation.
        /// </summary>
        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => action());
            return true;
        }

        /// <summary>
        /// MAUI's dispatcher returns a working timer; this stub throws instead.
        /// </summary>
        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
    }
}
