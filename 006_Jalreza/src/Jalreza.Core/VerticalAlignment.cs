/*
 * Vertical placement in a box; Middle shares Center's value, so the two compare equal.
 */
namespace Jalreza.Core
{
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom,
        Middle = Center
    }
}
