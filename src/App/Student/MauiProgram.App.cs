/*
 * Builds the MAUI host that runs App as the application, with fonts added through ConfigureFonts.
 */
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;

namespace FenvaTix.App.Student;

public static partial class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<App>().ConfigureFonts(ConfigureFonts);
        return builder.Build();
    }
}
