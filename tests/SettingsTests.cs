/*
 * Drives the settings and about pages through the home page's buttons and checks that each control
 * changes the running app, writes its value to Preferences, and shows or reapplies that value when
 * the page is opened again or the app is restarted. Open taps a home-page Border by its label text
 * and waits for the page type, and Restart builds a new app and waits for MainPage. The switch
 * test puts both switches back to their starting values, the theme test ends with Default stored,
 * and the colour test removes SelectedColor.
 */
using CommunityToolkit.Maui.Core.Platform;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.StandIn;
using quaviza.Classes;
using quaviza.Controls;

namespace quaviza.Tests;

public class SettingsTests : IClassFixture<AppFixture>
{
    [Fact]
    public void ThemeButtonsSetStoreAndRestoreTheTheme()
    {
        var page = Open<SettingsPage>("Settings");
        StandInHost.Run(() =>
        {
            var colors = page.FindByName<CollectionView>("ColorCollectionView");
            Assert.True(page.FindByName<RadioButton>("rdBtnDefault").IsChecked);

            // Setting IsChecked runs the page's change handling at once, so the theme, the stored
            // string and the colour list's state are asserted straight after without any wait.
            page.FindByName<RadioButton>("rdBtnDark").IsChecked = true;
            Assert.Equal(AppTheme.Dark, Application.Current.UserAppTheme);
            Assert.Equal("Dark", Preferences.Get("AppTheme", ""));
            Assert.False(colors.IsEnabled);

            page.FindByName<RadioButton>("rdBtnLight").IsChecked = true;
            Assert.Equal(AppTheme.Light, Application.Current.UserAppTheme);
            Assert.Equal("Light", Preferences.Get("AppTheme", ""));
            Assert.True(colors.IsEnabled);
        });

        // The next start applies the stored theme, and the page opens with it checked.
        Restart();
        // The theme is read before the settings page is opened, so it must come from startup
        // reading the stored "Light", not from the page.
        Assert.Equal(AppTheme.Light, StandInHost.Run(() => Application.Current.UserAppTheme));
        page = Open<SettingsPage>("Settings");
        StandInHost.Run(() =>
        {
            Assert.True(page.FindByName<RadioButton>("rdBtnLight").IsChecked);
            Assert.False(page.FindByName<RadioButton>("rdBtnDefault").IsChecked);

            page.FindByName<RadioButton>("rdBtnDefault").IsChecked = true;
            // Default maps to AppTheme.Unspecified, which lets the app follow the system theme.
            Assert.Equal(AppTheme.Unspecified, Application.Current.UserAppTheme);
            Assert.Equal("Default", Preferences.Get("AppTheme", ""));
        });
    }

    [Fact]
    public void ChosenAccentColourIsMarkedAppliedStoredAndRestored()
    {
        var page = Open<SettingsPage>("Settings");
        var list = StandInHost.Run(() => page.FindByName<CollectionView>("ColorCollectionView"));
        var items = StandInHost.Run(() => list.ItemsSource.Cast<ColorItems>().ToList());
        // One Frame is built from the list's ItemTemplate for each item and bound to it, so
        // frames[i] shows the template's BorderColor for items[i].
        var frames = StandInHost.Run(() => items.Select(item =>
        {
            var frame = (Frame)list.ItemTemplate.CreateContent();
            frame.BindingContext = item;
            return frame;
        }).ToList());
        // For AssertChosen(4), only frames[4] may have a red border, and the status bar, the
        // Primary resource and the stored hex string must all equal items[4].Color.
        void AssertChosen(int index) => StandInHost.Run(() =>
        {
            for (int i = 0; i < items.Count; i++)
                Assert.Equal(i == index ? Colors.Red : Colors.Transparent, frames[i].BorderColor);
            Assert.Equal(items[index].Color, StatusBar.Color);
            Assert.Equal(items[index].Color, Application.Current.Resources["Primary"]);
            Assert.Equal(items[index].Color.ToHex(), Preferences.Get("SelectedColor", ""));
        });

        // Choosing through the first frame's button and then through SelectedItem checks that both
        // paths have the same effects, and items[4] requires at least five colours.
        StandInHost.Run(() => ((Button)frames[0].Content).SendClicked());
        AssertChosen(0);
        StandInHost.Run(() => list.SelectedItem = items[4]);
        AssertChosen(4);

        // The page opens with the stored colour selected; the next start applies it.
        page = Open<SettingsPage>("Settings");
        // The reopened page restores its selection after it appears, so this waits, and it matches
        // by Color rather than by object because the new list's items are compared only by value.
        StandInHost.WaitFor(() => page.FindByName<CollectionView>("ColorCollectionView").SelectedItem is ColorItems { IsSelected: true } item
            && item.Color.Equals(items[4].Color) && StatusBar.Color.Equals(item.Color));
        Restart();
        Assert.Equal(items[4].Color, StandInHost.Run(() => Application.Current.Resources["Primary"]));

        // Removing the stored colour keeps later app starts from applying it.
        StandInHost.Run(() => Preferences.Remove("SelectedColor"));
    }

