/*
 * Offers nine preset colours, applies the chosen one to the status bar and keeps it in Preferences
 * across launches. The command and the SelectedColorItem setter both lead into OnColorItemClicked.
 * That method moves the IsSelected flag from the previous item to the new one, recolours the
 * status bar and saves the hex string. At construction LoadSelectedColor reads the saved hex back
 * and reselects the matching preset, and ColorItem raises change notifications so the list can
 * show which preset is selected.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
 
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui.Core.Platform;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Storage;
using SQLite;
 

namespace quaviza.ViewModels;

[Preserve(AllMembers=true)]
public class SettingsVM : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    public System.Windows.Input.ICommand ColorItemClickedCommand { get; set; }

    /// <summary>
    /// Tracks which item holds IsSelected, so only one preset is flagged at a time.
    /// </summary>
    private ColorItem _lastSelectedItem;
    private ColorItem _selectedColorItem;

    public ColorItem SelectedColorItem
    {
        get => _selectedColorItem;
        set
        {
            if (_selectedColorItem != value)
            {
                _selectedColorItem = value;
                // Runs before the change notification, so the status bar and the saved colour are
                // already updated when listeners are told.
                OnColorItemClicked(_selectedColorItem);
                OnPropertyChanged(nameof(SelectedColorItem));
            }
        }
    }

    private ObservableCollection<ColorItem> _colors;

    public ObservableCollection<ColorItem> Colors
    {
        get => _colors;
        set
        {
            _colors = value;
            OnPropertyChanged(nameof(Colors));
        }
    }

    public SettingsVM()
    {
        ColorItemClickedCommand = new Command<ColorItem>(OnColorItemClicked);

        Colors = new ObservableCollection<ColorItem>
        {
            new ColorItem { Color = Color.FromArgb("#F7DC6F") },
            new ColorItem { Color = Color.FromArgb("#7DCEA0") },
            new ColorItem { Color = Color.FromArgb("#7FB3D5") },
            new ColorItem { Color = Color.FromArgb("#9B59B6") },
            new ColorItem { Color = Color.FromArgb("#641E16") },
            new ColorItem { Color = Color.FromArgb("#00FF00") },
            new ColorItem { Color = Color.FromArgb("#1ABC9C") },
            new ColorItem { Color = Color.FromArgb("#1b3147") },
            new ColorItem { Color = Color.FromArgb("#D7DBDD") }
        };

        LoadSelectedColor();
    }

    private void OnColorItemClicked(ColorItem item)
    {
        // A null item, as when the selection is cleared, changes nothing, including the saved
        // colour.
        if (item != null)
        {
            if (_lastSelectedItem != null)
            {
                _lastSelectedItem.IsSelected = false;
            }
            _lastSelectedItem = item;
            item.IsSelected = true;
            UpdateStatusBarColor(item.Color);
            SaveSelectedColor(item.Color);
        }
    }

    private void UpdateStatusBarColor(Color color)
    {
        StatusBar.SetColor(color);
        // The status bar content is set to light whatever colour is chosen.
        StatusBar.SetStyle(StatusBarStyle.LightContent);
    }

    private void SaveSelectedColor(Color color)
    {
        // Stored as hex under the SelectedColor key, which is the key LoadSelectedColor reads.
        Preferences.Set("SelectedColor", color.ToHex());
    }

    private void LoadSelectedColor()
    {
        string hex = Preferences.Get("SelectedColor", null);
        if (!string.IsNullOrEmpty(hex))
        {
            // A saved colour that matches none of the presets finds no item, so nothing is
            // selected or applied.
            Color savedColor = Color.FromArgb(hex);
            ColorItem item = Colors.FirstOrDefault(c => c.Color != null && c.Color.Equals(savedColor));
            if (item != null)
            {
                OnColorItemClicked(item);
                // The setter calls OnColorItemClicked again for the same item. Because it is
                // already the last selected item, its flag is cleared and set again and the colour
                // is saved a second time.
                SelectedColorItem = item;
            }
        }
    }

    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}

/// <summary>
/// One selectable colour entry; both setters raise a notification only when the value actually
/// changes.
/// </summary>
public class ColorItem : INotifyPropertyChanged
{
    private bool _isSelected;
    private Color _color;

    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            if (_isSelected != value)
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }
    }

    public Color Color
    {
        get => _color;
        set
        {
            if (_color != value)
            {
                _color = value;
                OnPropertyChanged(nameof(Color));
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
