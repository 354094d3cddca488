/*
 * Builds a popup in code that shows a heading, two contact lines, a short note and a Close button.
 * The constructor puts the content stack inside a rounded white Border, puts that Border in a Grid
 * with an opaque black background, and makes the Grid the popup's Content. The Close button's
 * command calls the popup's own Close method, which dismisses it.
 */
using CommunityToolkit.Maui.Views;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;

namespace quaviza.Controls;

public class DeveloperInfoPopup : Popup
{
	/// <summary>
	/// No InitializeComponent is called, so the whole layout comes from this constructor and any
	/// visual change to the popup is made here.
	/// </summary>
	public DeveloperInfoPopup()
	{
		// Root container with black background
		var root = new Grid
		{
			BackgroundColor = Colors.Black.WithAlpha(1f)
		};

		// Inner Border as the popup container
		var popupBorder = new Border
		{
			BackgroundColor = Colors.White,
			StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = 20 },
			Padding = 20
		};

		// Layout for content
		var contentStack = new VerticalStackLayout
		{
			Spacing = 10,
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
			Children =
		{
			new Label
			{
				// The heading is drawn at 60% opacity, so it looks lighter than its black text
				// colour suggests.
				Text = "Developer Info",
				FontSize = 18,
				FontAttributes = FontAttributes.Bold,
				TextColor = Colors.Black,
                Opacity = 0.6,
                HorizontalOptions = LayoutOptions.Center
			},

			new Label
			{
				Text = "Phone: +1 555 0100",
                FontSize = 16,
				TextColor = Colors.DarkSlateGray,
				HorizontalOptions = LayoutOptions.Center
			},
            new Label
            {
                Text = "Email: developer@mail.example",
                FontSize = 16,
                TextColor = Colors.DarkSlateGray,
                HorizontalOptions = LayoutOptions.Center
            },
            new Label
            {
                Text = "Please contact us for suggestions only.",
                FontSize = 10,
                TextColor = Colors.DarkSlateGray,
                HorizontalOptions = LayoutOptions.Center
            },
			new Button
			{
				Text = "Close",
				BackgroundColor = Colors.LightGray,
				TextColor = Colors.Black,
				CornerRadius = 10,
				Padding = new Thickness(10, 5),
				HorizontalOptions = LayoutOptions.Center,
				Command = new Command(() => Close())
			}
		}
		};

		// Combine layout with popup body and background
		popupBorder.Content = contentStack;
		root.Children.Add(popupBorder);
		// Content is set last, once the tree is complete; the Grid is the outermost view, so its
		// black background surrounds the white Border.
		Content = root;
	}
}
