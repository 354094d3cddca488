/*
 * Holds a settable title for the home screen, which defaults to the hymnal's name.
 */
namespace quaviza.ViewModels;

public class VwModelHome
{
    public string title { get; set; } = "Quaviza Hymnal";
}
