/*
 * Named string constants, each a single character from the Unicode Private Use Area, for use as
 * icon glyphs in text. The glyph drawn depends on the font the text is rendered with, not on this
 * class.
 */
using SQLite;

namespace quaviza.Fonts;

[Preserve(AllMembers = true)]
public class IconFont
{
    /// <summary>
    /// These are const fields, so their values are inlined into calling code when it compiles.
    /// Changing a value here requires rebuilding that code. Nothing prevents two names from sharing
    /// a code point, so check existing values before adding one.
    /// </summary>
    public const string IconAbout = "\ue900";
    public const string IconBookOpening = "\ue906";
    public const string IconLiterature = "\ue907";
    public const string IconBroom = "\ue908";
    public const string IconCategory = "\ue909";
    public const string IconClear = "\ue90a";
    public const string IconDelete = "\ue90b";
    public const string IconFavFolder = "\ue90d";
    /// <summary>
    /// The outline and filled hearts are listed out of code-point order. Each constant is tied to
    /// its glyph by its value, not by its position in the list.
    /// </summary>
    public const string IconHeartOutline = "\ue90f";
    public const string IconHeartFilled = "\ue90e";
    public const string IconKeypad = "\ue912";
    public const string IconJanitor = "\ue911";
    public const string IconLibrary = "\ue913";
    public const string IconList = "\ue915";
    public const string IconBook = "\ue916";
    public const string IconOpen = "\ue918";
    public const string IconRelaxRead = "\ue919";
    public const string IconSendRight = "\ue91a";
    public const string IconPaperPlain = "\ue91b";
    public const string IconSettings = "\ue91c";
    public const string IconSweep = "\ue91d";
    public const string IconMic = "\ue91e";
    public const string IconBooks = "\ue920";
    public const string IconTrash = "\ue91f";
    public const string IconInfo = "\uea0c";
    public const string IconEqualizer = "\ue993";
}