    [Fact]
    public void SwitchesStoreTheirValuesAndShowThemAgain()
    {
        var page = Open<SettingsPage>("Settings");
        StandInHost.Run(() =>
        {
            Assert.False(page.FindByName<Switch>("switchDevotions").IsToggled);
            Assert.True(page.FindByName<Switch>("switchSongSuggestion").IsToggled);
            page.FindByName<Switch>("switchDevotions").IsToggled = true;
            page.FindByName<Switch>("switchSongSuggestion").IsToggled = false;
            // Each Get uses a default opposite to the expected value, so the assertion passes only
            // if the key was really written.
            Assert.True(Preferences.Get("RmbrDevotion", false));
            Assert.False(Preferences.Get("SongNotificationToggled", true));
        });

        page = Open<SettingsPage>("Settings");
        StandInHost.Run(() =>
        {
            Assert.True(page.FindByName<Switch>("switchDevotions").IsToggled);
            Assert.False(page.FindByName<Switch>("switchSongSuggestion").IsToggled);
            page.FindByName<Switch>("switchDevotions").IsToggled = false;
            page.FindByName<Switch>("switchSongSuggestion").IsToggled = true;
            Assert.False(Preferences.Get("RmbrDevotion", true));
            Assert.True(Preferences.Get("SongNotificationToggled", false));
        });
    }

    [Fact]
    public void AboutShowsTheDeveloperInfoUntilClosed()
    {
        Open<AboutPage>("About");
        Assert.Contains("Quaviza hymnal", StandInHost.Screen());
        // Opening About shows the popup, and the latest open DeveloperInfoPopup is the one under
        // test.
        var popup = StandInHost.Run(() => Popup.Open.OfType<DeveloperInfoPopup>().Last());
        StandInHost.Run(() =>
        {
            var views = popup.GetVisualTreeDescendants();
            Assert.Contains(views, v => v is Label { Text: "Developer Info" });
            views.OfType<Button>().Single(b => b.Text == "Close").SendClicked();
            // After Close, the popup must no longer be in Popup.Open.
            Assert.DoesNotContain(popup, Popup.Open);
        });
    }

    /// <summary>Goes back to the home page and taps its button with that text.</summary>
    static T Open<T>(string button) where T : Page
    {
        AppFixture.BackHome();
        // Matches the first Border whose content is a Label with exactly this text, and taps the
        // Border itself.
        StandInHost.Tap(StandInHost.Run(() => AppFixture.Home.GetVisualTreeDescendants().OfType<Border>().First(b => b.Content is Label l && l.Text == button)));
        // Navigation completes later, so the cast below runs only once the expected page type is
        // current.
        StandInHost.WaitFor(() => StandInHost.CurrentPage is T);
        return (T)StandInHost.CurrentPage;
    }

    static void Restart()
    {
        // A new app from CreateMauiApp reads Preferences again, as a real start would.
        StandInHost.Start(MauiProgram.CreateMauiApp);
        StandInHost.WaitFor(() => StandInHost.CurrentPage is MainPage);
    }
}
