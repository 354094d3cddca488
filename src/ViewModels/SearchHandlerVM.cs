/*
 * Feeds a Shell search box with hymn suggestions and opens the hymn the user picks. Each change to
 * the query runs both the full-list query and the title search. An empty or blank query shows the
 * full list; any other query shows the search results.
 */
using quaviza.Services;
using quaviza.Classes;
using SQLite; 

namespace quaviza.ViewModels;

[Preserve(AllMembers=true)]
public class SearchHandlerVM : SearchHandler
{
    private readonly Database _database = new();

    public SearchHandlerVM()
    {
    }
    
    protected override async void OnQueryChanged(string oldValue, string newValue)
    {
        base.OnQueryChanged(oldValue, newValue);

        var allHymns = await _database.GetHymnListAsync();

        var searchResults = await _database.GetSearchHymnsAsync(newValue,newValue);
        // Results for a query the box no longer holds are dropped, so they can't overwrite newer ones.
        if (newValue != Query)
            return;

        ItemsSource = string.IsNullOrWhiteSpace(newValue) ? allHymns : searchResults;
    }

    protected override void OnQueryConfirmed()
    {
        base.OnQueryConfirmed();
    }

    protected override async void OnItemSelected(object item)
    {
        // The message is sent before navigation starts, so subscribers can react to a hymn opened
        // from search.
        MessagingCenter.Send<string>("", "OpenSongFromSearch");
        base.OnItemSelected(item);

        await Task.Delay(10);
        // The hymn number is passed as the number query parameter of the ReadHymn route.
        await Shell.Current.GoToAsync("ReadHymn?number=" + ((Hymn)item).hymn_numb);
    }
}
