using System.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace FenvaTix.App.Base.Extensions
{
    /// <summary>
    /// {local:Translate KEY}: the English text of KEY from Resources/Strings.resx, or KEY itself
    /// where it has no text.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension<string>
    {
        static readonly ResourceManager Strings = new("FenvaTix.App.Base.Resources.Strings", typeof(TranslateExtension).Assembly);

        public string Text { get; set; } = "";

        public static string Translate(string key) => Strings.GetString(key) ?? key;

        public string ProvideValue(IServiceProvider serviceProvider) => Translate(Text);

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
