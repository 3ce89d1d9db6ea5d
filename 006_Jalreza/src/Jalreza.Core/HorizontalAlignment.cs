/*
 * Horizontal placement of an item, where Centered shares Center's value.
 */
namespace Jalreza.Core
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
        Centered = Center
    }
}
