using Microsoft.Maui.Controls;

namespace FenvaTix.App.Base.Views
{
    /// <summary>
    /// The page after login, titled with the student's name.
    /// </summary>
    public class StartPage : ContentPage
    {
        public StartPage(string name)
        {
            Title = name;
            SetDynamicResource(BackgroundProperty, "StartPageBackgroundGradient");
        }
    }
}
