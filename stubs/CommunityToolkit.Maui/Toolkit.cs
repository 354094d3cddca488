// Stand-in for CommunityToolkit.Maui (not served here): the status bar and navigation bar of the
// device are kept as plain values, popups and toasts are kept in lists the screen stand-in can read.
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Core.Platform;
using Microsoft.Maui.Graphics;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace CommunityToolkit.Maui.Core
{
    public enum StatusBarStyle { Default, LightContent, DarkContent }

    public enum ToastDuration { Short, Long }
}

namespace CommunityToolkit.Maui.Core.Platform
{
    /// <summary>The device's status bar: it keeps the colour and style last set.</summary>
    public static class StatusBar
    {
        public static Color Color { get; private set; }
        public static StatusBarStyle Style { get; private set; }

        public static void SetColor(Color color) => Color = color;

        public static void SetStyle(StatusBarStyle style) => Style = style;
    }
}

namespace CommunityToolkit.Maui.Behaviors
{
    /// <summary>Applies its colour and style to the status bar when its page appears.</summary>
    public class StatusBarBehavior : Behavior<Page>
    {
        public static readonly BindableProperty StatusBarColorProperty = BindableProperty.Create(nameof(StatusBarColor), typeof(Color), typeof(StatusBarBehavior), Colors.Transparent);
        public static readonly BindableProperty StatusBarStyleProperty = BindableProperty.Create(nameof(StatusBarStyle), typeof(StatusBarStyle), typeof(StatusBarBehavior), StatusBarStyle.Default);

        public Color StatusBarColor
        {
            get => (Color)GetValue(StatusBarColorProperty);
            set => SetValue(StatusBarColorProperty, value);
        }

        public StatusBarStyle StatusBarStyle
        {
            get => (StatusBarStyle)GetValue(StatusBarStyleProperty);
            set => SetValue(StatusBarStyleProperty, value);
        }

        protected override void OnAttachedTo(Page page)
        {
            base.OnAttachedTo(page);
            page.Appearing += OnAppearing;
        }

        protected override void OnDetachingFrom(Page page)
        {
            page.Appearing -= OnAppearing;
            base.OnDetachingFrom(page);
        }

        void OnAppearing(object sender, EventArgs e)
        {
            StatusBar.SetColor(StatusBarColor);
            StatusBar.SetStyle(StatusBarStyle);
        }
    }
}

namespace CommunityToolkit.Maui.PlatformConfiguration.AndroidSpecific
{
    public static class NavigationBar
    {
        // XAML names this type with assembly=CommunityToolkit.Maui; here it lives in the stand-ins' assembly.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void AnswerForTheToolkitAssembly() => AppDomain.CurrentDomain.AssemblyResolve +=
            (_, args) => new System.Reflection.AssemblyName(args.Name).Name == "CommunityToolkit.Maui" ? typeof(NavigationBar).Assembly : null;

        public static readonly BindableProperty ColorProperty = BindableProperty.CreateAttached("Color", typeof(Color), typeof(NavigationBar), Colors.Transparent);

        public static Color GetColor(BindableObject element) => (Color)element.GetValue(ColorProperty);

        public static void SetColor(BindableObject element, Color color) => element.SetValue(ColorProperty, color);
    }
}

namespace CommunityToolkit.Maui.Views
{
    /// <summary>A popup shown over a page; the open ones are kept in <see cref="Open"/>.</summary>
    public class Popup : ContentView
    {
        public static List<Popup> Open { get; } = new();

        public event EventHandler Closed;

        public void Close()
        {
            Open.Remove(this);
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    public static class PopupExtensions
    {
        public static void ShowPopup(this Page page, Popup popup)
        {
            popup.Parent = page;
            Popup.Open.Add(popup);
        }
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    /// <summary>A toast: showing it adds its text to <see cref="Shown"/>.</summary>
    public class Toast
    {
        public static List<string> Shown { get; } = new();

        public string Text { get; private init; }

        public static Toast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14) => new() { Text = message };

        public Task Show(CancellationToken token = default)
        {
            lock (Shown)
                Shown.Add(Text);
            return Task.CompletedTask;
        }
    }
}
