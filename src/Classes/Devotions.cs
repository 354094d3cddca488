/*
 * Maps rows of the devotions table through sqlite-net attributes. The property named number reads
 * the devotion_id column, and favorite is kept as text.
 */
using SQLite;

namespace quaviza.Classes;

[Preserve(AllMembers = true)]
[Table("devotions")]
public class Devotions
{
    [Column("devotion_id")]
    public string? number { get; set; }

    [Column("title")]
    public string? title { get; set; }

    [Column("message")]
    public string? message { get; set; }

    [Column("verse")]
    public string? verse { get; set; }

    [Column("favorite")]
    public string? favorite { get; set; }
}
