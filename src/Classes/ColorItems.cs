/*
 * Pairs a Color with a selection flag. PropertyChanged is raised only when the flag actually
 * changes, so setting the same value twice notifies once. Color raises no notification, so
 * changing it after binding does not refresh bound views.
 */
using Microsoft.Maui.Graphics;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SQLite;

namespace quaviza.Classes;

[Preserve(AllMembers = true)]
public class ColorItems : INotifyPropertyChanged
{
    private bool _isSelected;
    public Color Color { get; set; }

    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            if (_isSelected != value)
            {
                _isSelected = value;
                OnPropertyChanged();
            }
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
