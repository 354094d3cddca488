/*
 * Builds the MAUI app with App as its application class and turns on the Community Toolkit. It
 * registers the compatibility MarqueeLabelRenderer to draw MarqueeLabel.
 */
using CommunityToolkit.Maui;
using Microsoft.Maui.Controls.Compatibility.Hosting;
using quaviza.Controls;
using quaviza.Platforms.Android;

namespace quaviza;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit()
            .ConfigureMauiHandlers(handlers => handlers.AddCompatibilityRenderer(typeof(MarqueeLabel), typeof(MarqueeLabelRenderer)));
        return builder.Build();
    }
}
