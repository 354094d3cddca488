/*
 * Holds the full hymn list for a reading screen and fills it from Database when constructed.
 * LoadHymnsAsync runs one query, then appends the rows on the main thread so bound views see the
 * collection changes there. IsLoading reports progress and also stops a second load from starting
 * while one is running.
 */
using quaviza.Classes;
using quaviza.Services;
using SQLite;
using System.Collections.ObjectModel;
using System.ComponentModel;
 

namespace quaviza.ViewModels;

[Preserve(AllMembers=true)]
public class ReadHymnVM : INotifyPropertyChanged
{
    private ObservableCollection<Hymn> hymns;
    public ObservableCollection<Hymn> Hymns
    {
        get => hymns;
        set
        {
            hymns = value;
            OnPropertyChanged(nameof(Hymns));
        }
    }

    private bool _isLoading;
    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            if (_isLoading != value)
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
    }

    private readonly Database _database = new();

    public ReadHymnVM()
    {
        Hymns = new ObservableCollection<Hymn>();
        // Started without awaiting, so the constructor returns while Hymns is still empty.
        _ = LoadHymnsAsync();
    }

    public async Task LoadHymnsAsync()
    {
        if (IsLoading)
            return;

        IsLoading = true;

        var hymns = await _database.GetAllHymnsAsync();
        if (hymns != null && hymns.Count > 0)
        {
            // Rows are appended to whatever Hymns already holds; nothing clears the collection
            // first.
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                foreach (var hymn in hymns)
                {
                    Hymns.Add(hymn);
                }
            });
        }

        IsLoading = false;
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
