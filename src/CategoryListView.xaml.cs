/*
 * Shows the hymns of one category and opens a chosen hymn for reading. The constructor turns the
 * category code into a heading. OnAppearing loads that category's hymns from Database into
 * hymnal_listview, and the search box narrows the list within the same category. A tap or a
 * selection navigates through Shell to ReadHymn, with the hymn number in the query. The selection
 * handler sets the list's InputTransparent flag and OnAppearing clears it, so these two depend on
 * each other.
 */
using quaviza.Classes;
using quaviza.Services;
using SQLite;

namespace quaviza
{
    [PreserveAttribute(AllMembers = true)]
    public partial class CategoryListView : ContentPage
    {
        Database _database = new Database();
        /// <summary>
        /// Static, so one value is shared by every instance of the page rather than held per page.
        /// </summary>
        static string CategoryTitle;
        string Category = "";
        public CategoryListView(string category)
        {
            // Kept for the category queries in OnAppearing and in the search handler.
            Category = category;
            InitializeComponent();

            // Codes are compared exactly and case-sensitively, and a code outside this chain
            // leaves CategoryTitle unchanged.
            if (category == "a") { CategoryTitle = "Praise and Worship"; }
            else if (category == "b") { CategoryTitle = "Morning Devotion"; }
            else if (category == "c") { CategoryTitle = "Evenning Devotion"; }
            else if (category == "d") { CategoryTitle = "Faith"; }
            else if (category == "e") { CategoryTitle = "Committment"; }
            else if (category == "f") { CategoryTitle = "Inspiration"; }
            else if (category == "g") { CategoryTitle = "Repentance"; }
            else if (category == "h") { CategoryTitle = "Ministry"; }
            else if (category == "i") { CategoryTitle = "Prayer"; }
            else if (category == "j") { CategoryTitle = "Sabbath"; }
            else if (category == "k") { CategoryTitle = "Commandments"; }
            else if (category == "l") { CategoryTitle = "Gospel"; }
            else if (category == "m") { CategoryTitle = "Witnessing"; }
            else if (category == "n") { CategoryTitle = "Offertories"; }
            else if (category == "o") { CategoryTitle = "Baptism"; }
            else if (category == "p") { CategoryTitle = "Holy Spirit"; }
            else if (category == "q") { CategoryTitle = "Wedding"; }
            else if (category == "r") { CategoryTitle = "Judgment"; }
            else if (category == "s") { CategoryTitle = "Family"; }
            else if (category == "t") { CategoryTitle = "Second Coming"; }
            else if (category == "u") { CategoryTitle = "Dedication"; }
            else if (category == "v") { CategoryTitle = "Holy Communion"; }
            else if (category == "w") { CategoryTitle = "Funeral"; }
            else if (category == "x") { CategoryTitle = "Unity"; }
            else if (category == "y") { CategoryTitle = "Unity"; }
            else if (category == "z") { CategoryTitle = "Children"; }
            else if (category == "aa") { CategoryTitle = "Appendix"; }

            Title.Text = CategoryTitle;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Re-enables the taps that the selection handler turned off before navigating, so the
            // list works again on return.
            hymnal_listview.InputTransparent = false;

            // This runs on every appearance, so the list is reloaded after coming back from a
            // hymn.
            var categorizedHymns = await _database.GetCategorizedHymnsAsync(Category);

            hymnal_listview.ItemsSource = categorizedHymns;
        }

        private async void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            var categorizedHymns = await _database.GetCategorizedHymnsAsync(Category);
            // A lookup for text the box no longer holds is dropped, so a slower earlier one can't
            // overwrite the newer results.
            if (e.NewTextValue != searchBar.Text)
                return;

            // Shows the whole category first; an empty box keeps it, and any other text replaces
            // it with the search results below.
            hymnal_listview.ItemsSource = categorizedHymns;

            if (string.IsNullOrEmpty(e.NewTextValue))
            {
                hymnal_listview.ItemsSource = categorizedHymns;
            }
            else
            {
                // Searches only within the current category, not the whole hymnal.
                var results = await _database.SearchInCategorizedHymnsAsync(e.NewTextValue, Category);
                if (e.NewTextValue != searchBar.Text)
                    return;

                hymnal_listview.ItemsSource = results;
            }
        }

        private async void Hymnal_listview_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var hymnDetails = e.Item as Hymn;

            // The route is registered just before use so that GoToAsync can resolve "ReadHymn".
            Routing.RegisterRoute("ReadHymn", typeof(ReadHymn));
            await Task.Delay(500);

            // For a hymn whose hymn_numb is "12", this navigates to "ReadHymn?number=12".
            await Shell.Current.GoToAsync($"{nameof(ReadHymn)}?" + $"number=" + hymnDetails.hymn_numb);
        }

        private async void hymnal_listview_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Blocks further taps while navigation starts, so one choice opens one page;
            // OnAppearing or the early return below lifts the block.
            hymnal_listview.InputTransparent = true;
            var selectedItem = e.CurrentSelection.FirstOrDefault() as Hymn;

            string hymn_value = selectedItem?.hymn_numb;

            // A cleared selection gives no Hymn and so no number, so input is restored and nothing
            // opens.
            if (string.IsNullOrWhiteSpace(hymn_value))
            {
                hymnal_listview.InputTransparent = false;
                return;
            }

            Routing.RegisterRoute("ReadHymn", typeof(ReadHymn));
            await Task.Delay(10);

            // Trim and Convert.ToInt32 normalize the number, so " 012 " becomes
            // "ReadHymn?number=12"; text that isn't a whole number makes Convert.ToInt32 throw.
            await Shell.Current.GoToAsync($"{nameof(ReadHymn)}?number={Convert.ToInt32(hymn_value.Trim())}");
        }
    }
}
