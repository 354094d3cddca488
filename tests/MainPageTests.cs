using Microsoft.Maui.StandIn;
using quaviza.Classes;
using quaviza.ViewModels;
using static System.DayOfWeek;

namespace quaviza.Tests;

public class MainPageTests : IClassFixture<AppFixture>
{
    /// <summary>
    /// The default greetings, which Greetings keeps or extends on some days.
    /// </summary>
    static readonly string[] Welcome = ["Welcome! Let’s dive in!", "Welcome, enjoy your time!", "Good to see you again!", "Hello, let's get started!",
        "Glad to have you back!", "You're here, let’s go!", "Hello! Let's get going!", "Thanks for being here!"];

    /// <summary>
    /// Evaluated on every access from the current day. Saturday and Friday add two lines to
    /// Welcome; Wednesday, Monday and Sunday replace it; any other day uses Welcome alone.
    /// </summary>
    static string[] Greetings => DateTime.Now.DayOfWeek switch
    {
        Saturday => [.. Welcome, "Happy Sabbath!", "Nyumirwa Sabiiti!"],
        Friday => [.. Welcome, "Happy Sabbath preparations!", "Ba no'kutekaniriza Sabiiti okurungi!"],
        Wednesday => ["All is possible with God!", "God is able!"],
        Monday => ["Mondays are great with God!"],
        Sunday => ["A blessed new week!"],
        _ => Welcome,
    };

    /// <summary>
    /// Every lookup and click below goes through StandInHost.Run, so controls are read and clicked
    /// only inside the host.
    /// </summary>
    static T Find<T>(string name) => StandInHost.Run(() => AppFixture.Home.FindByName<T>(name));
    static string Text(string label) => StandInHost.Run(() => Find<Label>(label).Text);
    static string Screen => StandInHost.Run(() => Find<Entry>("screen").Text);
    static void Press(string button) => StandInHost.Run(() => Find<Button>(button).SendClicked());
    /// <summary>
    /// The column name is interpolated and the number is bound as a parameter; columns come only
    /// from literals in this file. For example, Hymn("title", "12") reads hymn 12's title.
    /// </summary>
    static string Hymn(string column, string number) => AppFixture.Query<string>($"SELECT {column} FROM RRHymnal WHERE hymn_numb = ?", number);

    // Presses each number's last digit and waits for its preview.
    static void Type(params string[] numbers)
    {
        // Each entry is the whole number expected after one more key, so Type("1", "12", "125")
        // presses 1, 2 and 5 and checks the preview after each key.
        foreach (var number in numbers)
        {
            Press("Btn" + number[^1]);
            Shows(number);
        }
    }

    static void Shows(string number)
    {
        // The preview is four lines built from RRHymnal in this order: the number, title2, title
        // and key.
        var preview = $"{number}\n{Hymn("title2", number)}\n{Hymn("title", number)}\n{Hymn("key", number)}";
        // Contains accepts other text around the preview on the screen.
        StandInHost.WaitFor(() => StandInHost.Screen().Contains(preview));
    }

    // The hymn opened at that number; back home, the greeting runs to its end.
    static void Opened(string number)
    {
        // A matching Number together with a non-empty keypad counts as the hymn being open; the
        // page is popped only after that.
        StandInHost.WaitFor(() => StandInHost.CurrentPage is ReadHymn { Number: var n } page && n == number && page.FindByName<Grid>("keypad").Count > 0);
        // Returns home without animation so that the greeting waits start at once.
        StandInHost.Run(() => Shell.Current.Navigation.PopToRootAsync(false));
        Greeted();
    }

    static void Greeted()
    {
        // The label first shows one of the day's greetings and then moves on; the two waits check
        // that order.
        StandInHost.WaitFor(() => Greetings.Contains(Text("framelbl1")));
        StandInHost.WaitFor(() => Text("framelbl1") is var t && (t.StartsWith("You last opened song ") || t == "It looks you're new here!"));
    }

    [Fact]
    public void GreetingFollowsTheDayTheLastSongAndTheDevotionAndRefreshesOnResume()
    {
        Type("1", "12");
        Press("enterButton");
        Opened("12");
        // The seconds count is matched by \d+ because it depends on timing.
        Assert.Matches(@"You last opened song 12\n\d+ seconds ago,\ntap me twice to take you there", StandInHost.Screen());

        // With no stored last song, a resume is expected to show the newcomer text.
        Preferences.Remove("LastSong");
        StandInHost.Resume();
        Greeted();
        Assert.Contains("It looks you're new here!\ntype a number to continue", StandInHost.Screen());

        Preferences.Set("RmbrDevotion", true);
        // Devotion 125's title is set to 'None' before this resume, which is the state under which
        // the devotion notice is expected.
        AppFixture.Query<int>("UPDATE devotions SET title = 'None' WHERE devotion_id = '125'");
        StandInHost.Resume();
        StandInHost.WaitFor(() => StandInHost.Screen().Contains("A Devotion is available!\nswipe me to the right to open"));
        // Removed so that later steps and tests start without the devotion flag.
        Preferences.Remove("RmbrDevotion");
    }

