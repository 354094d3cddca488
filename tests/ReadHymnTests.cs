using CommunityToolkit.Maui.Alerts;
using Path = Microsoft.Maui.Controls.Shapes.Path;
using Microsoft.Maui.StandIn;
using static Microsoft.Maui.StandIn.StandInHost;
using Plugin.Maui.Audio;
using SkiaSharp;
using SkiaSharp.Views.Maui.Controls;

namespace quaviza.Tests;

public class ReadHymnTests : IClassFixture<AppFixture>
{
    /// <summary>
    /// The tests treat the last player in this list as the most recently loaded one.
    /// </summary>
    static List<AudioPlayer> Players => ((AudioManager)AudioManager.Current).Players;
    /// <summary>
    /// Resolves against the current page, so after a navigation it reads the new page.
    /// </summary>
    static T Find<T>(string name) where T : Element => Run(() => CurrentPage.FindByName<T>(name));
    static string Text(string name) => Find<Label>(name).Text;
    static string Title => Text("marqueeTitle");
    /// <summary>
    /// Both conditions must hold, so a state where both hearts show counts as not liked.
    /// </summary>
    static bool Liked => Find<Path>("PathLikeFilled").IsVisible && !Find<Path>("PathLikeOutline").IsVisible;
    /// <summary>
    /// Single throws if ParentGrid holds no carousel or more than one.
    /// </summary>
    static CarouselView Carousel => Run(() => Find<Grid>("ParentGrid").Children.OfType<CarouselView>().Single());

    /// <summary>Opens the hymn from the home page; the page is ready once its keypad is built.</summary>
    static ReadHymn Open(int number, Func<bool> until = null)
    {
        AppFixture.BackHome();
        Run(() => Shell.Current.GoToAsync($"ReadHymn?number={number}"));
        // until replaces the default 12-key check; the skeleton test stops waiting once a canvas
        // snapshot exists.
        WaitFor(() => CurrentPage is ReadHymn && (until ?? (() => Find<Grid>("keypad").Children.Count == 12))());
        return (ReadHymn)CurrentPage;
    }

    static void MoveTo(int number)
    {
        // Position is zero-based, so MoveTo(5) sets 4.
        Run(() => Carousel.Position = number - 1);
        // PlusBtn being enabled is part of the wait, along with the title.
        WaitFor(() => Title.StartsWith($"Song no.{number} -") && Find<Border>("PlusBtn").IsEnabled);
    }

    static void Touch(string name) => Tap(Find<View>(name));

    /// <summary>Taps a drawer's button and waits until the backdrop is fully shown or gone.</summary>
    static void Drawer(string name, bool open = true)
    {
        Touch(name);
        // Opening waits for full opacity; closing waits until the backdrop is no longer visible.
        WaitFor(() => open ? Find<BoxView>("Backdrop").Opacity == 1 : !Find<BoxView>("Backdrop").IsVisible);
    }

    [Fact]
    public void OpensOnTheSkeletonThenTheHymnAndMovingUpdatesTitleHeartAndAudio()
    {
        Open(12, () => Find<Grid>("ParentGrid").Children.OfType<SKCanvasView>().Any(v => v.Snapshot != null));
        var view = Run(() => Find<Grid>("ParentGrid").Children.OfType<SKCanvasView>().First());
        using (var skeleton = Run(() => SKBitmap.FromImage(view.Snapshot)))
        {
            // Of the two sampled points in the skeleton snapshot, one is drawn and one is
            // transparent.
            Assert.NotEqual(0, skeleton.GetPixel(200, 123).Alpha);
            Assert.Equal(0, skeleton.GetPixel(200, 170).Alpha);
            // The highlight band sweeps: a frame a little later shows it elsewhere.
            Thread.Sleep(120);
            using var later = Run(() => SKBitmap.FromImage(view.Snapshot));
            // Two snapshots 120 ms apart must differ in their bytes.
            Assert.NotEqual(skeleton.Bytes, later.Bytes);
        }
        WaitFor(() => Find<Grid>("keypad").Children.Count == 12);
        // 225 hymns in all, and position 11 is hymn 12.
        Assert.Equal((225, 11), Run(() => (Carousel.ItemsSource.Cast<object>().Count(), Carousel.Position)));
        Assert.Equal("Song no.12 - Quiet Cedar - Indigo Wren", Title);
        Assert.Contains("Placeholder line 1a for song 12", Screen());
        Assert.True(Liked);

        Run(() => Find<Button>("btnPlay").SendClicked());
        WaitFor(() => Players.LastOrDefault()?.IsPlaying == true);
        MoveTo(1);
        Assert.Equal("Song no.1 - Quiet Lantern - Amber Finch", Title);
        Assert.False(Liked);
        // Moving to hymn 1 is expected to stop the playing player within 1000 ms.
        WaitFor(() => !Players.Last().IsPlaying, 1000);

        // Back from a hymn opened above it, the page keeps its one carousel and keypad.
        var page = CurrentPage;
        // Hymn 5 is opened above this page and then popped, leaving the original page on top
        // again.
        Run(() => Shell.Current.GoToAsync("ReadHymn?number=5"));
        WaitFor(() => CurrentPage != page && Find<Grid>("keypad").Children.Count == 12);
        Run(() => Shell.Current.Navigation.PopAsync(false));
        WaitFor(() => CurrentPage == page);
        Thread.Sleep(600);
        // After a 600 ms settle, the original page shows position 0 and still 12 keys.
        Assert.Equal((0, 12), Run(() => (Carousel.Position, Find<Grid>("keypad").Children.Count)));
    }

