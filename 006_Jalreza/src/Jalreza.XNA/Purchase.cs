namespace Jalreza.XNA
{
    /// <summary>
    /// A product as the store lists it. Id is the game's own id, without any store prefix.
    /// </summary>
    public class Purchase
    {
        public string Id { get; set; }
        public string Price { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