    [Fact]
    public void KeypadPreviewsUpToThreeDigitsAndResetsNumbersOutOfRange()
    {
        // Any one of these may appear, so the waits accept each of them.
        string[] messages = ["invalid number", "valid entries range from 1-225", "enamba tehikire", "number doesn't exist",
            "try a number between 1 and 225", "tahya enamba hagati ya 1 na 225", "wrong number!", "enamba egi terumu!"];
        Type("1", "12", "125");
        // A fourth digit is not appended: the single backspace that follows brings 125 down to 12.
        Press("Btn4");
        Press("BtnBackSpace");
        Shows("12");
        Type("120");
        Press("BtnClear");
        // Clear puts 0 on the screen and shows the waiting text.
        StandInHost.WaitFor(() => Screen == "0" && Text("framelbl1") == "waiting for a new number");

        Type("3", "30");
        // Pressing 0 here makes 300, which is above 225, so the screen resets to 0, an error
        // message shows and framelbl2 hides.
        Press("Btn0");
        StandInHost.WaitFor(() => Screen == "0" && messages.Contains(Text("framelbl1")) && !Find<Label>("framelbl2").IsVisible);
        Type("7");
        // A backspace on the single digit 7 also returns the screen to 0 with one of the messages
        // shown.
        Press("BtnBackSpace");
        StandInHost.WaitFor(() => Screen == "0" && messages.Contains(Text("framelbl1")));

        // 2, 2, 6 typed quickly: a lookup finds no hymn for 226; 99 is typed before its preview ends.
        StandInHost.Unhandled = null;
        // All five presses run in one Run with no waits between them, so the lookup for 226
        // overlaps the typing of 99.
        StandInHost.Run(() => { foreach (var digit in "22699") Press("Btn" + digit); });
        Shows("99");
        // Null means no exception reached the host while the two overlapped.
        Assert.Null(StandInHost.Unhandled);
    }

    [Fact]
    public void EnterOpensTheHymnOrWarnsOutOfRange()
    {
        Type("2", "22");
        Press("enterButton");
        Opened("22");

        // Back home, Enter is expected to show the range warning, then the waiting text with 0 on
        // the screen.
        Press("enterButton");
        StandInHost.WaitFor(() => Text("framelbl1") is "Valid Range is between (1-225)" or "Tahya enamba omururengo rwa (1-225)");
        StandInHost.WaitFor(() => Text("framelbl1") == "Waiting for a number" && Screen == "0");
    }

    [Fact]
    public void SongListDrawerOpensLoadsPagesPicksAndFavourites()
    {
        var bar = Find<Border>("KeyPadBottomToolbar");
        var list = Find<CollectionView>("CollectionView_SongList");
        Hymn[] Hymns() => StandInHost.Run(() => list.ItemsSource.Cast<Hymn>().ToArray());
        // Open means the list and backdrop are visible, the keypad is hidden and the grab bar's
        // top padding is -5; closed reverses each and uses -8.
        void Drawer(bool open) => StandInHost.WaitFor(() => Find<View>("SongList").IsVisible == open && Find<View>("keypad").IsVisible != open
            && Find<View>("Backdrop").IsVisible == open && Find<ContentView>("grabBar").Padding.Top == (open ? -5 : -8));
        // One start, one move by y and one completion; -80 drags up and opens the drawer, 150
        // drags down and closes it.
        void Pan(double y) => StandInHost.Run(() =>
        {
            var pan = (IPanGestureController)bar.GestureRecognizers[0];
            pan.SendPanStarted(bar, 1);
            pan.SendPan(bar, 0, y, 1);
            pan.SendPanCompleted(bar, 1);
        });
        Pan(-80);
        Drawer(true);
        // Index 14 is zero-based, so hymn 15 opens.
        StandInHost.Run(() => list.SelectedItem = Hymns()[14]);
        Opened("15");
        Drawer(false);

        // A selection cleared while not swiping opens no song, so the drawer then opened stays open.
        StandInHost.Run(() => list.SelectedItem = null);
        Pan(-80);
        Drawer(true);
        // Taken before the swipe so that the label can be checked against one more.
        var favourites = AppFixture.Query<int>("SELECT COUNT(*) FROM RRHymnal WHERE liked = '2'");
        StandInHost.Run(() =>
        {
            // A row is built from the item template and bound to index 10, hymn 11, rather than
            // found on screen; a left swipe reveals the button that is clicked.
            var row = (SwipeView)list.ItemTemplate.CreateContent();
            row.BindingContext = Hymns()[10];
            ((ISwipeView)row).SwipeStarted(new SwipeViewSwipeStarted(SwipeDirection.Left));
            ((ISwipeView)row).SwipeEnded(new SwipeViewSwipeEnded(SwipeDirection.Left, true));
            ((Button)((SwipeItemView)row.RightItems[0]).Content).SendClicked();
        });
        StandInHost.WaitFor(() => Text("lblFavorites") == $"{favourites + 1}");
        Assert.Equal("2", Hymn("liked", "11"));
        // Reaching the threshold loads more rows; the list then holds hymns 1 to 40 in order,
        // compared as strings.
        StandInHost.Run(() => list.SendRemainingItemsThresholdReached());
        StandInHost.WaitFor(() => Hymns().Select(h => h.hymn_numb).SequenceEqual(Enumerable.Range(1, 40).Select(n => $"{n}")));

        Pan(150);
        Drawer(false);
        Pan(-80);
        Drawer(true);
        // Tapping the backdrop closes the drawer, as the downward pan does.
        StandInHost.Tap(Find<View>("Backdrop"));
        Drawer(false);
        // No cleared selection opened a song.
        Assert.Equal("You last opened song 15", Text("framelbl1"));
    }

