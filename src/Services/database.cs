/*
 * Wraps one sqlite-net connection to the app's local database file and offers one query method for
 * each need: hymn listing, search, favorites, devotions, scriptures and themes. Most methods
 * return the sqlite-net task directly, so callers await the query themselves. Favorite hymns are
 * marked by liked = 2 and favorite devotions by favorite = 1. The count methods test the same
 * markers, so the lists and their counts stay in step.
 */
using quaviza.Classes;
using SQLite;
namespace quaviza.Services;

[Preserve(AllMembers=true)]
public class Database
{
    /// <summary>
    /// Resolved on each access to the platform's local application data folder.
    /// </summary>
    public static string DbPath =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "quaviza.quaviza.db3");

    private readonly SQLiteAsyncConnection _database;

    public Database()
    {
        if (_database is not null)
            return;

        // The second argument makes sqlite-net store DateTime values as ticks.
        _database = new SQLiteAsyncConnection(Database.DbPath, true);

        // Started without awaiting, so the constructor can return before the tables exist.
        // CreateTableAsync creates a missing table and leaves existing rows in place.
        _ = _database.CreateTableAsync<Hymn>(CreateFlags.None);
        _= _database.CreateTableAsync<Devotions>(CreateFlags.None);
    }
     
    public async Task<List<Hymn>> GetAllHymnsAsync()
    {
        return await _database.QueryAsync<Hymn>("SELECT * FROM [RRHymnal]");
    }
     
    public Task<List<Hymn>> GetHymnsByPageAsync(int pageIndex, int pageSize)
    {
        // Pages are zero-based: pageIndex 2 with pageSize 20 skips 40 rows and returns rows 41 to
        // 60 in the table's scan order.
        int skip = pageIndex * pageSize;
        return _database.QueryAsync<Hymn>("SELECT * FROM [RRHymnal] LIMIT ? OFFSET ?", pageSize, skip);
    }

    public Task<List<Hymn>> GetHymnListAsync()
    {
        // Selects only the number and title, so every other Hymn property keeps its default value.
        return _database.QueryAsync<Hymn>("SELECT hymn_numb, title FROM [RRHymnal]");
    }
     
    public Task<List<Hymn>> GetFavoriteHymnsAsync()
    {
        return _database.QueryAsync<Hymn>("SELECT * FROM [RRHymnal] WHERE [liked] = ?", 2);
    }
     
    public Task<List<Hymn>> GetSearchHymnsAsync(string title, string title2)
    {
        // Each term is wrapped in % for a substring match. A null term becomes "%%", which matches
        // every non-null value.
        return _database.QueryAsync<Hymn>("SELECT * FROM [RRHymnal] WHERE [title] LIKE ? OR [title2] LIKE ?", $"%{title}%", $"%{title2}%");
    }
    
    public Task<List<Hymn>> SearchLikedHymnsAsync(string title, string title2)
    {
        return _database.QueryAsync<Hymn>("SELECT * FROM [RRHymnal] WHERE ([title] LIKE ? OR [title2] LIKE ?) AND liked = ?", $"%{title}%", $"%{title2}%", "2");
    }
    
    public Task<List<Hymn>> GetCategorizedHymnsAsync(string category)
    {
        return _database.QueryAsync<Hymn>("SELECT * FROM [RRHymnal] WHERE [category] = ?", category);
    }
    
    public Task<List<Hymn>> SearchInCategorizedHymnsAsync(string title, string category)
    {
        // Matches only the title column, not title2, and requires an exact category.
        return _database.QueryAsync<Hymn>("SELECT * FROM [RRHymnal] WHERE title like ? and category = ?", "%" + title + "%", category);
    }
     
    public Task<Hymn> GetSingleHymnsAsync(string id)
    {
        // Returns null when no hymn has that number.
        return _database.Table<Hymn>().Where(i => i.hymn_numb == id).FirstOrDefaultAsync();
    }
     
    public Task<int> UpdateLikeStatusAsync(string status, string id)
    {
        // Returns the number of rows changed, which is 0 for an unknown hymn number.
        return _database.ExecuteAsync("UPDATE [RRHymnal] SET [liked] = ? WHERE [hymn_numb] = ?", status, id);
    }

    public async Task<List<Hymn_Eng>> LoadSharingLyricsAsync(string number)
    {
        return await _database.QueryAsync<Hymn_Eng>("SELECT * FROM [RRHymnal] WHERE [hymn_numb] = ?", number);
    }

    public async Task<List<Hymn_Eng>> LoadSharingEngLyricsAsync(string number)
    {
        // Reads the TransHymn table, whereas LoadSharingLyricsAsync reads RRHymnal into the same
        // Hymn_Eng shape.
        return await _database.QueryAsync<Hymn_Eng>("SELECT * FROM [TransHymn] WHERE [hymn_numb] = ?", number);
    }

    public async Task<List<Hymn_Eng>> LoadEnglishNumberAsync(string number)
    {
        return await _database.QueryAsync<Hymn_Eng>("SELECT * FROM [TransHymn] WHERE [hymn_numb] = ?", number);
    }
     
    public Task<List<Devotions>> GetAllLikedDevotionsAsync()
    {
        return _database.QueryAsync<Devotions>("SELECT * FROM [devotions] WHERE [favorite] = ?", 1);
    }
     
    public Task<int> UpdateDevotionTitleAsync(string title, string number)
    {
        return _database.ExecuteAsync("UPDATE [devotions] SET [title] = ? WHERE [devotion_id] = ?", title, number);
    }
     
    public Task<int> UpdateLikedDevotionAsync(string status, string number)
    {
        return _database.ExecuteAsync("UPDATE [devotions] SET [favorite] = ? WHERE [devotion_id] = ?", status, number);
    }
    
    public Task<int> CountAsyncDevotions()
    {
        // COUNT(title) skips rows whose title is NULL, so such favorites are not counted.
        return _database.ExecuteScalarAsync<int>("SELECT COUNT(title) FROM [devotions] WHERE [favorite] = ?", 1);
    }
    
    public Task<int> CountAsyncBookmarks()
    {
        return _database.ExecuteScalarAsync<int>("SELECT COUNT(title) FROM [RRHymnal] WHERE [liked] = ?", 2);
    }
     
    public Task<Scriptures> GetScriptureAsync(string id)
    {
        return _database.Table<Scriptures>().Where(i => i.id == id).FirstOrDefaultAsync();
    }

    public Task<string> GetDevotionNumberAsync(string number)
    {
        // Returns the hymn row's devotion_id, or null when the hymn number is not found.
        return _database.ExecuteScalarAsync<string>("SELECT devotion_id FROM [RRHymnal] WHERE [hymn_numb] = ?", number);
    }

    public Task<Devotions> GetDevotionAsync(string id)
    {
        return _database.Table<Devotions>().Where(i => i.number == id).FirstOrDefaultAsync();
    }
     
    public Task<Themes> GetThemesAsync(string id)
    {
        return _database.Table<Themes>().Where(i => i.number == id).FirstOrDefaultAsync();
    }
    
    public Task<Devotions> CheckDayAsync(string id)
    {
        return _database.Table<Devotions>().Where(i => i.number == id).FirstOrDefaultAsync();
    }
}
