namespace Jalreza.Core
{
    /// <summary>
    /// The language the game runs in. The game names some languages several ways; those names
    /// share one value.
    /// </summary>
    public enum Culture
    {
        English,
        US = English,
        EN = English,
        Chinese,
        ChineseSimpl = Chinese,
        China = Chinese,
        CH = Chinese,
        CN = Chinese,
        Russian,
        russian = Russian,
        Portuguese,
        Greek,
        French,
        Persian,
        Le,
    }
}
