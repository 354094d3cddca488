/*
 * A Label subclass with no members of its own; every member is marked Preserve.
 */
using Microsoft.Maui.Controls;
using SQLite;

namespace quaviza.Controls;

[Preserve(AllMembers = true)]
public class MarqueeLabel: Label
{
}
