namespace BattlePillars.XNA
{
    /// <summary>
    /// Segment levels; the value is the level stored in PlayerSegmentLevels. Levels from Prestige
    /// up are bought with starfruit.
    /// </summary>
    public enum SegmentRank
    {
        Bronze = 1,
        Silver,
        Gold,
        Prestige,
        Platinum,
        Diamond
    }
}
