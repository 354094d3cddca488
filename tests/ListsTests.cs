/*
 * Drives the hymn lists on the main thread: the category tiles with their filtered lists and
 * search bar, the favorites list with search and swipe removal, and the Shell search handler.
 * Numbers reads the hymn numbers of a CollectionView or SearchHandler source in sorted order, and
 * Hymns builds the expected numbers from 1 to 225 by a predicate. Tests compare the two by polling
 * with WaitFor, since a list refills after the change that triggers it. Each test ends on the main
 * page, through OpensReadHymnAt or BackHome.
 */
using Microsoft.Maui.StandIn;
using quaviza.Classes;

namespace quaviza.Tests;

/// <summary>
/// The fixture is created once for this class, so its tests share one app and one database.
/// </summary>
public class ListsTests : IClassFixture<AppFixture>
{
    /// <summary>
    /// Anything other than these two list types, or a null source, gives an empty array; sorting
    /// makes the check independent of the order shown.
    /// </summary>
    static int[] Numbers(BindableObject list) => StandInHost.Run(() =>
        ((list as ItemsView)?.ItemsSource ?? (list as SearchHandler)?.ItemsSource)?.Cast<Hymn>().Select(h => int.Parse(h.hymn_numb)).Order().ToArray() ?? []);

    /// <summary>
    /// Expected numbers out of 225 hymns, e.g. Hymns(n =&gt; n &lt;= 15) gives 1 to 15.
    /// </summary>
    static int[] Hymns(Func<int, bool> which) => Enumerable.Range(1, 225).Where(which).ToArray();

    static void OpensReadHymnAt(string number)
    {
        // Waits for ReadHymn with that number, then goes home so the next test starts on the main
        // page.
        StandInHost.WaitFor(() => StandInHost.CurrentPage is ReadHymn read && read.Number == number);
        AppFixture.BackHome();
    }

    [Fact]
    public void EachCategoryTileListsItsHymnsAndItsSearchStaysInside()
    {
        StandInHost.Tap(AppFixture.Home.FindByName<View>("categoriesButton"));
        StandInHost.WaitFor(() => StandInHost.CurrentPage is CategoryPage);
        var categories = (CategoryPage)StandInHost.CurrentPage;

        // Tile names in category order: tile i lists the hymns with (n - 1) % 27 == i, e.g. tile
        // "c" (i = 2) lists 3, 30, 57 and so on.
        var tiles = "a b c d ee f g h i j k l m n o p q r s t u v w x y z aa".Split(' ');
        for (int i = 0; i < tiles.Length; i++)
        {
            // Run blocks until the lambda has run, so it reads the current i.
            var tile = StandInHost.Run(() => categories.FindByName<Border>(tiles[i]));
            StandInHost.Tap(tile);
            StandInHost.WaitFor(() => StandInHost.CurrentPage is CategoryListView);
            var page = (CategoryListView)StandInHost.CurrentPage;
            var list = StandInHost.Run(() => page.FindByName<CollectionView>("hymnal_listview"));
            // Polls because the list fills after the page has opened.
            StandInHost.WaitFor(() => Numbers(list).SequenceEqual(Hymns(n => (n - 1) % 27 == i)));
            // The page's title must equal the text of the tile that opened it.
            Assert.Equal(StandInHost.Run(() => ((Label)tile.Content).Text), StandInHost.Run(() => page.FindByName<Label>("Title").Text));
            // The last tile's page stays open for the search checks below.
            if (i < tiles.Length - 1)
            {
                // PopAsync is not awaited; WaitFor waits for the category page instead.
                StandInHost.Run(() => Shell.Current.Navigation.PopAsync(false));
                StandInHost.WaitFor(() => StandInHost.CurrentPage is CategoryPage);
            }
        }

        // In "aa" (27, 54, ...) only 27 and 108 have "Lantern" in their titles.
        var listView = (CategoryListView)StandInHost.CurrentPage;
        var hymns = StandInHost.Run(() => listView.FindByName<CollectionView>("hymnal_listview"));
        var search = StandInHost.Run(() => listView.FindByName<SearchBar>("searchBar"));
        StandInHost.Run(() => search.Text = "Lantern");
        StandInHost.WaitFor(() => Numbers(hymns).SequenceEqual([27, 108]));
        StandInHost.Run(() => search.Text = "");
        // An empty search restores the whole category; n % 27 == 0 is the same set as (n - 1) % 27
        // == 26.
        StandInHost.WaitFor(() => Numbers(hymns).SequenceEqual(Hymns(n => n % 27 == 0)));

        // Selecting hymn 108 must open it.
        StandInHost.Run(() => hymns.SelectedItem = hymns.ItemsSource.Cast<Hymn>().Single(h => h.hymn_numb == "108"));
        OpensReadHymnAt("108");
    }

