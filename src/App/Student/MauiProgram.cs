/*
 * Registers the bundled font files under alias names that styles and controls can use as
 * FontFamily.
 */
using Microsoft.Maui.Hosting;

namespace FenvaTix.App.Student;

public static partial class MauiProgram
{
    /// <summary>
    /// Each AddFont maps a font file in the app resources to an alias.
    /// </summary>
    private static void ConfigureFonts(IFontCollection fonts)
    {
        fonts.AddFont("segoeui.ttf", "SegoeUIRegular");
        fonts.AddFont("segoeuib.ttf", "SegoeUIBold");
        fonts.AddFont("segoeuii.ttf", "SegoeUIItalic");
        fonts.AddFont("segoeuiz.ttf", "SegoeUIBoldItalic");
        fonts.AddFont("seguibl.ttf", "SegoeUIBlack");
        fonts.AddFont("seguibli.ttf", "SegoeUIBlackItalic");
        fonts.AddFont("seguisb.ttf", "SegoeUISemibold");
        fonts.AddFont("seguisbi.ttf", "SegoeUISemiboldItalic");
        // The FontAwesome alias supplies icon glyphs rather than text.
        fonts.AddFont("fa-solid-900.ttf", "FontAwesomeSolid");
    }
}
