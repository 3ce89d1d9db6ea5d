namespace Jalreza.Core
{
    /// <summary>
    /// Something a state asks for when its animation reaches Frame, e.g. Name "sound" with the
    /// sound's name as Parameter.
    /// </summary>
    public class Event
    {
        public short Frame { get; set; }
        public string Name { get; set; }
        public string Parameter { get; set; }
    }
}
