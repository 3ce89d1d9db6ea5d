namespace BattlePillars.XNA
{
    /// <summary>
    /// Saved as its integer value, so new skins go at the end.
    /// </summary>
    public enum Skin
    {
        Green = 0,
        Red,
        Jungle,
        Spooky,
        Junk,
        EvilRobot,
        Gold,
        Silver,
        Bronze,
        Skeleton,
        Tuxedo,
        CoolDude,
        Alien,
        TieDye,
        Stripey,
        Ninja,
        CoolRobot,
        TribalBlue,
        FuzzyStripes,
        Freedom,
        Scales,
        Spotty,
        Frost,
        Shaman,
        Mummy,
        Dragon,
        Purple,
        SpiderWeb,
        Tiger,
        TribalRed,
        TribalBlack,
        Wall
    }
}