    [Fact]
    public void KeypadMovesTheCarouselToANumberFrom1To225AndResetsOtherwise()
    {
        Open(12);
        Drawer("keypadButton");
        // Each keypad child is a Frame whose Content is a Button.
        var keys = Run(() => Find<Grid>("keypad").Children.Cast<Frame>().Select(f => (Button)f.Content).ToList());
        // A key with null Text matches '<', which is pressed as the backspace.
        void Press(string digits) { foreach (var k in digits) Run(() => keys.First(b => (b.Text ?? "<") == k.ToString()).SendClicked()); }

        Press("100");
        Assert.Equal("100", Find<Entry>("screen").Text);
        // Typing 100 moves the carousel to position 99.
        WaitFor(() => Carousel.Position == 99 && Title.StartsWith("Song no.100 -") && Liked);
        Press("C");
        Assert.Equal("0", Find<Entry>("screen").Text);
        Press("22");
        Press("6");
        Assert.Equal("0", Find<Entry>("screen").Text);
        // 226 is out of range, so the screen resets to 0 while the carousel stays at 21, where 22
        // left it.
        Assert.Equal(21, Carousel.Position);
        Press("7<");
        Assert.Equal("0", Find<Entry>("screen").Text);
        // 7 moves the carousel to position 6; the backspace then clears the screen to 0 but the
        // carousel stays.
        Assert.Equal(6, Carousel.Position);
    }

    [Fact]
    public void LikeAndUnlikeSwitchTheHeartPlayTheSoundAndStoreTheState()
    {
        Open(1);
        Touch("DraggableLikeBtn");
        WaitFor(() => Liked && AppFixture.Query<string>("SELECT liked FROM RRHymnal WHERE hymn_numb = '1'") == "2");
        // Liking stores '2' and plays a 0.3-second sound.
        Assert.Equal(0.3, Players.Last().Duration);

        Touch("DraggableLikeBtn");
        WaitFor(() => !Liked && AppFixture.Query<string>("SELECT liked FROM RRHymnal WHERE hymn_numb = '1'") == "1");
    }

    [Fact]
    public void EnglishDrawerShowsTheTranslationAndShareSendsTheOpenVersion()
    {
        var shared = StandInHost.Device.Shared;
        // Counted first because earlier tests may already have shared.
        int before = shared.Count;
        Open(2);
        Touch("ShareBtn");
        WaitFor(() => shared.Count == before + 1);
        // \r is stripped so that line endings don't affect the match.
        Assert.StartsWith("Quiet Valley\nCoral Heron\nKey: G\n\nVerse 1:\nPlaceholder line 1a for song 2", shared.Last().Text.Replace("\r", ""));

        Drawer("EnglishBtn");
        WaitFor(() => Text("title_eng") == "English Title 2");
        Assert.Equal("Song no.2", Text("song_numb_eng"));
        // With the English drawer open, share sends the English text, including its chorus and
        // verse 6.
        Touch("ShareBtn");
        WaitFor(() => shared.Count == before + 2);
        var english = shared.Last().Text.Replace("\r", "");
        Assert.StartsWith("English Title 2\nEnglish Subtitle 2\nKey: G\n", english);
        Assert.Contains("Chorus:\nEnglish placeholder chorus for song 2", english);
        Assert.Contains("Verse 6:\nEnglish placeholder verse 6 for song 2", english);

        Drawer("EnglishBtn", false);
        MoveTo(5);
        Drawer("EnglishBtn");
        WaitFor(() => Text("title_eng") == "English Title 5");
        var shown = Run(() => new[] { "verse1", "chorus", "verse2", "verse3", "verse6" }.Select(b => Find<View>(b + "_block").IsVisible));
        // Hymn 5 shows only verse 1 and verse 2; the blocks for parts it lacks are hidden.
        Assert.Equal(new[] { true, false, true, false, false }, shown);

        Drawer("EnglishBtn", false);
        MoveTo(3);
        Drawer("EnglishBtn");
        // Hymn 3 has no English version.
        WaitFor(() => Text("title_eng") == "English not available!");
    }

