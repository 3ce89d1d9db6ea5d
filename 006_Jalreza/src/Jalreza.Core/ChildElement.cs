using System.Collections.Generic;

namespace Jalreza.Core
{
    /// <summary>
    /// A nested element placed in a state; File names its layout, Type tells the parent what to
    /// build.
    /// </summary>
    public class ChildElement
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string File { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float OriginX { get; set; }
        public float OriginY { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public string State { get; set; }
        public List<KeyFrame> Frames { get; set; }
    }
}
