/*
 * Android application class that hands MAUI startup to MauiProgram.CreateMauiApp.
 */
using Android.App;
using Android.Runtime;
using FenvaTix.App.Base;
using Microsoft.Maui;
using Microsoft.Maui.Hosting;
using System;

namespace FenvaTix.App.Student;

[Application]
public class MainApplication : MauiApplication
{
    /// <summary>
    /// The Android runtime uses this handle constructor to create the managed instance.
    /// </summary>
    public MainApplication(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
    {
    }

    protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}