    [Fact]
    public void NotesDrawerShowsThemeBulletsAndScriptureOrContentNotAvailable()
    {
        Open(2);
        Drawer("speechButton");
        // Each point is a bullet line that ends with \n.
        WaitFor(() => Text("keyPoints") == "• Placeholder point one for 2\n• point two\n• point three\n");
        Drawer("speechButton", false);
        // A hymn without points shows no other hymn's.
        MoveTo(3);
        Drawer("speechButton");
        WaitFor(() => Text("keyPoints") == "Content not available!" && Text("lblBody") == "Content not available!");
        // With no scripture, the verse label is empty while the body reads "Content not
        // available!".
        Assert.Equal("", Text("lblVerse"));

        Drawer("speechButton", false);
        MoveTo(12);
        Drawer("speechButton");
        WaitFor(() => Text("keyPoints") == "• Placeholder point one for 12\n• point two\n• point three\n");
        Assert.Equal("Placeholder scripture body for song 12.\nSecond line it's here.", Text("lblBody"));
        Assert.Equal("Ref 12:1-2", Text("lblVerse"));
        Assert.Equal("12", Text("keyPoints_Song_numb"));
    }

    [Fact]
    public void FontSizeScalesTheVersesAndIsRestoredAndLeavingStoresTheLastSong()
    {
        Open(12);
        Touch("FontSizeSliderBtn");
        WaitFor(() => Find<Border>("FontSlider").IsVisible);
        // Setting the slider updates the label and stores the value under FontSizeSliderValue.
        Run(() => Find<Slider>("FontSizeSlider").Value = 1.5);
        Assert.Equal("1.5", Text("FontSizeLabel"));
        Assert.Equal(1.5, StandInHost.Device.Get("FontSizeSliderValue", 0.0));
        var sizes = Run(() =>
        {
            // An item is built from the template and bound to the current hymn to read its font
            // sizes: at 1.5 they are 30 and 25.5, that is base sizes of 20 and 17.
            var item = (View)Carousel.ItemTemplate.CreateContent();
            item.BindingContext = Carousel.CurrentItem;
            var labels = item.GetVisualTreeDescendants().OfType<Label>().ToList();
            return (labels[0].FontSize, labels.Last().FormattedText.Spans[1].FontSize);
        });
        Assert.Equal((30, 25.5), sizes);
        // A dotted multiplier reads the same where the comma is the decimal separator.
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = new("de-DE");
        // With de-DE as the current culture, "0.8" still converts 18 to 14.4.
        try { Assert.Equal(14.4, (double)new Converters.FontSizeConverter().Convert(18.0, typeof(double), "0.8", culture), 6); }
        finally { System.Globalization.CultureInfo.CurrentCulture = culture; }

        var left = DateTime.Now;
        // Open goes home first, so leaving hymn 12 stores LastSong and LastSeen; the slider value
        // is restored on hymn 40.
        Open(40);
        Assert.Equal(1.5, Find<Slider>("FontSizeSlider").Value);
        Assert.Equal("1.5", Text("FontSizeLabel"));
        Assert.Equal("12", StandInHost.Device.Get("LastSong", ""));
        // LastSeen must fall between one second before leaving and now.
        Assert.InRange(DateTime.Parse(StandInHost.Device.Get("LastSeen", "")), left.AddSeconds(-1), DateTime.Now);
    }

