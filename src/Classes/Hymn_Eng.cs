/*
 * Mirrors Hymn column for column against the TransHymn table but has no devotion_id. The two
 * classes share no base type, so a column added to one must be added to the other by hand. The
 * section flags treat only null or empty text as missing.
 */
using SQLite;

namespace quaviza.Classes;

[Preserve(AllMembers = true)]
[Table("TransHymn")]
public class Hymn_Eng
{
    /// <summary>
    /// The key is a string, so hymn numbers compare as text in C#, not numerically.
    /// </summary>
    [PrimaryKey, Column("hymn_numb")]
    public string? hymn_numb { get; set; }

    [Column("title")]
    public string? title { get; set; }

    [Column("verse1")]
    public string? verse1 { get; set; }
    public bool V1NotEmpty => !string.IsNullOrEmpty(verse1);

    [Column("chorus")]
    public string? chorus { get; set; }
    public bool ChrsNotEmpty => !string.IsNullOrEmpty(chorus);

    [Column("verse2")]
    public string? verse2 { get; set; }
    public bool V2NotEmpty => !string.IsNullOrEmpty(verse2);

    [Column("verse3")]
    public string? verse3 { get; set; }
    public bool V3NotEmpty => !string.IsNullOrEmpty(verse3);

    [Column("verse4")]
    public string? verse4 { get; set; }
    public bool V4NotEmpty => !string.IsNullOrEmpty(verse4);

    [Column("verse5")]
    public string? verse5 { get; set; }
    public bool V5NotEmpty => !string.IsNullOrEmpty(verse5);

    [Column("verse6")]
    public string? verse6 { get; set; }
    public bool V6NotEmpty => !string.IsNullOrEmpty(verse6);

    [Column("liked")]
    public string? liked { get; set; }

    [Column("category")]
    public string? category { get; set; }

    [Column("title2")]
    public string? title2 { get; set; }

    [Column("key")]
    public string? key { get; set; }

    [Column("audio")]
    public string? audio { get; set; }
}
