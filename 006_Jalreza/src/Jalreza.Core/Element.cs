using System.Collections.Generic;

namespace Jalreza.Core
{
    /// <summary>
    /// A layout: a named box with the states it can be in. Loaded by BinaryLoader.
    /// </summary>
    public class Element
    {
        public string Name { get; set; }
        public float? Width { get; set; }
        public float? Height { get; set; }
        public List<ElementState> States { get; set; } = new List<ElementState>();
    }
}