    [Fact]
    public void PlayLoadsTheHymnsAudioSeeksAndStopsOrToastsWithoutAudio()
    {
        Open(12);
        Run(() => Find<Button>("btnPlay").SendClicked());
        // Waits until the player runs, the seek slider has moved and the position label reads
        // 00:01.
        WaitFor(() => Players.LastOrDefault()?.IsPlaying == true && Find<Slider>("slideSeek").Value > 0 && Text("lblPosition") == "00:01");
        var player = Players.Last();
        // Hymn 12's audio lasts 3 seconds, and the slider maximum matches it.
        Assert.Equal(3, player.Duration);
        Assert.Equal(3, Find<Slider>("slideSeek").Maximum);
        Run(() => Find<Slider>("slideSeek").Value = 0.2);
        // Moving the slider seeks the player; the range allows for time passing after the seek.
        Assert.InRange(player.CurrentPosition, 0.2, 0.7);
        Run(() => Find<Button>("btnPlay").SendClicked());
        // A second click on Play stops playback.
        WaitFor(() => !player.IsPlaying, 1500);

        int toasts = Toast.Shown.Count;
        MoveTo(3);
        Run(() => Find<Button>("btnPlay").SendClicked());
        WaitFor(() => Toast.Shown.Count > toasts && Toast.Shown.Last() == "Song 3 has no audio yet");
        // A hymn without audio shows a toast and creates no new player.
        Assert.Same(player, Players.Last());

        // An audio name with no file behind it gets the same message, and the player bar goes back.
        AppFixture.Query<int>("UPDATE RRHymnal SET audio = 'h4.wav' WHERE hymn_numb = '4'");
        // Hymn 4 now names an audio file that doesn't exist; it gets the same toast and the button
        // goes back to the play icon.
        MoveTo(4);
        Run(() => Find<Button>("btnPlay").SendClicked());
        WaitFor(() => Toast.Shown.Count > toasts + 1 && Toast.Shown.Last() == "Song 4 has no audio yet"
            && Find<Button>("btnPlay").ImageSource is FileImageSource { File: "play.svg" });
    }

    [Fact]
    public void PlusTogglesTheMenuLikeDragsAndThemeChangeReopensTheHymn()
    {
        var page = Open(12);
        var share = Find<Border>("ShareBtn");
        WaitFor(() => share.Opacity == 1);
        Touch("PlusBtn");
        // While the menu is folded, Share is invisible and ignores input.
        WaitFor(() => share.Opacity == 0 && share.InputTransparent && Find<Border>("PlusBtn").Opacity == 1);
        Touch("PlusBtn");
        WaitFor(() => share.Opacity == 1 && !share.InputTransparent);

        // Scrolling back up while the menu folds away leaves it open and tappable.
        var verses = Run(() => (IScrollViewController)Carousel.ItemTemplate.CreateContent());
        // The scroll view is built from the item template rather than taken from the carousel's
        // shown item.
        Run(() => verses.SetScrolledPosition(0, 50));
        WaitFor(() => share.Opacity < 1);
        Run(() => verses.SetScrolledPosition(0, 0));
        WaitFor(() => share.Opacity == 1);
        // After scrolling back, Share must accept input again.
        Assert.False(share.InputTransparent);

        var like = Find<Border>("DraggableLikeBtn");
        WaitFor(() => like.TranslationY == 0);
        Run(() =>
        {
            var pan = (IPanGestureController)like.GestureRecognizers.OfType<PanGestureRecognizer>().Single();
            pan.SendPanStarted(like, 1);
            pan.SendPan(like, 30, -40, 1);
            pan.SendPanCompleted(like, 1);
        });
        // A pan by (30, -40) moves the like button by exactly that offset.
        Assert.Equal((30, -40), (like.TranslationX, like.TranslationY));

        foreach (var theme in new[] { AppTheme.Dark, AppTheme.Unspecified })
        {
            Run(() => Application.Current.UserAppTheme = theme);
            // Each theme change replaces the page with a new ReadHymn still on hymn 12.
            WaitFor(() => CurrentPage is ReadHymn other && other != page && Find<Grid>("keypad").Children.Count == 12);
            Assert.Equal("Song no.12 - Quiet Cedar - Indigo Wren", Title);
            // The stack stays two pages deep, so the old hymn page was replaced rather than
            // stacked.
            Assert.Equal(2, Run(() => Shell.Current.Navigation.NavigationStack.Count));
            page = (ReadHymn)CurrentPage;
        }
    }
}
