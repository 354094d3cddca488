/*
 * Plain holder for a colour theme's code, id, name and selectable flag.
 */
using SQLite;

namespace quaviza.Classes;

[Preserve(AllMembers = true)]
public class ColorThemes
{
    public string? ColorCode { get; set; }
    public string? Id { get; set; }
    public string? ColorName { get; set; }
    public bool IsSelectable { get; set; }
}