    [Fact]
    public void LastSongReopensByDoubleTapOrSwipeAndTheSwipeOpensADevotion()
    {
        var frame = Find<View>("TranslucentFrame");
        var popup = Find<View>("DevotionPopup");
        // The Close button is found once by its text and clicked later.
        var close = StandInHost.Run(() => popup.GetVisualTreeDescendants().OfType<Button>().Single(b => b.Text == "Close"));
        // Resets devotion 125's title before each right swipe on the frame's second gesture
        // recognizer.
        void Swipe()
        {
            AppFixture.Query<int>("UPDATE devotions SET title = 'None' WHERE devotion_id = '125'");
            StandInHost.Run(() => ((SwipeGestureRecognizer)frame.GestureRecognizers[1]).SendSwiped(frame, SwipeDirection.Right));
        }
        // Without RmbrDevotion, a double tap and a swipe each reopen the last song, 7.
        Type("7");
        Press("enterButton");
        Opened("7");
        StandInHost.Tap(frame, 2);
        Opened("7");
        Swipe();
        Opened("7");

        Preferences.Set("RmbrDevotion", true);
        Swipe();
        // With RmbrDevotion set, the swipe opens the devotion popup instead.
        StandInHost.WaitFor(() => popup.IsVisible && Text("lblBody") is { Length: > 0 });
        var title = Text("lblTitle");
        // One draw in 125 finds no devotion and hides Save.
        if (StandInHost.Run(() => Find<Button>("btnSave").IsVisible))
        {
            // The shown body and verse must equal the stored message and verse, joined with '|'.
            Assert.Equal(AppFixture.Query<string>("SELECT message || '|' || verse FROM devotions WHERE title = ?", title), Text("lblBody") + "|" + Text("lblVerse"));
            Press("btnSave");
            // Save closes the popup and marks the devotion's favorite as '1'.
            StandInHost.WaitFor(() => !popup.IsVisible && AppFixture.Query<string>("SELECT favorite FROM devotions WHERE title = ?", title) == "1");
        }
        else
        {
            StandInHost.Run(() => close.SendClicked());
            StandInHost.WaitFor(() => !popup.IsVisible && !Find<View>("PageFader").IsVisible);
        }

        Swipe();
        StandInHost.WaitFor(() => popup.IsVisible);
        StandInHost.Run(() => close.SendClicked());
        // After Close, devotion 125's title holds the current day's name.
        StandInHost.WaitFor(() => !popup.IsVisible && !Find<View>("PageFader").IsVisible
            && AppFixture.Query<string>("SELECT title FROM devotions WHERE devotion_id = '125'") == $"{DateTime.Now.DayOfWeek}");
        Preferences.Remove("RmbrDevotion");
    }

    [Fact]
    public void WalkthroughHidesOnceTickedAndTheMenuOpensItsPages()
    {
        var walkthrough = Find<View>("walkthrough");
        Assert.True(StandInHost.Run(() => walkthrough.IsVisible));
        StandInHost.Run(() => walkthrough.GetVisualTreeDescendants().OfType<CheckBox>().Single().IsChecked = true);
        // Ticking the box stores "hide" under WalkThru.
        Assert.Equal("hide", Preferences.Get("WalkThru", ""));

        foreach (var (button, page) in new[] { ("Categories", typeof(CategoryPage)), ("Favorites", typeof(FavoritesPage)), ("About", typeof(AboutPage)), ("Settings", typeof(SettingsPage)) })
        {
            // Taps the first Border whose descendants include a label with the button's text.
            StandInHost.Tap(StandInHost.Run(() => AppFixture.Home.GetVisualTreeDescendants().OfType<Border>().First(b => b.GetVisualTreeDescendants().OfType<Label>().Any(l => l.Text == button))));
            StandInHost.WaitFor(() => StandInHost.CurrentPage.GetType() == page);
            StandInHost.Run(() => Shell.Current.Navigation.PopToRootAsync(false));
            // After each return home, the walkthrough stays hidden.
            StandInHost.WaitFor(() => StandInHost.CurrentPage is MainPage && !walkthrough.IsVisible);
        }

        // A newly built MainPage's first label holds the app name.
        Assert.Equal("Quaviza Hymnal", StandInHost.Run(() => new MainPage(new VwModelHome()).GetVisualTreeDescendants().OfType<Label>().First().Text));
        Assert.IsType<SearchHandlerVM>(StandInHost.Run(() => Shell.GetSearchHandler(AppFixture.Home)));
    }
}
