/*
 * Lists favourite hymns from the database, narrows them by search text, changes a hymn's like
 * status from a swipe button and opens a tapped hymn on the ReadHymn route. OnAppearing doubles as
 * the reload after a status change and clears the input block set when a hymn is opened.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.PlatformConfiguration.AndroidSpecific;
using quaviza.Classes;
using quaviza.Services;
using SQLite;
using System.Threading.Tasks;

namespace quaviza;
[PreserveAttribute(AllMembers = true)]
public partial class FavoritesPage : ContentPage
{
    Database _database = new();
    public FavoritesPage()
	{
		InitializeComponent();
	}
    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // Undoes the block set on selection, so the list is tappable again after returning.
        hymnal_listview.InputTransparent = false;
        var items = await _database.GetFavoriteHymnsAsync();
        hymnal_listview.ItemsSource = items;
    }

    private async void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        var items = await _database.GetFavoriteHymnsAsync();
        // A lookup for text the box no longer holds is dropped, so a slower earlier one can't
        // overwrite the newer results.
        if (e.NewTextValue != searchBar.Text)
            return;
        hymnal_listview.ItemsSource = items;

        // Empty text shows all favourites; other text is passed as both search arguments.
        if (String.IsNullOrEmpty(e.NewTextValue))
            hymnal_listview.ItemsSource = items;
        else
        { 
            var results = await _database.SearchLikedHymnsAsync(e.NewTextValue, e.NewTextValue);
            if (e.NewTextValue != searchBar.Text)
                return;
            hymnal_listview.ItemsSource = results;
        }
    }
    private async void SwipeFavourite_Clicked(object sender, EventArgs e)
    {
        string hymnNumber = (sender as Button).CommandParameter.ToString();
        await _database.UpdateLikeStatusAsync("1", hymnNumber);
        // Reloads the list so the new status shows.
        OnAppearing();
    }
    private async void hymnal_listview_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Clearing the selection also raises this event, with no hymn to open.
        if (e.CurrentSelection.Count == 0)
            return;
        // Blocks further taps until OnAppearing runs again, so a second selection can't start
        // another navigation.
        hymnal_listview.InputTransparent = true;
        var current = e.CurrentSelection.FirstOrDefault() as Hymn;
        var number = current?.hymn_numb;
        Routing.RegisterRoute(nameof(ReadHymn), typeof(ReadHymn));
        await Task.Delay(10);
        // The number is trimmed and converted to an int for the query string, e.g. " 12" becomes
        // 12.
        await Shell.Current.GoToAsync($"{nameof(ReadHymn)}?number={Convert.ToInt32(number.Trim())}");
    }
}
