/*
 * A row of the scripture table read by sqlite-net, keyed by the string id column.
 */
using SQLite;

namespace quaviza.Classes;

[Table("scripture")]
public class Scriptures
{
    [PrimaryKey, Column("id")]
    public string? id { get; set; }

    [Column("reference")]
    public string? reference { get; set; }

    [Column("body")]
    public string? body { get; set; }

}
