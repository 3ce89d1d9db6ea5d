namespace Jalreza.XNA
{
    /// <summary>
    /// A game that can be hosted or joined.
    /// </summary>
    public class MultiplayerGame
    {
        public string Name { get; set; }
    }
}
