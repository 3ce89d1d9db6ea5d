namespace BattlePillars.XNA
{
    /// <summary>
    /// Base upgrade levels; the value is the level stored in PlayerBaseUpgradeLevels.
    /// </summary>
    public enum GunLevel
    {
        None = 0,
        Bronze,
        Silver,
        Gold
    }
}
