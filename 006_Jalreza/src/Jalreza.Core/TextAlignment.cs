/*
 * The three horizontal alignments a TextObject can give its text.
 */
namespace Jalreza.Core
{
    public enum TextAlignment
    {
        Left,
        Center,
        Right
    }
}
