/*
 * Shows hymns in a horizontally swiped carousel, opened at the hymn number passed in the Shell
 * query "number". On first navigation it draws a shimmering SkiaSharp skeleton, builds the
 * carousel in code from the view model's Hymns, moves it to number - 1, cross-fades the two, and
 * then expands the menu buttons and loads the keypads. Each time the page appears it subscribes to
 * theme changes and keeps the screen on. When it disappears it saves the last song and time to
 * Preferences, stops audio, releases the screen and unsubscribes. Label font sizes are bound to
 * FontSizeSlider, whose value is persisted.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Plugin.Maui.Audio;
using Plugin.StoreReview;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using quaviza.Behaviors;
using quaviza.Controls;
using quaviza.Converters;
using quaviza.Services;
using quaviza.ViewModels;
using SkiaSharp.Views.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
namespace quaviza;

[QueryProperty(nameof(Number), "number")]
[SQLite.Preserve(AllMembers = true)]
public partial class ReadHymn : ContentPage
{
    /// <summary>
    /// Unescaped query value, later parsed with Convert.ToInt16 to position the carousel: "12"
    /// selects item index 11, and an empty or non-numeric value makes that conversion throw.
    /// </summary>
    private string number = "";
    private readonly Database _database;
    private double lastPanY;
    private uint duration = 200;
    private double openY = 200;
    private string? _startNumber = "";
    /// <summary>
    /// Saved as LastSong when the page goes away and used as the target number when the page is
    /// rebuilt after a theme change; null is stored as an empty string.
    /// </summary>
    private string? _newPosition = "";
    private bool isFavorite = false;
    private bool isReadingText = false;
    private int favorite;
    private int _songNumber;
    private string hymn_number = "";
    public string? Number
    {
        get => number;
        set
        {
            // Shell hands the query value over URL-encoded, so escapes such as %20 are turned back
            // into plain characters before the value is parsed.
            number = Uri.UnescapeDataString(value);
        }
    }
    string scrollingTitle = "";
    private float shimmerOffset = 3;
    private bool _UserClickedButton;
    private bool isFontSizeSliderVisible;
    readonly double EnglishBtnOffsetX = -60;
    readonly double EnglishBtnOffsetY = -100;
    /// <summary>
    /// Has no initializer, so it stays 0.
    /// </summary>
    readonly double LikeBtnOffsetX;
    readonly double LikeBtnOffsetY = -60;
    readonly double FontSizeBtnOffsetX = 60;
    readonly double FontSizeBtnOffsetY = -100;
    private int count;

    private IAudioManager? audioManager;
    private IAudioPlayer? player;
    private IAudioPlayer? likePlayer;
    private bool isPlaying = false;
    private bool userIsDraggingSlider = false;
    private string? audioFile;
    private CarouselView? carouselView;
    private bool isEngVersionOpen = false;
    private bool isSongNotesOpen = false;
    private bool isKeyPadOpen = false;
    private bool areMenuButtonsExpanded = false;
    /// <summary>
    /// CarouselView casts BindingContext to ReadHymnVM to read Hymns, so the context set here must
    /// stay that type.
    /// </summary>
    public ReadHymn()
    {
        InitializeComponent();
        _database = new();
        audioManager = AudioManager.Current;
        BindingContext = new ReadHymnVM();
    }
    /// <summary>
    /// Rebuilds the page for the new theme: the top page is removed and a fresh ReadHymn is opened
    /// at _newPosition, so the carousel, its colours and the skeleton are created again.
    /// </summary>
    private async void OnRequestedThemeChanged(object? sender, AppThemeChangedEventArgs e)
    {
        Routing.RegisterRoute("ReadHymn", typeof(ReadHymn));
        await Task.Delay(10);
        var navigation = Shell.Current.Navigation;
        // Pop the current page if it exists in the stack
        if (navigation.NavigationStack.Count > 1)
        {
            navigation.RemovePage(navigation.NavigationStack[navigation.NavigationStack.Count - 1]);
        }
        // Navigate to the new page
        await Shell.Current.GoToAsync($"{nameof(ReadHymn)}?number={Convert.ToInt32(_newPosition)}");
    }
    protected override async void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // Built once: coming back to this page from one above it keeps its carousel and keypad.
        if (carouselView == null)
            ShowSkeletonLoader();
    }
    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // Attached each time the page shows, since leaving it detaches the handler.
        Microsoft.Maui.Controls.Application.Current.RequestedThemeChanged += OnRequestedThemeChanged;
        await Task.Delay(10);
        await AnimateAudioPlayer();
        DeviceDisplay.KeepScreenOn = true;
        CrossStoreReview.Current.RequestReview(false);
    }
    protected override async void OnDisappearing()
    {
        base.OnDisappearing();
        await SavePreferencesAsync();
    }
    /// <summary>
    /// Preferences are written on a worker thread; the code after the await resumes in the page's
    /// context, so StopAudio, KeepScreenOn and the unsubscribe run there.
    /// </summary>
    private async Task SavePreferencesAsync()
    {
        await Task.Run(() =>
        {
            Preferences.Set("LastSong", _newPosition ?? "");
            var currentDate = DateTime.Now;
            // DateTime.Now formatted with the current culture's default pattern, so the stored
            // text varies with device locale.
            Preferences.Set("LastSeen", $"{currentDate}");
        });
        if (isPlaying == true)
        {
            StopAudio();
        }
        DeviceDisplay.KeepScreenOn = false;
        // Pairs with the subscription in OnAppearing so the handler is attached at most once at a
        // time.
        Microsoft.Maui.Controls.Application.Current.RequestedThemeChanged -= OnRequestedThemeChanged;
    }
    protected override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }
    /// <summary>
    /// Runs only on first navigation: skeleton canvas first, then the carousel is built and
    /// positioned, the two are cross-faded, the canvas is removed, and the buttons and keypads come
    /// last.
    /// </summary>
    private async void ShowSkeletonLoader()
    {
        var skiaView = new SKCanvasView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            ZIndex = -2,
        };
        ParentGrid.Children.Add(skiaView);
        // The timer adds 9 every 16 ms; from -300 it passes 3500 after 423 ticks, about 6.8 s, and
        // wraps to -1000.
        shimmerOffset = -300;
        // Captured by the timer lambda; once set to false further down, the callback returns
        // false, which stops the timer.
        bool animate = true;
        Microsoft.Maui.Controls.Device.StartTimer(TimeSpan.FromMilliseconds(16), () =>
        {
            if (!animate)
                return false;
            shimmerOffset += 9f;
            if (shimmerOffset > 3500)
                shimmerOffset = -1000;
            skiaView.InvalidateSurface();
            return true;
        });
        // Every rectangle and the third argument are scaled by canvas width, so the layout follows
        // the device: at w = 1080 the first bar spans y 291.6 to 356.4 with 37.8 as its third
        // argument.
        skiaView.PaintSurface += (s, e) =>
        {
            var surface = e.Surface;
            var canvas = surface.Canvas;
            canvas.Clear();
            var info = e.Info;
            float w = info.Width;
            float h = info.Height;
            // Draw layout skeletons (title, verse, etc.)
            DrawSkeletonElement(canvas, new SKRect(10, w * 0.27f, w - 60, w * 0.33f), w * 0.035f);
            DrawSkeletonElement(canvas, new SKRect(20, w * -0.05f, h - 60, w * 0.09f), w * 0.02f);
            DrawSkeletonElement(canvas, new SKRect(20, w * 0.045f, h - 60, w * 0.10f), w * 0.02f);
            DrawSkeletonElement(canvas, new SKRect(20, w * 0.19f, w * 1.2f, w * 0.25f), w * 0.025f);
            DrawSkeletonElement(canvas, new SKRect(20, w * 0.50f, h - 60, w * 0.58f), w * 0.025f);
            DrawSkeletonElement(canvas, new SKRect(20, w * 0.684f, h - 60, w * 0.79f), w * 0.025f);
            DrawSkeletonElement(canvas, new SKRect(20, w * 1, h - 60, w * 1.08f), w * 0.025f);
            DrawSkeletonElement(canvas, new SKRect(20, w * 1.29f, h - 60, w * 1.37f), w * 0.025f);
        };
        // The skeleton stays on screen for at least 400 ms before the carousel is built.
        await Task.Delay(400);
        await Task.Run(async () =>
        {
            // Task.Run only queues the work; creating the carousel and adding it to ParentGrid
            // happen on the main thread because they touch the visual tree.
            Microsoft.Maui.Controls.Device.BeginInvokeOnMainThread(() =>
            {
                CarouselView();
                ParentGrid.Children.Add(carouselView);
            });
            await Task.Delay(10);
        });
        await Task.Delay(10);
        // Carousel positions are zero-based, so hymn 1 is index 0.
        carouselView.Position = Convert.ToInt16(number) - 1;
        _startNumber = number;
        _songNumber = Convert.ToInt16(number);
        StartUpSong().ConfigureAwait(false);
        if (carouselView.Position != 0)
        {
            carouselView.Position = Convert.ToInt16(number) - 1;
        }
        // Then fade in main content
        await Task.WhenAll(
            skiaView.FadeTo(0, 100),
            carouselView.FadeTo(1, 100)
        );
        // Stops the shimmer timer before its canvas is taken away.
        animate = false;
        Microsoft.Maui.Controls.Device.BeginInvokeOnMainThread(() =>
        {
            ParentGrid.Children.Remove(skiaView);
        });
        // Buttons and keypads are set up only after the hymn text is visible.
        await ExpandButtons();
        await Load_Keypads();
    }
    /// <summary>
    /// MAUI colour channels run 0 to 1 and are scaled to bytes, with the cast truncating: 0.5 gives
    /// 127. A missing key gives gray, and a resource that is not a Color makes the cast throw.
    /// </summary>
    private SKColor GetThemedColorFromResource(string lightResourceKey, string darkResourceKey)
    {
        bool isDark = Microsoft.Maui.Controls.Application.Current.RequestedTheme == AppTheme.Dark;
        var key = isDark ? darkResourceKey : lightResourceKey;
        if (Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out var resource))
        {
            var color = (Microsoft.Maui.Graphics.Color)resource;
            return new SKColor(
                (byte)(color.Red * 255),
                (byte)(color.Green * 255),
                (byte)(color.Blue * 255),
                (byte)(color.Alpha * 255));
        }
        return SKColors.Gray;
    }
    /// <summary>
    /// The local variable hides the field until it is copied to it below; PositionChanged is wired
    /// here, and the saved font scale is restored before any item is shown.
    /// </summary>
    private void CarouselView()
    {
        var carouselView = new CarouselView
        {
            ZIndex = -2,
            ItemsSource = ((ReadHymnVM)BindingContext).Hymns,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            IsScrollAnimated = false,
            ItemTemplate = new DataTemplate(() =>
            {
                // One view per hymn, nested as scroll view, rounded border and stack: title,
                // second title, key, divider, verse 1, chorus, then verses 2 to 6 in reading
                // order.
                ScrollView ReadScrollView = new ScrollView()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = GetAppThemeColor("WhiteSmokey", "#1c3945"),
                    VerticalScrollBarVisibility = ScrollBarVisibility.Never
                };

                Border roundedCorner = new Border()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(15),
                    StrokeThickness = 0,
                    BackgroundColor = GetAppThemeColor("WhiteColor", "#2b5161"),
                    StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle()
                    {
                        CornerRadius = 20,
                    },
                };
                StackLayout verseStack = new StackLayout
                {
                    Spacing = 10,
                    Padding = new Thickness(20, 30, 20, 60),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                };
                //song title
                Label title = new Label
                {
                    FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold,
                    HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Start,
                    Opacity = 0.8,
                    Style = (Microsoft.Maui.Controls.Style)Microsoft.Maui.Controls.Application.Current.Resources["LabelStyle"]
                };
                // Binding paths are the lower-case property names of each Hymns item.
                title.SetBinding(Label.TextProperty, "title");
                // Each label's size follows FontSizeSlider through CreateFontBinding, with its own
                // base size: 20 for the title, 14 for subtitles.
                title.SetBinding(Label.FontSizeProperty, CreateFontBinding(20));
                Label title2 = new Label
                {
                    HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Start,
                    Margin = new Thickness(0, -10, 0, 5),
                    Style = (Microsoft.Maui.Controls.Style)Microsoft.Maui.Controls.Application.Current.Resources["LabelStyle"]
                };
                title2.SetBinding(Label.TextProperty, "title2");
                title2.SetBinding(Label.FontSizeProperty, CreateFontBinding(14));
                //title subtitle
                Label key = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(0, -13, 0, 5),
                    Style = (Microsoft.Maui.Controls.Style)Microsoft.Maui.Controls.Application.Current.Resources["LabelStyle"]
                };
                key.SetBinding(Label.TextProperty, "key");
                key.SetBinding(Label.FontSizeProperty, CreateFontBinding(14));
                BoxView boxView = new BoxView
                {
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = GetAppThemeColor("#dbe1ef", "#3b5f6a"),
                    Margin = new Thickness(0, 10, 0, 5),
                };
                //verse1
                Label verse1_block = CreateVerseLabel("V1NotEmpty", "verse1", "[ Verse 1 ]");
                //chorus
                StackLayout chorus_block = CreateChorusStack();
                //verse2
                Label verse2_block = CreateVerseLabel("V2NotEmpty", "verse2", "[ Verse 2 ]");
                Label verse3_block = CreateVerseLabel("V3NotEmpty", "verse3", "[ Verse 3 ]");
                Label verse4_block = CreateVerseLabel("V4NotEmpty", "verse4", "[ Verse 4 ]");
                Label verse5_block = CreateVerseLabel("V5NotEmpty", "verse5", "[ Verse 5 ]");
                Label verse6_block = CreateVerseLabel("V6NotEmpty", "verse6", "[ Verse 6 ]");
                verseStack.Children.Add(title);
                verseStack.Children.Add(title2);
                verseStack.Children.Add(key);
                verseStack.Children.Add(boxView);
                verseStack.Children.Add(verse1_block);
                verseStack.Children.Add(chorus_block);
                verseStack.Children.Add(verse2_block);
                verseStack.Children.Add(verse3_block);
                verseStack.Children.Add(verse4_block);
                verseStack.Children.Add(verse5_block);
                verseStack.Children.Add(verse6_block);
                roundedCorner.Content = verseStack;
                ReadScrollView.Content = roundedCorner;
                // Every item view created by the template attaches the same Scrolled handler.
                ReadScrollView.Scrolled += ReadScrollView_Scrolled;
                return ReadScrollView;
            })
        };
        this.carouselView = carouselView;
        carouselView.PositionChanged += carouselView_PositionChanged;
        // Falls back to 1.0 when nothing was saved; the label shows one decimal, so 1.0 reads
        // "1.0".
        double sliderValue = Preferences.Get("FontSizeSliderValue", 1.0);
        FontSizeSlider.Value = sliderValue;
        FontSizeLabel.Text = $"{sliderValue:F1}";
    }
    /// <summary>
    /// Every binding gets its own converter and reads the slider's Value directly; the base size
    /// travels as a string parameter, and the converter decides how the two combine.
    /// </summary>
    private Binding CreateFontBinding(int baseSize)
    {
        var converter = new Converters.FontSizeConverter();
        return new Binding
        {
            Source = FontSizeSlider,
            Path = "Value",
            Converter = converter,
            ConverterParameter = baseSize.ToString()
        };
    }
    /// <summary>
    /// Persists on every change, so the scale chosen last is what CarouselView restores next time.
    /// </summary>
    private void FontSizeSlider_ValueChanged(object sender, ValueChangedEventArgs e)
    {
        double newValue = e.NewValue;
        FontSizeLabel.Text = $"{e.NewValue:F1}";
        Preferences.Set("FontSizeSliderValue", newValue);
    }
    /// <summary>
    /// Hides the slider panel and clears the flag that tracks whether it is shown.
    /// </summary>
    private void OnCloseButtonClicked(object sender, EventArgs e)
    {
        FontSlider.IsVisible = false;
        isFontSizeSliderVisible = false;
    }
}