    [Fact]
    public void FavoritesListTheLikedHymnsAndRemoveUnlikesOne()
    {
        StandInHost.Tap(AppFixture.Home.FindByName<View>("favoritesButton"));
        StandInHost.WaitFor(() => StandInHost.CurrentPage is FavoritesPage);
        var page = (FavoritesPage)StandInHost.CurrentPage;
        var list = StandInHost.Run(() => page.FindByName<CollectionView>("hymnal_listview"));
        var search = StandInHost.Run(() => page.FindByName<SearchBar>("searchBar"));
        // The test expects hymns 2, 12, 40 and 100 liked at this point.
        StandInHost.WaitFor(() => Numbers(list).SequenceEqual([2, 12, 40, 100]));
        Assert.Contains("Favorite songs", StandInHost.Screen());
        // Screen reads rows through the item template, so a row shows as number, dot and title.
        Assert.Contains("12. Quiet Cedar", StandInHost.Screen());

        // "Quiet" is in the titles of 2 and 12, "Heron" in the second titles of 2 and 100.
        StandInHost.Run(() => search.Text = "Quiet");
        StandInHost.WaitFor(() => Numbers(list).SequenceEqual([2, 12]));
        StandInHost.Run(() => search.Text = "Heron");
        StandInHost.WaitFor(() => Numbers(list).SequenceEqual([2, 100]));
        StandInHost.Run(() => search.Text = "");
        StandInHost.WaitFor(() => Numbers(list).SequenceEqual([2, 12, 40, 100]));

        StandInHost.Run(() =>
        {
            // Builds a row from the template bound to hymn 12, as the list would, then clicks the
            // button in its first right swipe item.
            var row = (View)list.ItemTemplate.CreateContent();
            row.BindingContext = list.ItemsSource.Cast<Hymn>().Single(h => h.hymn_numb == "12");
            ((Button)((SwipeItemView)((SwipeView)row).RightItems[0]).Content).SendClicked();
        });
        StandInHost.WaitFor(() => Numbers(list).SequenceEqual([2, 40, 100]));
        Assert.Equal("1", AppFixture.Query<string>("SELECT liked FROM RRHymnal WHERE hymn_numb = '12'"));

        StandInHost.Run(() => list.SelectedItem = list.ItemsSource.Cast<Hymn>().Single(h => h.hymn_numb == "40"));
        StandInHost.WaitFor(() => StandInHost.CurrentPage is ReadHymn { Number: "40" });
        StandInHost.Run(() => Shell.Current.Navigation.PopAsync(false));
        // The wait also covers InputTransparent being false again once the page is back.
        StandInHost.WaitFor(() => StandInHost.CurrentPage is FavoritesPage && !list.InputTransparent);
        // A cleared selection opens nothing and leaves the list taking taps.
        StandInHost.Run(() => list.SelectedItem = null);
        // Checked at once, without polling: clearing the selection must not open a page.
        Assert.False(StandInHost.Run(() => list.InputTransparent));
        AppFixture.BackHome();
    }

    [Fact]
    public void ShellSearchListsMatchesByEitherTitleAndOpensTheChosenHymn()
    {
        // The home page's search handler; an empty query must list all 225 hymns.
        var handler = StandInHost.Run(() => Shell.GetSearchHandler(AppFixture.Home));
        StandInHost.Run(() => handler.Query = "");
        StandInHost.WaitFor(() => Numbers(handler).Length == 225);
        // Hymn 1's title shows the source holds Hymn objects with titles read from the database.
        Assert.Equal("Quiet Lantern", StandInHost.Run(() => handler.ItemsSource.Cast<Hymn>().Single(h => h.hymn_numb == "1").title));
        // "Quiet" is in the titles of 1-15; "Heron" is only ever a second title.
        StandInHost.Run(() => handler.Query = "Quiet");
        StandInHost.WaitFor(() => Numbers(handler).SequenceEqual(Hymns(n => n <= 15)));
        StandInHost.Run(() => handler.Query = "Heron");
        // Only the count is checked for the second-title matches.
        StandInHost.WaitFor(() => Numbers(handler).Length == 32);

        var chosen = StandInHost.Run(() => handler.ItemsSource.Cast<Hymn>().First(h => h.hymn_numb == "100"));
        StandInHost.Run(() =>
        {
            ((ISearchHandlerController)handler).ItemSelected(chosen);
            Assert.Equal("Getting things ready", AppFixture.Home.FindByName<Label>("framelbl1").Text);
        });
        OpensReadHymnAt("100");
    }
}
