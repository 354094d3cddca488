// Stand-in for the MAUI platform host (no Android and no screen here). It starts the app as
// Android would: one main thread with a dispatcher and timers, an application handler holding a
// MauiContext, the Essentials services the app reaches, the window lifecycle, and a screen that
// reads the visible texts of the current page.
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Networking;

namespace Microsoft.Maui.StandIn;

public static class StandInHost
{
    static MainThread main;

    public static MauiApp MauiApp { get; private set; }
    public static Application App { get; private set; }
    public static Window Window { get; private set; }
    public static StandInDevice Device { get; } = new();
    /// <summary>The last exception thrown on the main thread, which an Android host would end the app on.</summary>
    public static Exception Unhandled { get; set; }

    /// <summary>
    /// Starts the app: the first call also starts the main thread and the device services. As on
    /// Android, the launched activity is created once the app exists and before its window shows.
    /// </summary>
    public static void Start(Func<MauiApp> createMauiApp, Action launchActivity = null)
    {
        if (main is null)
        {
            main = new MainThread();
            DispatcherProvider.SetCurrent(main);
            SetService(typeof(Preferences), "SetDefault", Device);
            SetService(typeof(DeviceDisplay), "SetCurrent", Device);
            SetService(typeof(Connectivity), "SetCurrent", Device);
            SetService(typeof(Share), "SetDefault", Device);
            SetService(typeof(AppInfo), "SetCurrent", Device);
            typeof(ApplicationModel.MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { (Func<bool>)(() => !main.IsDispatchRequired), (Action<Action>)(a => main.Dispatch(a)) });
        }
        Run(() =>
        {
            MauiApp = createMauiApp();
            App = (Application)MauiApp.Services.GetRequiredService<IApplication>();
            var context = new MauiContext(MauiApp.Services);
            App.Handler = new ElementHandler(context);
            launchActivity?.Invoke();
            Window = (Window)((IApplication)App).CreateWindow(new ActivationState(context));
            Window.Handler = new ElementHandler(context);
            ((IWindow)Window).Created();
            ((IWindow)Window).Activated();
            ShowCurrentPage();
        });
    }

    /// <summary>The app goes to the background and comes back, as when the user switches apps.</summary>
    public static void Resume() => Run(() =>
    {
        ((IWindow)Window).Stopped();
        ((IWindow)Window).Resumed();
    });

    /// <summary>Runs an action on the main thread and waits for it.</summary>
    public static void Run(Action action) => Run(() => { action(); return 0; });

    public static T Run<T>(Func<T> func)
    {
        if (!main.IsDispatchRequired)
            return func();
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        main.Dispatch(() =>
        {
            try { done.SetResult(func()); }
            catch (Exception e) { done.SetException(e); }
        });
        return done.Task.GetAwaiter().GetResult();
    }

    /// <summary>Waits until the condition holds on the main thread, or throws after the timeout.</summary>
    public static void WaitFor(Func<bool> condition, int timeoutMs = 10000)
    {
        var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        while (!Run(condition))
        {
            if (DateTime.UtcNow > end)
                throw new TimeoutException("The screen did not reach the expected state:\n" + Screen());
            Thread.Sleep(20);
        }
    }

