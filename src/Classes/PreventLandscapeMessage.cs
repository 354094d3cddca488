/*
 * An empty class with no members; it holds no data and defines no behaviour.
 */
namespace quaviza.Classes;

public class PreventLandscapeMessage
{
}
