/*
 * Backs a settings page that keeps the app theme, an accent color and two notification switches in
 * Preferences and applies them as they change. The constructor fills the color palette and checks
 * the radio button that matches the saved theme. After a short delay it restores the saved accent.
 * Button clicks and collection-view selection both go through OnColorItemClicked, which uses
 * _lastSelectedItem to keep exactly one color highlighted. Choosing the Dark theme disables the
 * color picker; Default and Light enable it.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Core.Platform;
using quaviza.Classes;
using quaviza.Converters;

namespace quaviza;

[SQLite.Preserve(AllMembers = true)]
public partial class SettingsPage
{
    public SettingsPage()
    {
        InitializeComponent();
        SetInitialTheme();

        // Only these entries can be restored later, because LoadSelectedColor looks the saved
        // color up in this list.
        Colors = new ObservableCollection<ColorItems>
        {
            new ColorItems { Color = Color.FromArgb("#1f77b4") },
            new ColorItems { Color = Color.FromArgb("#bc4e9c") },
            new ColorItems { Color = Color.FromArgb("#1B4F72") },
            new ColorItems { Color = Color.FromArgb("#d62728") },
            new ColorItems { Color = Color.FromArgb("#009660") },  // Strong Green
            new ColorItems { Color = Color.FromArgb("#D96236") },  // Deep Orange
            new ColorItems { Color = Color.FromArgb("#735DA5") },  // Vivid Purple
            new ColorItems { Color = Color.FromArgb("#20948B") },  // Teal Blue
            new ColorItems { Color = Color.FromArgb("#E3867D") },  // Strong Salmon
            new ColorItems { Color = Color.FromArgb("#B85042") },  // Strong Terracotta
            new ColorItems { Color = Color.FromArgb("#1995AD") },  // Bright Cyan Blue
        };

        ColorCollectionView.ItemsSource = Colors;
        LoadSelectedColor();
    }

    ObservableCollection<ColorItems> Colors { get; set; }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // The devotion reminder defaults to off and song suggestions default to on when nothing
        // has been saved yet.
        if (Preferences.Get("RmbrDevotion", false))
        {
            switchDevotions.IsToggled = true;
        }
        else
        {
            switchDevotions.IsToggled = false;
        }

        if (Preferences.Get("SongNotificationToggled", true))
        {
            switchSongSuggestion.IsToggled = true;
        }
        else
        {
            switchSongSuggestion.IsToggled = false;
        }
    }

    private void SetInitialTheme()
    {
        // A missing or unrecognised value falls through to the Default radio button.
        var savedTheme = Preferences.Get("AppTheme", "Default");

        if (savedTheme == "Light")
            rdBtnLight.IsChecked = true;
        else if (savedTheme == "Dark")
            rdBtnDark.IsChecked = true;
        else
            rdBtnDefault.IsChecked = true;
    }


    /// <summary>
    /// Holds the highlighted palette entry so the next pick can clear it; null until a color is
    /// chosen or restored.
    /// </summary>
    private ColorItems? _lastSelectedItem;

    private void OnColorButtonClicked(object sender, EventArgs e)
    {
        if ((sender as Button)?.BindingContext is ColorItems item)
        {
            OnColorItemClicked(item);
        }
    }

    private void OnColorItemClicked(ColorItems item)
    {
        if (item != null)
        {
            // Clearing the previous entry first keeps a single item flagged as selected.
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

    void UpdateStatusBarColor(Color color)
    {
        StatusBar.SetColor(color);
        StatusBar.SetStyle(StatusBarStyle.LightContent);
        // Replacing the app-level "Primary" resource hands the accent to anything that reads that
        // key.
        Application.Current.Resources["Primary"] = color;
    }

    void SaveSelectedColor(Color color)
    {
        Preferences.Set("SelectedColor", color.ToHex());
    }

    /// <summary>
    /// Because this is async void, the constructor continues at the await, and the restore runs
    /// about 100 ms later.
    /// </summary>
    private async void LoadSelectedColor()
    {
        await Task.Delay(100);

        var savedColorHex = Preferences.Get("SelectedColor", null);

        if (!string.IsNullOrEmpty(savedColorHex))
        {
            var savedColor = Color.FromArgb(savedColorHex);
            // The saved hex is parsed back and matched against the palette, so "#1f77b4" finds the
            // first entry. A hex that matches no entry leaves nothing selected and the status bar
            // unchanged.
            var selectedItem = Colors.FirstOrDefault(c => savedColor.Equals(c.Color));

            if (selectedItem != null)
            {
                selectedItem.IsSelected = true;
                _lastSelectedItem = selectedItem;
                // If setting SelectedItem raises OnColorSelectionChanged, the same item goes
                // through OnColorItemClicked and its hex is saved again unchanged.
                ColorCollectionView.SelectedItem = selectedItem;
                UpdateStatusBarColor(selectedItem.Color);
            }
        }
    }

    /// <summary>
    /// Only the first entry of the current selection is used; an empty selection does nothing.
    /// </summary>
    private void OnColorSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection.FirstOrDefault() is ColorItems selectedItem)
        {
            OnColorItemClicked(selectedItem);
        }
    }

    private void SwitchSongSuggestion_Toggled(object sender, ToggledEventArgs e)
    {
        Preferences.Set("SongNotificationToggled", switchSongSuggestion.IsToggled);
    }

    private void SwitchDevotions_Toggled(object sender, ToggledEventArgs e)
    {
        Preferences.Set("RmbrDevotion", switchDevotions.IsToggled);
    }

    private void rdBtnDefault_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (e.Value)
        {
            Application.Current.UserAppTheme = AppTheme.Unspecified;
            Preferences.Set("AppTheme", "Default");
        }

        ColorCollectionView.IsEnabled = true;
    }

    private void rdBtnLight_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (e.Value)
        {
            Application.Current.UserAppTheme = AppTheme.Light;
            Preferences.Set("AppTheme", "Light");
        }

        ColorCollectionView.IsEnabled = true;
    }

    private void rdBtnDark_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (e.Value)
        {
            Application.Current.UserAppTheme = AppTheme.Dark;
            Preferences.Set("AppTheme", "Dark");
        }

        // In the Dark theme the accent palette cannot be changed; the Default and Light handlers
        // turn it back on.
        ColorCollectionView.IsEnabled = false;
    }
}
