using System.Collections.Generic;

namespace Jalreza.Core
{
    /// <summary>
    /// One state of an element: what it shows, its hit areas and the events of its frames.
    /// </summary>
    public class ElementState
    {
        public string Name { get; set; }
        public short MaxFrame { get; set; }
        public bool Loops { get; set; }
        public string ClickState { get; set; }
        public string NextState { get; set; }
        public bool Tappable { get; set; } = true;
        public List<Sprite> Sprites { get; set; } = new List<Sprite>();
        public List<TextObject> TextObjects { get; set; } = new List<TextObject>();
        public List<ChildElement> ChildElements { get; set; } = new List<ChildElement>();
        public List<Bounds> Bounds { get; set; } = new List<Bounds>();
        public List<Event> Events { get; set; } = new List<Event>();
    }
}
