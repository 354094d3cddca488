/*
 * A row of the themes table, keyed by the string number column.
 */
using SQLite;

namespace quaviza.Classes;

[Preserve(AllMembers = true)]
[Table("themes")]
public class Themes
{
    [PrimaryKey, Column("number")]
    public string? number { get; set; }

    [Column("notes")]
    public string? notes { get; set; }
}