    /// <summary>A finger taps the view: its tap recognizer for that number of taps fires, as the platform sends it.</summary>
    public static void Tap(View view, int taps = 1) => Run(() =>
    {
        var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().First(t => t.NumberOfTapsRequired == taps);
        typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tap, new object[] { view, null });
    });

    public static Page CurrentPage => Run(() => Shell.Current?.CurrentPage ?? Window.Page);

    /// <summary>The visible texts of the current page, one a line, as the screen shows them.</summary>
    public static string Screen() => Run(() => string.Join("\n", Texts(Shell.Current?.CurrentPage ?? Window.Page)));

    static IEnumerable<string> Texts(IVisualTreeElement element)
    {
        if (element is VisualElement { IsVisible: false })
            yield break;
        string text = element switch
        {
            Label label => label.FormattedText?.ToString() ?? label.Text,
            Button button => button.Text,
            InputView input => input.Text,
            _ => null,
        };
        if (!string.IsNullOrEmpty(text))
            yield return text;
        var children = Children(element);
        // A list draws its items from its template: the carousel its current one, a list all of them.
        if (element is ItemsView { ItemTemplate: DataTemplate template } list)
            children = children.Concat((list.ItemsSource?.Cast<object>() ?? []).Where((item, i) => list is not CarouselView carousel || i == carousel.Position)
                .Select(item => { var view = (View)template.CreateContent(); view.BindingContext = item; return (IVisualTreeElement)view; }));
        foreach (var child in children)
            foreach (var t in Texts(child))
                yield return t;
    }

    /// <summary>A page's views, its title bar among them.</summary>
    static IEnumerable<IVisualTreeElement> Children(IVisualTreeElement element) =>
        element is Page page && Shell.GetTitleView(page) is View title ? element.GetVisualChildren().Append(title).Distinct() : element.GetVisualChildren();

    /// <summary>The compatibility renderer made for a view when its page was shown, if one is registered for it.</summary>
    public static object RendererOf(Element element) => Run(() => renderers.TryGetValue(element, out var renderer) ? renderer : null);

    static readonly ConditionalWeakTable<Element, object> renderers = new();

    static void Render(IVisualTreeElement element)
    {
        if (element is Element view && !renderers.TryGetValue(view, out _)
            && Controls.Compatibility.Hosting.AppHostBuilderExtensions.CreateRenderer(view, Android.App.Application.Context) is { } renderer)
            renderers.Add(view, renderer);
        foreach (var child in Children(element))
            Render(child);
    }

    /// <summary>Creates the Shell's first page and sends it Appearing, as the platform does once it is on screen.</summary>
    static void ShowCurrentPage()
    {
        if (Window.Page is Shell shell)
        {
            Render(((IShellContentController)shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent());
            shell.Navigated += (_, _) => Render(shell.CurrentPage);
        }
        typeof(Window).GetMethod("SendWindowAppearing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Window, null);
    }

    static void SetService(Type type, string method, object service) =>
        type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new[] { service });

    class ElementHandler : IElementHandler
    {
        public ElementHandler(IMauiContext context) => MauiContext = context;

        public object PlatformView => null;
        public IElement VirtualView { get; private set; }
        public IMauiContext MauiContext { get; private set; }

        public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
        public void SetVirtualView(IElement view) => VirtualView = view;
        public void UpdateValue(string property) { }
        public void Invoke(string command, object args = null) { }
        public void DisconnectHandler() => VirtualView = null;
    }

    /// <summary>The app's one main thread: a loop that runs what is dispatched to it, in order.</summary>
    class MainThread : IDispatcher, IDispatcherProvider
    {
        readonly BlockingCollection<Action> queue = new();
        readonly Thread thread;

        public MainThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new Context(this));
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try { action(); }
                catch (Exception e) { Unhandled = e; Console.Error.WriteLine("Unhandled on the main thread: " + e); }
            }
        }

        public IDispatcher GetForCurrentThread() => this;
        public bool IsDispatchRequired => Thread.CurrentThread != thread;

        public bool Dispatch(Action action)
        {
            queue.Add(action);
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => Dispatch(action));
            return true;
        }

        public IDispatcherTimer CreateTimer() => new DispatcherTimer(this);

        class Context : SynchronizationContext
        {
            readonly MainThread main;
            public Context(MainThread main) => this.main = main;
            public override void Post(SendOrPostCallback d, object state) => main.Dispatch(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => d(state);
            public override SynchronizationContext CreateCopy() => this;
        }
    }

    class DispatcherTimer : IDispatcherTimer
    {
        readonly IDispatcher dispatcher;
        Timer timer;

        public DispatcherTimer(IDispatcher dispatcher) => this.dispatcher = dispatcher;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => timer is not null;
        public event EventHandler Tick;

        public void Start()
        {
            Stop();
            timer = new Timer(_ => dispatcher.Dispatch(() =>
            {
                if (!IsRunning)
                    return;
                if (!IsRepeating)
                    Stop();
                Tick?.Invoke(this, EventArgs.Empty);
            }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}

/// <summary>The phone: in-memory preferences, its display, the network, the share sheet and the system theme.</summary>
public class StandInDevice : IPreferences, IDeviceDisplay, IConnectivity, IShare, IAppInfo
{
    readonly ConcurrentDictionary<string, object> preferences = new();

    public List<ShareTextRequest> Shared { get; } = new();
    public AppTheme RequestedTheme { get; set; } = AppTheme.Light;
    public NetworkAccess NetworkAccess { get; set; } = NetworkAccess.Internet;

    public bool ContainsKey(string key, string sharedName = null) => preferences.ContainsKey(key);
    public void Remove(string key, string sharedName = null) => preferences.TryRemove(key, out _);
    public void Clear(string sharedName = null) => preferences.Clear();
    public void Set<T>(string key, T value, string sharedName = null) => preferences[key] = value;

    public T Get<T>(string key, T defaultValue, string sharedName = null) =>
        preferences.TryGetValue(key, out var value) ? (T)Convert.ChangeType(value, typeof(T)) : defaultValue;

    public bool KeepScreenOn { get; set; }
    public DisplayInfo MainDisplayInfo => new(1080, 2400, 2.625, DisplayOrientation.Portrait, DisplayRotation.Rotation0);
    public event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged { add { } remove { } }

    public IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };
    public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }

    public Task RequestAsync(ShareTextRequest request)
    {
        Shared.Add(request);
        Console.WriteLine("Share: " + request.Text);
        return Task.CompletedTask;
    }

    public Task RequestAsync(ShareFileRequest request) => throw new NotSupportedException();
    public Task RequestAsync(ShareMultipleFilesRequest request) => throw new NotSupportedException();

    public string PackageName => "com.quaviza";
    public string Name => "Quaviza";
    public string VersionString => "1.0";
    public Version Version => new(1, 0);
    public string BuildString => "1";
    public void ShowSettingsUI() { }
    public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
    public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
}
