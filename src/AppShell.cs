/*
 * Makes MainPage the shell's root item and registers ReadHymn as a route that navigation pushes by
 * name.
 */
namespace quaviza;

public class AppShell : Shell
{
    public AppShell()
    {
        Items.Add(new ShellContent { ContentTemplate = new DataTemplate(typeof(MainPage)), Route = nameof(MainPage) });
        Routing.RegisterRoute(nameof(ReadHymn), typeof(ReadHymn));
    }
}
