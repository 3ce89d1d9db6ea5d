namespace Jalreza.Core
{
    /// <summary>
    /// A named rectangle of a state (hit area, shoot point, ...), relative to the element's origin.
    /// </summary>
    public class Bounds
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }
}
