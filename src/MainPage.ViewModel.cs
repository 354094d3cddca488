/*
 * Builds the main page and binds its controls to the supplied home view model.
 */
using quaviza.ViewModels;
using Microsoft.Maui.Controls;
using SQLite;

namespace quaviza;

public partial class MainPage: ContentPage
{
    public MainPage(VwModelHome vm)
	{
		InitializeComponent();
        BindingContext = vm;
    }
    



}
