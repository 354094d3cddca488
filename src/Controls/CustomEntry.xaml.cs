/*
 * An Entry subclass that adds no members; every member is marked Preserve.
 */
using Microsoft.Maui.Controls;
using SQLite;
namespace quaviza.Controls;

[Preserve(AllMembers = true)]
public class CustomEntry : Entry
{

}
