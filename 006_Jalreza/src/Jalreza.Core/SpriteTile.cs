namespace Jalreza.Core
{
    /// <summary>
    /// Where a named image lies on a sprite sheet, in pixels of the sheet.
    /// </summary>
    public class SpriteTile
    {
        public string File { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
