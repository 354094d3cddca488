/*
 * A content view whose Body property reads and replaces the view held by the BodyContent host from
 * its markup.
 */
using Microsoft.Maui.Controls;
using SQLite;
namespace quaviza.Controls;

[Preserve(AllMembers = true)]
public partial class Walkthrough : ContentView
{
    public Walkthrough()
	{
		InitializeComponent();
    }

    // Expose the visible content
    public View Body
    {
        get => BodyContent.Content;
        set => BodyContent.Content = value;
    }
}
