/*
 * Shows an About page whose one label gives the app's version, styled with the app-wide
 * "LabelStyle" resource, and opens a DeveloperInfoPopup every time the page appears.
 */
using CommunityToolkit.Maui.Views;
using quaviza.Controls;

namespace quaviza;

public class AboutPage : ContentPage
{
    public AboutPage()
    {
        Title = "About";
        Content = new Label { Text = $"Quaviza hymnal {AppInfo.VersionString}", Margin = 20, Style = (Style)Application.Current.Resources["LabelStyle"] };
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        this.ShowPopup(new DeveloperInfoPopup());
    }
}
