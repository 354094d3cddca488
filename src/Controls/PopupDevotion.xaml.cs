/*
 * A content view whose Title and Body properties pass straight through to a title label and a
 * content host defined in its markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SQLite;

namespace quaviza.Controls;

[Preserve(AllMembers = true)]
public partial class PopupDevotion : ContentView
{
    public PopupDevotion()
    {
        // This call creates lblTitle and BodyContent, so Title and Body only work after the
        // constructor has run.
        InitializeComponent();
    }

    public string Title
    {
        get => lblTitle.Text;
        set => lblTitle.Text = value;
    }

    public View Body
    {
        get => BodyContent.Content;
        set => BodyContent.Content = value;
    }
}
